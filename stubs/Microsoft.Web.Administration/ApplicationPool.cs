// Stand-in for Microsoft.Web.Administration (IIS configuration), which is not served: pools are the <add>
// elements of system.applicationHost/applicationPools in the file of ServerManager. The run state of a pool
// is kept in its "state" attribute, as no worker process runs here.
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// Pipeline mode of an application pool.
    /// </summary>
    public enum ManagedPipelineMode
    {
        /// <summary>Integrated pipeline.</summary>
        Integrated = 0,

        /// <summary>Classic (ISAPI) pipeline.</summary>
        Classic = 1,
    }


    /// <summary>
    /// Action taken when a pool reaches its CPU limit.
    /// </summary>
    public enum ProcessorAction
    {
        /// <summary>Only logged.</summary>
        NoAction = 0,

        /// <summary>The worker process is killed.</summary>
        KillW3wp = 1,
    }


    /// <summary>
    /// Identity a pool runs under.
    /// </summary>
    public enum ProcessModelIdentityType
    {
        /// <summary>Local System.</summary>
        LocalSystem = 0,

        /// <summary>Local Service.</summary>
        LocalService = 1,

        /// <summary>Network Service.</summary>
        NetworkService = 2,

        /// <summary>A given user.</summary>
        SpecificUser = 3,

        /// <summary>The pool's own identity.</summary>
        ApplicationPoolIdentity = 4,
    }


    /// <summary>
    /// Run state of a pool.
    /// </summary>
    public enum ObjectState
    {
        /// <summary>Starting.</summary>
        Starting = 0,

        /// <summary>Started.</summary>
        Started = 1,

        /// <summary>Stopping.</summary>
        Stopping = 2,

        /// <summary>Stopped.</summary>
        Stopped = 3,
    }


    /// <summary>
    /// An application pool.
    /// </summary>
    public class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(XmlElement element)
            : base(element)
        {
        }

        /// <summary>Name of the pool.</summary>
        public string Name => GetString("name", null);

        /// <summary>Whether the pool starts with the server.</summary>
        public bool AutoStart
        {
            get { return GetString("autoStart", "true") == "true"; }
            set { SetAttributeValue("autoStart", value); }
        }

        /// <summary>Pipeline mode.</summary>
        public ManagedPipelineMode ManagedPipelineMode
        {
            get { return GetEnum("managedPipelineMode", ManagedPipelineMode.Integrated); }
            set { SetAttributeValue("managedPipelineMode", value); }
        }

        /// <summary>CLR version, e.g. "v4.0".</summary>
        public string ManagedRuntimeVersion
        {
            get { return GetString("managedRuntimeVersion", "v4.0"); }
            set { SetAttributeValue("managedRuntimeVersion", value); }
        }

        /// <summary>CPU settings.</summary>
        public ApplicationPoolCpu Cpu => new ApplicationPoolCpu(GetOrCreateChild("cpu"));

        /// <summary>Process model settings.</summary>
        public ApplicationPoolProcessModel ProcessModel => new ApplicationPoolProcessModel(GetOrCreateChild("processModel"));

        /// <summary>Run state.</summary>
        public ObjectState State => GetEnum("state", ObjectState.Started);

        /// <summary>
        /// Stops the pool.
        /// </summary>
        public ObjectState Stop()
        {
            SetAttributeValue("state", ObjectState.Stopped);
            return ObjectState.Stopped;
        }
    }


    /// <summary>
    /// CPU settings of a pool.
    /// </summary>
    public class ApplicationPoolCpu : ConfigurationElement
    {
        internal ApplicationPoolCpu(XmlElement element)
            : base(element)
        {
        }

        /// <summary>Action at the CPU limit.</summary>
        public ProcessorAction Action
        {
            get { return GetEnum("action", ProcessorAction.NoAction); }
            set { SetAttributeValue("action", value); }
        }
    }


    /// <summary>
    /// Process model settings of a pool.
    /// </summary>
    public class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(XmlElement element)
            : base(element)
        {
        }

        /// <summary>Identity of the worker process.</summary>
        public ProcessModelIdentityType IdentityType
        {
            get { return GetEnum("identityType", ProcessModelIdentityType.ApplicationPoolIdentity); }
            set { SetAttributeValue("identityType", value); }
        }
    }


    /// <summary>
    /// The application pools of the server.
    /// </summary>
    public class ApplicationPoolCollection : ConfigurationElementCollectionBase<ApplicationPool>
    {
        internal ApplicationPoolCollection(XmlElement element)
            : base(element, "add", e => new ApplicationPool(e))
        {
        }

        /// <summary>Pool of the name, or null.</summary>
        public ApplicationPool this[string name] => Find("name", name);

        /// <summary>
        /// Adds a pool.
        /// </summary>
        public ApplicationPool Add(string name)
        {
            return AddItem("name", name);
        }
    }
}
