using System.Web.UI;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Helper of the user interface.
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// Folder of the images of the default theme.
        /// </summary>
        public const string IMAGES_FOLDER = "~/App_Themes/Default/Images/";


        /// <summary>
        /// Returns the URL of the theme image; the page may be null.
        /// </summary>
        /// <param name="page">Page</param>
        /// <param name="imagePath">Path of the image within the images folder</param>
        public static string GetImageUrl(Page page, string imagePath)
        {
            return IMAGES_FOLDER + imagePath;
        }
    }
}
