/*
 * Holds an image URL together with a GUID string, an extension and an integer width and height as
 * plain mutable values. Each property reads and writes its own backing field directly, with no
 * parsing, validation or cross-checking, so callers must fill and interpret every value
 * themselves.
 */
using System;

using CMS.Base;
using CMS.IO;

using Image = System.Drawing.Image;

namespace CMS.Helpers.Media
{
    /// <summary>
    /// Encapsulates the URL parameters of an image
    /// </summary>
    [Obsolete("This class is obsolete. Use class CMS.Helpers.URLParameters instead")]
    public class URLParameters
    {
        #region "Private members"

        /// <summary>
        /// Stays null until the Url setter runs, and nothing here derives it from the other fields
        /// or splits it into them.
        /// </summary>
        private string mUrl;
        /// <summary>
        /// Kept as a string, so no GUID format is checked on assignment.
        /// </summary>
        private string mGuid;
        private string mExtension;
        /// <summary>
        /// Width and height default to zero and accept any int, including negatives, because the
        /// class sets no bounds.
        /// </summary>
        private int mWidth;
        private int mHeight;

        #endregion


        #region "Public properties"

        /// <summary>
        /// URL parameters URL to process
        /// </summary>
        public string Url
        {
            get
            {
                return mUrl;
            }
            set
            {
                mUrl = value;
            }
        }


        /// <summary>
        /// Original image guid
        /// </summary>
        public string Guid
        {
            get
            {
                return mGuid;
            }
            set
            {
                mGuid = value;
            }
        }


        /// <summary>
        /// Original image extension
        /// </summary>
        public string Extension
        {
            get
            {
                return mExtension;
            }
            set
            {
                mExtension = value;
            }
        }


        /// <summary>
        /// Image width
        /// </summary>
        public int Width
        {
            get
            {
                return mWidth;
            }
            set
            {
                mWidth = value;
            }
        }


        /// <summary>
        /// Image height
        /// </summary>
        public int Height
        {
            get
            {
                return mHeight;
            }
            set
            {
                mHeight = value;
            }
        }

        #endregion
    }
}
