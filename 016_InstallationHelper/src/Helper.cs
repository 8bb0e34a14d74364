using System;
using System.Linq;

namespace InstallationHelper
{
   public static class Helper
    {
        /// <summary>
        /// Returns true if given components contain search component
        /// </summary>
        /// <param name="components">Component list - items separated by separator parameter</param>
        /// <param name="searchComponent">Searched item</param>
        /// <param name="separator">Separator</param>
        public static bool ContainsComponent(string components, string searchComponent, string separator)
        {
            if (string.IsNullOrEmpty(components) || string.IsNullOrEmpty(searchComponent))
            {
                return false;
            }

            // Ensure prefix and sufix for components
            if (!components.StartsWith(separator))
            {
                components = separator + components;
            }
            if (!components.EndsWith(separator))
            {
                components = components + separator;
            }

            if (components.Contains(separator + searchComponent + separator))
            {
                return true;
            }

            return false;
        }
    }
}
