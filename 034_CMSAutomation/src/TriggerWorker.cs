using System;
using System.Linq;

using CMS.Base;

namespace CMS.Automation
{
    /// <summary>
    /// Provides functionality for the execution of automation actions for specific object in a queued worker thread.
    /// </summary>
    public class TriggerWorker : AbstractWorker
    {
        #region "Variables"

        private readonly TriggerOptions options;
        private readonly Action<TriggerOptions> loadOptions;

        #endregion


        #region "Properties"

        /// <summary>
        /// Gets or sets duplicity key used for duplicity checking.
        /// </summary>
        public string DuplicityKey { get; set; }


        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates a new instance of <see cref="TriggerWorker"/>.
        /// </summary>
        /// <param name="options">Trigger options</param>
        public TriggerWorker(TriggerOptions options)
        {
            this.options = options;
            RunInSequence = true;
        }


        /// <summary>
        /// Creates trigger worker with ability to load trigger options by given loadOptions action.
        /// </summary>
        /// <param name="options">Trigger options</param>
        /// <param name="loadOptions">Options loader</param>
        public TriggerWorker(TriggerOptions options, Action<TriggerOptions> loadOptions)
            : this(options)
        {
            this.loadOptions = loadOptions;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Starts worker to perform automation actions defined by current instance <see cref="TriggerWorker.options"/>
        /// </summary>
        public override void Run()
        {
            if (loadOptions != null)
            {
                loadOptions(options);
            }

            TriggerHelper.ProcessTriggers(options);
        }


        /// <summary>
        /// Produces duplicity key used to determine whether is not already worker running.
        /// Key is composed from object type, object key and applied automation triggers types. 
        /// If key is not defined it creates new one using values mentioned.
        /// </summary>
        public override string GetDuplicityKey()
        {
            return DuplicityKey ?? String.Format("{0}|{1}|{2}|{3}", "AutomationTriggerWorker", options.ObjectType, options.Info.Generalized.GetObjectKey(), String.Join("|", options.Types.Select(x => x.ToString()).ToArray()));
        }

        #endregion
    }
}
