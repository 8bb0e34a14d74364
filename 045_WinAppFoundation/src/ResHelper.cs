namespace WinAppFoundation
{
    /// <summary>
    /// Resource helper of the <see cref="WinAppFoundation"/> library; its strings serve as the global fall-back.
    /// </summary>
    public class ResHelper : AbstractResHelper
    {
        #region "Private members"

        private static IResHelper mCurrentResHelper;

        #endregion


        #region "Public properties"

        /// <summary>
        /// Returns the resource helper of this library.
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
        /// Gets the string of the given name.
        /// </summary>
        /// <param name="stringName">Name of the string</param>
        /// <param name="args">Values for the placeholders</param>
        public static string GetString(string stringName, params object[] args)
        {
            return CurrentResHelper.GetString(stringName, args);
        }

        #endregion
    }
}
