using System;
using System.Data;

using CMS;
using CMS.Core;
using CMS.DataEngine;
using CMS.Helpers;
using CMS.SettingsProvider;
using CMS.GlobalHelper;
using CMS.Synchronization;

[assembly: RegisterModule(typeof(SynchronizationModule))]

namespace CMS.Synchronization
{
    /// <summary>
    /// Synchronization module.
    /// </summary>
    public class SynchronizationModule : ModuleEntry
    {
        #region "Constructors"

        public SynchronizationModule(ModuleInfo info) : base(info) { }

        #endregion 


        #region "Methods"

        /// <summary>
        /// Initializes the module.
        /// </summary>
        public override void Init()
        {
            // Initialize integration
            IntegrationHelper.Init();

            base.Init();
        }


        /// <summary>
        /// Called to retrieve an object of the module.
        /// </summary>
        /// <param name="objectRow">Datarow with the object</param>
        /// <param name="objectType">Type of the object</param>
        public override BaseInfo GetObject(DataRow objectRow, string objectType)
        {
            // Return correct object type
            return SynchronizationObjectType.GetObject(objectRow, objectType);
        }


        /// <summary>
        /// Clears module hashtables.
        /// </summary>
        /// <param name="logTasks">Log clear hashtable tasks</param>
        public override void ClearHashtables(bool logTasks)
        {
            // Call base
            base.ClearHashtables(logTasks);
            
            // Connector and server caches are cleared after the base caches and are passed the
            // same logTasks flag.
            IntegrationConnectorInfoProvider.Clear(logTasks);
            ServerInfoProvider.Clear(logTasks);
        }


        /// <summary>
        /// Returns the object for the common API calls.
        /// </summary>
        /// <param name="commandName">Name of the command</param>
        /// <param name="parameters">List of parameters (can be null)</param>
        public override object ProcessCommand(string commandName, object[] parameters)
        {
            // Command names are matched case-insensitively. A null commandName throws before any
            // case is tried, and an unknown name falls through to the null return.
            switch (commandName.ToLower())
            {
                // Process the task
                case "processtask":
                    {
                        // "processtask" expects at least seven parameters, with the two enums at
                        // index 0 and 1. A null or shorter array throws here.
                        OperationTypeEnum operationType = (OperationTypeEnum)parameters[0];
                        TaskTypeEnum taskType = (TaskTypeEnum)parameters[1];
                        string relatedNodeGUID = ValidationHelper.GetString(parameters[2], null);
                        string objectType = ValidationHelper.GetString(parameters[3], null);
                        string objectGUID = ValidationHelper.GetString(parameters[4], null);
                        // A missing or unconvertible sync flag defaults to true.
                        bool sync = ValidationHelper.GetBoolean(parameters[5], true);

                        string siteName = ValidationHelper.GetString(parameters[6], null);

                        // Create new sync helper
                        SyncHelper helper = SyncHelper.GetInstance();
                        // Operation type and site name are set on the helper before ProcessTask so
                        // the task runs with them.
                        helper.OperationType = operationType;
                        helper.SiteName = siteName;

                        // Only this command returns a result. The other commands return null.
                        return helper.ProcessTask(taskType, relatedNodeGUID, objectType, objectGUID, sync);
                    }

                case "invalidateconnectors":
                    {
                        IntegrationHelper.InvalidateConnectors();
                        break;
                    }

                case "removeobjectversions":
                    {
                        // Get the object
                        BaseInfo infoObj = (BaseInfo)parameters[0];

                        // "removeobjectversions" casts parameters[0] to BaseInfo, so any other
                        // object type throws an InvalidCastException.
                        SynchronizationHelper.RemoveObjectVersions(infoObj);
                    }
                    break;

            }

            return null;
        }

        #endregion
    }
}
