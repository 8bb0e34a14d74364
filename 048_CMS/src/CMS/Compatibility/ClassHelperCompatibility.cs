using System;

using CMS.Base;

namespace CMS.Compatibility
{
    /// <summary>
    /// Class helper compatibility.
    /// </summary>
    public class ClassHelperCompatibility
    {
        #region "Delegates"

        /// <summary>
        /// Handler for obtaining custom class.
        /// </summary>
        public delegate object GetClassEventHandler(string className);

        #endregion


        #region "Variables"

        /// <summary>
        /// Handler that allows to get classes custom types similar way as the CustomClassAttribute.
        /// </summary>
        public static GetClassEventHandler OnGetCustomClass;

        #endregion


        #region "Methods"

        /// <summary>
        /// Gets a custom class instance for the specified object.
        /// </summary>
        /// <remarks>
        /// This event is provided for backwards compatibility with version 5.5 and earlier.
        /// </remarks>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        public static void GetCustomClass(object sender, ClassEventArgs e)
        {
            // Runs only when nothing has supplied an object yet, so an object set by an earlier
            // handler is not overwritten.
            if ((OnGetCustomClass != null) && (e.Object == null))
            {
                // The handler's result is stored as returned, even when it is null.
                e.Object = OnGetCustomClass(e.ClassName);
            }
        }

        #endregion
    }
}
