using System;

namespace CMS
{
    /// <summary>
    /// Marks an info class with the provider of its objects.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterObjectAttribute : Attribute
    {
        /// <summary>
        /// Provider type of the objects.
        /// </summary>
        public Type ProviderType
        {
            get;
            private set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="providerType">Provider type of the objects</param>
        public RegisterObjectAttribute(Type providerType)
        {
            ProviderType = providerType;
        }
    }
}
