// Stand-in for DotNetOpenAuth (not served by any package registry): the error of an OAuth protocol exchange.
using System;

namespace DotNetOpenAuth.Messaging
{
    /// <summary>Error of an OAuth protocol exchange; the inner exception tells the cause.</summary>
    public class ProtocolException : Exception
    {
        public ProtocolException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
