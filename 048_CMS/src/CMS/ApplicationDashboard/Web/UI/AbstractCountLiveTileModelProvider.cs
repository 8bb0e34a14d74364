using System;
using System.Collections.Concurrent;

using CMS.Helpers;

namespace CMS.ApplicationDashboard.Web.UI
{
    /// <summary>
    /// Base of the live tiles that show a count: the count is cached as its cache settings say.
    /// </summary>
    public abstract class AbstractCountLiveTileModelProvider : ILiveTileModelProvider
    {
        private static readonly ConcurrentDictionary<string, Tuple<DateTime, int>> mCounts = new ConcurrentDictionary<string, Tuple<DateTime, int>>();


        /// <summary>
        /// Returns the content of the tile in the context: the count, cached under its cache key, and its description.
        /// </summary>
        /// <param name="context">Live tile context</param>
        public LiveTileModel GetModel(LiveTileContext context)
        {
            var settings = GetCacheSettings(context);
            Tuple<DateTime, int> cached;
            if (!mCounts.TryGetValue(settings.CacheItemName, out cached) || (cached.Item1 < DateTime.Now))
            {
                cached = Tuple.Create(DateTime.Now.AddMinutes(settings.CacheMinutes), GetCount(context));
                mCounts[settings.CacheItemName] = cached;
            }

            return new LiveTileModel { Value = cached.Item2, Description = GetDescription(cached.Item2) };
        }


        /// <summary>
        /// Returns the count.
        /// </summary>
        /// <param name="context">Live tile context</param>
        protected abstract int GetCount(LiveTileContext context);


        /// <summary>
        /// Returns the description of the count.
        /// </summary>
        /// <param name="count">Count</param>
        protected abstract string GetDescription(int count);


        /// <summary>
        /// Returns the cache settings of the count.
        /// </summary>
        /// <param name="context">Live tile context</param>
        protected abstract CacheSettings GetCacheSettings(LiveTileContext context);
    }
}
