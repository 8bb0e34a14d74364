using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.UIControls
{
    /// <summary>
    /// Handles an action of the grid.
    /// </summary>
    /// <param name="actionName">Name of the action</param>
    /// <param name="actionArgument">Argument of the action</param>
    public delegate void OnActionEventHandler(string actionName, object actionArgument);


    /// <summary>
    /// Grid of objects with actions and messages.
    /// </summary>
    public class UniGrid : PlaceHolder
    {
        /// <summary>
        /// Raised when an action of the grid runs.
        /// </summary>
        public event OnActionEventHandler OnAction;


        /// <summary>
        /// Runs the action: raises <see cref="OnAction"/>.
        /// </summary>
        /// <param name="actionName">Name of the action</param>
        /// <param name="actionArgument">Argument of the action</param>
        public void RaiseAction(string actionName, object actionArgument)
        {
            OnAction?.Invoke(actionName, actionArgument);
        }


        /// <summary>
        /// Shows the information message above the grid.
        /// </summary>
        /// <param name="text">Message</param>
        public void ShowInformation(string text)
        {
            Controls.AddAt(0, new Label { CssClass = "InfoLabel", Text = HTMLHelper.HTMLEncode(text) });
        }


        /// <summary>
        /// Returns the localized string.
        /// </summary>
        /// <param name="stringName">Key of the string</param>
        public string GetString(string stringName)
        {
            return ResHelper.GetString(stringName);
        }
    }
}
