/*
 * Keeps two optional message overrides for exception types that derive from it. Message returns
 * CustomMessage when it is non-null, else the message given to the constructor. UIMessage returns
 * its own stored text when set, else Message, so a CustomMessage change shows in UIMessage until
 * UIMessage is assigned.
 */
using System;

namespace CMS.Base
{
    public abstract class CMSException : Exception
    {
        /// <summary>
        /// Each derived type must supply its own copy, because the base gives no default.
        /// </summary>
        public abstract CMSException Clone();

        // exception message
        private string mUIMessage;


        /// <summary>
        /// Custom message for polymorphic overrides.
        /// </summary>
        protected virtual string CustomMessage
        {
            get;
            set;
        }


        #region "Properties"
        /// <summary>
        /// Exception message.
        /// </summary>
        public override string Message
        {
            get
            {
                // Use custom if set
                if (CustomMessage != null)
                {
                    return CustomMessage;
                }
                // A null CustomMessage falls back to the text passed to the constructor.
                return base.Message;
            }
        }


        /// <summary>
        /// User message.
        /// </summary>
        public string UIMessage
        {
            get
            {
                // Assigning null restores the fallback to Message.
                return (mUIMessage ?? Message);
            }
            set
            {
                mUIMessage = value;
            }
        }
        #endregion


        #region "Constructors"
        public CMSException()
            : base()
        { }


        /// <summary>
        /// Constructor.
        /// </summary>
        public CMSException(string message)
            : base(message)
        { }


        /// <summary>
        /// Constructor.
        /// </summary>
        public CMSException(string message, Exception innerException)
            : base(message, innerException)
        { }
        #endregion
    }
}
