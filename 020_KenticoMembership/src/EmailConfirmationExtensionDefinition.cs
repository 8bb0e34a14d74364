using System;

namespace Kentico.Membership
{
    /// <summary>
    /// Extension of the e-mail confirmation.
    /// </summary>
    public class EmailConfirmationExtensionDefinition
    {
        /// <summary>
        /// Action run with the user ID before the confirmation e-mail of the user is sent.
        /// </summary>
        public Action<int> BeforeConfirmationSentAction
        {
            get;
            set;
        }
    }
}
