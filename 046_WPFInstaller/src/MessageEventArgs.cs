/*
 * Carries one text message, set only by the constructor, to event handlers.
 */
using System;

namespace WPFInstaller
{
    public class MessageEventArgs : EventArgs
    {
        public string Message { get; private set; }


        public MessageEventArgs(string message)
        {
            Message = message;
        }
    }
}
