using System.Collections.Generic;
using System.Linq;

namespace CMS.Base
{
    /// <summary>
    /// Extension methods of the enumerations.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Splits the items into batches of the size, in their order; the last batch can be smaller.
        /// </summary>
        /// <param name="source">Items</param>
        /// <param name="size">Batch size</param>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> source, int size)
        {
            var batch = new List<T>(size);
            foreach (var item in source)
            {
                batch.Add(item);
                if (batch.Count == size)
                {
                    yield return batch;
                    batch = new List<T>(size);
                }
            }

            if (batch.Count > 0)
            {
                yield return batch;
            }
        }
    }
}
