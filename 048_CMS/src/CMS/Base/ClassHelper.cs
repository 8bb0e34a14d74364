using System;
using System.Collections.Generic;

using CMS.Core;

namespace CMS.Base
{
    /// <summary>
    /// Keeps the custom classes.
    /// </summary>
    public static class ClassHelper
    {
        #region "Variables"

        private static readonly Dictionary<string, ObjectFactory> mCustomClasses = new Dictionary<string, ObjectFactory>(StringComparer.InvariantCultureIgnoreCase);

        #endregion


        #region "Methods"

        /// <summary>
        /// Registers the factory of the custom class.
        /// </summary>
        /// <param name="assemblyName">Assembly name</param>
        /// <param name="className">Class name</param>
        /// <param name="factory">Factory creating the objects of the class</param>
        public static void RegisterCustomClass(string assemblyName, string className, ObjectFactory factory)
        {
            lock (mCustomClasses)
            {
                mCustomClasses[assemblyName + "|" + className] = factory;
            }
        }

        #endregion
    }
}
