using WinAppFoundation;

namespace EVVETIA
{
    internal class ResHelper : AbstractResHelper
    {
        #region "Variables"

        private static IResHelper mCurrentResHelper = null;

        #endregion


        #region "Properties"

        private static IResHelper CurrentResHelper
        {
            get
            {
                return mCurrentResHelper ?? (mCurrentResHelper = new ResHelper());
            }
        }

        #endregion


        public ResHelper()
            : base(typeof(Strings), true)
        {
            // Callers name the keys in other cases than the resources hold them (General.OK, formdeploy.btnSaveProfile)
            Strings.ResourceManager.IgnoreCase = true;

        }


        #region "Public methods"

        /// <summary>
        /// Returns string localized for current UI culture / given culture.
        /// </summary>
        /// <param name="stringName">String to localize</param>
        /// <param name="args">Arguments</param>
        public static string GetString(string stringName, params object[] args)
        {
            return CurrentResHelper.GetString(stringName, args);
        }

        #endregion
    }
}
