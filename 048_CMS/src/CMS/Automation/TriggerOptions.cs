using System.Collections.Generic;

using CMS.DataEngine;

namespace CMS.Automation
{
    /// <summary>
    /// Options of the automation triggers processed for one object.
    /// </summary>
    public class TriggerOptions
    {
        #region "Properties"

        /// <summary>
        /// Object type of the object the triggers are processed for.
        /// </summary>
        public string ObjectType
        {
            get;
            set;
        }


        /// <summary>
        /// Object the triggers are processed for.
        /// </summary>
        public BaseInfo Info
        {
            get;
            set;
        }


        /// <summary>
        /// Types of the processed triggers.
        /// </summary>
        public IEnumerable<string> Types
        {
            get;
            set;
        }

        #endregion
    }
}
