using System;

namespace CMS.Automation
{
    /// <summary>
    /// Processes the automation triggers of an object.
    /// </summary>
    public static class TriggerHelper
    {
        #region "Events"

        /// <summary>
        /// Raised for the triggers of an object. The automation process engine is not part of this code base: handlers
        /// attached here start the processes of the triggers.
        /// </summary>
        public static event Action<TriggerOptions> Processing;

        #endregion


        #region "Methods"

        /// <summary>
        /// Processes the triggers given by the options.
        /// </summary>
        /// <param name="options">Trigger options</param>
        public static void ProcessTriggers(TriggerOptions options)
        {
            Processing?.Invoke(options);
        }

        #endregion
    }
}
