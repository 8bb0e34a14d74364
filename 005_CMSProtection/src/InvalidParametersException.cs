using System;
using System.Collections.Generic;

using CMS.Helpers;

namespace CMS.Protection
{
    /// <summary>
    /// Represents an exception caused by the invalid parameters which are not defined in parameters.config
    /// </summary>
    public class InvalidParametersException : Exception
    {
        #region "Constructors"

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="invalidFormParams">List of invalid form parameters</param>
        /// <param name="invalidQueryParams">List of invalid query string parameters</param>
        /// <param name="path">Checked path</param>
        /// <param name="url">Checked URL</param>
        public InvalidParametersException(List<string> invalidFormParams, List<string> invalidQueryParams, string path, string url)
            : base(CreateMessage(invalidFormParams, invalidQueryParams, path, url))
        {
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Create exception message from info on path, etc.
        /// </summary>
        /// <param name="invalidFormParams">List of invalid form parameters</param>
        /// <param name="invalidQueryParams">List of invalid query string parameters</param>
        /// <param name="path">Checked path</param>
        /// <param name="url">Checked URL</param>
        public static string CreateMessage(List<string> invalidFormParams, List<string> invalidQueryParams, string path, string url)
        {
            var message = "Invalid parameters: '" + RequestContext.RawURL + "'\n";

            int index = 0;

            if (invalidFormParams != null)
            {
                index = 0;
                message += "\nForm parameters: \n";
                foreach (string param in invalidFormParams)
                {
                    if (index > 0)
                    {
                        message += "\n";
                    }
                    message += param;
                    index++;
                }
            }

            if (invalidQueryParams != null)
            {
                index = 0;
                message += "\nQueryString parameters: \n";
                foreach (string param in invalidQueryParams)
                {
                    if (index > 0)
                    {
                        message += "\n";
                    }
                    message += param;
                    index++;
                }
            }

            message += "\n\nTo allow additional parameters, edit the parameters.config file.";

            if (path != null)
            {
                message += " Current path: '" + path + "'.";
            }
            if (url != null)
            {
                message += " Current URL: '" + url + "'.";
            }

            return message;
        }

        #endregion
    }
}
