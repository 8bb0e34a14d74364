using System;
using System.Linq;

using CMS.Core;
using CMS.Helpers;

namespace CMS.Localization
{
    /// <summary>
    /// Methods needed to execute synchronization tasks.
    /// </summary>
    internal class LocalizationSynchronization
    {
        /// <summary>
        /// Registers web farm tasks.
        /// </summary>
        public static void Init()
        {
            // Removing of a string from the hash table
            WebFarmHelper.RegisterTask(new WebFarmTask
            {
                Type = LocalizationTaskType.RemoveString,
                Execute = RemoveString,
                IsMemoryTask = true
            });
        }


        /// <summary>
        /// Removes a string from the hash table.
        /// </summary>
        /// <param name="target">Target</param>
        /// <param name="data">Data</param>
        /// <param name="binaryData">Binary data</param>
        private static void RemoveString(String target, String[] data, BinaryData binaryData)
        {
            // The first element is the resource string's code name; an empty or missing array
            // yields an empty code name rather than an exception, so the removal still runs.
            var codeName = data.FirstOrDefault() ?? String.Empty;
            // Only this server's in-memory copy is dropped, so the next lookup reloads the string.
            ResourceStringInfoProvider.RemoveFromHashTable(codeName);
        }
    }
}
