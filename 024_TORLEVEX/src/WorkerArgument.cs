namespace TORLEVEX
{
    /// <summary>
    /// Worker argument class
    /// </summary>
    internal class WorkerArgument
    {
        /// <summary>
        /// Name of system service
        /// </summary>
        public string ServiceName
        {
            // All members are plain auto-properties with no validation, so each stays null or
            // default until set.
            get;
            set;
        }


        /// <summary>
        /// Display-name of system service
        /// </summary>
        public string ServiceDisplayName
        {
            get;
            set;
        }


        /// <summary>
        /// Assembly name of windows service
        /// </summary>
        public string AssemblyName
        {
            get;
            set;
        }


        /// <summary>
        /// Action (to be) performed over service
        /// </summary>
        public Action Action
        {
            // Refers to this namespace's service action type (Install, Start, Stop and so on), not
            // the System.Action delegate.
            get;
            set;
        }


        /// <summary>
        /// Status result 
        /// </summary>
        public string StatusResult
        {
            get;
            set;
        }
    }
}
