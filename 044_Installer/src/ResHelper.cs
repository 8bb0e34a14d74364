using System;

using WinAppFoundation;

namespace Installer
{
    /// <summary>
    /// Resource manager class
    /// </summary>
    internal class ResHelper : AbstractResHelper
    {
        #region "Static & constant variables"

        /// <summary>
        /// Currently used resource helper
        /// </summary>
        private static IResHelper mCurrentResHelper;


        /// <summary>
        /// Current ResHelper
        /// </summary>
        public static IResHelper CurrentResHelper => mCurrentResHelper ?? (mCurrentResHelper = new ResHelper());

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor
        /// </summary>
        public ResHelper()
            : base(typeof(Resources.Localization), true)
        {
            // WebProjectConverter names the keys in other cases than the resources hold them (Installer.ConversionFinished)
            Resources.Localization.ResourceManager.IgnoreCase = true;
        }


        /// <summary>
        /// Static method to access string from the resource file by its name
        /// </summary>
        /// <param name="stringName">String name</param>
        /// <param name="args">Optional parameters for formatted strings</param>
        public static string GetString(string stringName, params object[] args)
        {
            return CurrentResHelper.GetString(stringName, args);
        }

        #endregion
    }
}
