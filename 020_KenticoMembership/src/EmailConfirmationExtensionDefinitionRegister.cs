using System;
using System.Collections.Generic;

namespace Kentico.Membership
{
    /// <summary>
    /// Keeps the extensions of the e-mail confirmation.
    /// </summary>
    public class EmailConfirmationExtensionDefinitionRegister
    {
        #region "Variables"

        private readonly List<EmailConfirmationExtensionDefinition> mItems = new List<EmailConfirmationExtensionDefinition>();

        #endregion


        #region "Properties"

        /// <summary>
        /// Register of the application.
        /// </summary>
        public static EmailConfirmationExtensionDefinitionRegister Instance
        {
            get;
        } = new EmailConfirmationExtensionDefinitionRegister();


        /// <summary>
        /// Registered extensions.
        /// </summary>
        public IEnumerable<EmailConfirmationExtensionDefinition> Items
        {
            get
            {
                return mItems;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Registers the action run with the user ID before the confirmation e-mail of the user is sent.
        /// </summary>
        /// <param name="action">Action</param>
        public void RegisterBeforeConfirmationSent(Action<int> action)
        {
            mItems.Add(new EmailConfirmationExtensionDefinition { BeforeConfirmationSentAction = action });
        }

        #endregion
    }
}
