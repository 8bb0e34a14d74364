using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// The main interface of the <see cref="InstallationHelper"/> providing resources for it.
    /// </summary>
    internal class ResHelper : AbstractResHelper
    {
        #region "Private members"

        private static IResHelper mCurrentResHelper;

        #endregion


        #region "Public properties"

        /// <summary>
        /// Returns the resource manager assigned to this project.
        /// </summary>
        public static IResHelper CurrentResHelper
        {
            get
            {
                return mCurrentResHelper ?? (mCurrentResHelper = new ResHelper());
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public ResHelper()
            : base(typeof(Resources.Localization), isGlobal: true)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Gets the string from the configured resource assembly.
        /// Handles common exceptions and tries to fall back to the default resource assembly.
        /// </summary>
        /// <param name="stringName">Name of the string without the name of the resource containing the keys</param>
        /// <param name="args">Values for the placeholders</param>
        public static string GetString(string stringName, params object[] args)
        {
            return CurrentResHelper.GetString(stringName, args);
        }

        #endregion
    }
}
