using WinAppFoundation;

namespace TORLEVEX
{
    /// <summary>
    /// Helper for getting string resources
    /// </summary>
    internal class ResHelper : AbstractResHelper
    {
        private static IResHelper mCurrentResHelper;


        /// <summary>
        /// Resources helper
        /// </summary>
        private static IResHelper CurrentResHelper
        {
            get
            {
                // A single instance is created on the first call and reused for every later
                // lookup.
                return mCurrentResHelper ?? (mCurrentResHelper = new ResHelper());
            }
        }


        /// <summary>
        /// Strings are read from the generated Strings resource class.
        /// </summary>
        public ResHelper()
            : base(typeof(Strings), false)
        {
        }

        /// <summary>
        /// Gets string from resources
        /// </summary>
        /// <param name="stringName">Name of string</param>
        /// <param name="args">String parameters</param>
        /// <returns>String from resources</returns>
        public static string GetString(string stringName, params object[] args)
        {
            // args are forwarded as format parameters for the resource string.
            return CurrentResHelper.GetString(stringName, args);
        }
    }
}
