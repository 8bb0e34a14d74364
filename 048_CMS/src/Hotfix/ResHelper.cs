/*
 * Looks up strings through one lazily created ResHelper built over the strings type. The static
 * GetString turns dots in the name into underscores, then passes the name and arguments to that
 * instance.
 */
using System;
using WinAppFoundation;

namespace Hotfix
{
    internal class ResHelper : AbstractResHelper
    {
        #region "Variables"

        private static IResHelper mCurrentResHelper = null;

        #endregion

        #region "Properties"

        public static IResHelper CurrentResHelper
        {
            get
            {
                // Created on the first read and reused on every later read.
                return mCurrentResHelper ?? (mCurrentResHelper = new ResHelper());
            }
        }

        #endregion

        #region "Constructors"

        public ResHelper()
            : base(typeof(strings), true)
        {
        }

        #endregion

        #region "Methods"

        public static string GetString(string stringName, params object[] args)
        {
            // For example, "a.b" becomes "a_b" before lookup. A null name throws here.
            stringName = stringName.Replace(".", "_");
            return CurrentResHelper.GetString(stringName, args);
        }

        #endregion
    }
}
