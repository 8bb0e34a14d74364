using System;
using System.Web.UI;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Helper of the controls.
    /// </summary>
    public static class ControlsHelper
    {
        /// <summary>
        /// Returns the first child control (at any depth) of the type with the ID, null if there is none.
        /// </summary>
        /// <param name="parent">Parent control</param>
        /// <param name="type">Type of the control</param>
        /// <param name="id">ID of the control</param>
        public static Control GetChildControl(Control parent, Type type, string id)
        {
            foreach (Control child in parent.Controls)
            {
                if (type.IsInstanceOfType(child) && (child.ID == id))
                {
                    return child;
                }

                var found = GetChildControl(child, type, id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
