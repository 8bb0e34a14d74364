using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace WinAppFoundation
{
    /// <summary>
    /// Base of the resource helpers: reads strings from a generated resource class.
    /// A string missing in the helper's own resources is looked up in the global helpers.
    /// </summary>
    public abstract class AbstractResHelper : IResHelper
    {
        #region "Constants"

        /// <summary>
        /// Line break used in texts and logs.
        /// </summary>
        public const string LINE_BREAK = "\r\n";

        #endregion


        #region "Variables"

        /// <summary>
        /// Helpers registered as global; they serve as the fall-back for strings missing elsewhere.
        /// </summary>
        private static readonly List<AbstractResHelper> mGlobalHelpers = new List<AbstractResHelper>();

        private readonly ResourceManager mResourceManager;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="resourceType">Generated resource class (with a static ResourceManager property)</param>
        /// <param name="isGlobal">Whether the strings of this helper serve as the fall-back for other helpers</param>
        protected AbstractResHelper(Type resourceType, bool isGlobal)
        {
            PropertyInfo property = resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            mResourceManager = (property?.GetValue(null) as ResourceManager) ?? new ResourceManager(resourceType);

            if (isGlobal)
            {
                lock (mGlobalHelpers)
                {
                    mGlobalHelpers.Add(this);
                }
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the string of the given name formatted with the arguments; the name itself when no resource holds it.
        /// </summary>
        /// <param name="stringName">Name of the string</param>
        /// <param name="args">Values for the placeholders</param>
        public string GetString(string stringName, params object[] args)
        {
            string text = GetOwnString(stringName);
            if (text == null)
            {
                lock (mGlobalHelpers)
                {
                    foreach (AbstractResHelper helper in mGlobalHelpers)
                    {
                        if ((helper != this) && ((text = helper.GetOwnString(stringName)) != null))
                        {
                            break;
                        }
                    }
                }
            }

            if (text == null)
            {
                return stringName;
            }

            return ((args == null) || (args.Length == 0)) ? text : String.Format(text, args);
        }

        #endregion


        #region "Private methods"

        private string GetOwnString(string stringName)
        {
            try
            {
                return mResourceManager.GetString(stringName, CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }

        #endregion
    }
}
