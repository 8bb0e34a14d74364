using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Provides the newsletters.
    /// </summary>
    public class NewsletterInfoProvider : AbstractInfoProvider<NewsletterInfo, NewsletterInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NewsletterInfoProvider()
            : base(NewsletterInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the newsletter with the ID, null if there is none.
        /// </summary>
        /// <param name="newsletterId">Newsletter ID</param>
        public static NewsletterInfo GetNewsletterInfo(int newsletterId)
        {
            return ProviderObject.GetInfoById(newsletterId);
        }
    }
}
