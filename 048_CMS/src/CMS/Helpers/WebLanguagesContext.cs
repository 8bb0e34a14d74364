using CMS.Base;

namespace CMS.Helpers
{
    /// <summary>
    /// Web resources registered in the current request.
    /// </summary>
    public static class WebLanguagesContext
    {
        #region "Variables"

        private static readonly RequestStockValue<bool> mMinifyCurrentRequest = new RequestStockValue<bool>("MinifyCurrentRequest", true);
        private static readonly RequestStockValue<StringSafeDictionary<object>> mCurrentCSSBlocks = new RequestStockValue<StringSafeDictionary<object>>("CurrentCSSBlocks", null);
        private static readonly RequestStockValue<StringSafeDictionary<object>> mCurrentCSSLinks = new RequestStockValue<StringSafeDictionary<object>>("CurrentCSSLinks", null);

        #endregion


        #region "Properties"

        /// <summary>
        /// If true, the resources of the current request may be minified.
        /// </summary>
        public static bool MinifyCurrentRequest
        {
            get
            {
                return mMinifyCurrentRequest;
            }
            set
            {
                mMinifyCurrentRequest.Value = value;
            }
        }


        /// <summary>
        /// Keys of the CSS blocks registered in the current request.
        /// </summary>
        public static StringSafeDictionary<object> CurrentCSSBlocks
        {
            get
            {
                return mCurrentCSSBlocks.Value ?? (mCurrentCSSBlocks.Value = new StringSafeDictionary<object>());
            }
        }


        /// <summary>
        /// Keys of the CSS links registered in the current request.
        /// </summary>
        public static StringSafeDictionary<object> CurrentCSSLinks
        {
            get
            {
                return mCurrentCSSLinks.Value ?? (mCurrentCSSLinks.Value = new StringSafeDictionary<object>());
            }
        }

        #endregion
    }
}
