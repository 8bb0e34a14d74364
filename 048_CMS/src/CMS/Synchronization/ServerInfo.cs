using System;
using System.Data;

using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Target server of the content staging.
    /// </summary>
    public class ServerInfo : AbstractInfo<ServerInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "staging.server";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(ServerInfoProvider), OBJECT_TYPE, "Staging.Server", "ServerID", null, null, null, null, null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Server ID.
        /// </summary>
        public virtual int ServerID
        {
            get
            {
                return GetIntegerValue("ServerID", 0);
            }
            set
            {
                SetValue("ServerID", value);
            }
        }

        /// <summary>
        /// Server code name.
        /// </summary>
        public virtual string ServerName
        {
            get
            {
                return GetStringValue("ServerName", null);
            }
            set
            {
                SetValue("ServerName", value);
            }
        }

        /// <summary>
        /// URL of the staging service of the target server.
        /// </summary>
        public virtual string ServerURL
        {
            get
            {
                return GetStringValue("ServerURL", null);
            }
            set
            {
                SetValue("ServerURL", value);
            }
        }

        /// <summary>
        /// ID of the site whose tasks the server receives.
        /// </summary>
        public virtual int ServerSiteID
        {
            get
            {
                return GetIntegerValue("ServerSiteID", 0);
            }
            set
            {
                SetValue("ServerSiteID", value);
            }
        }

        /// <summary>
        /// If true, tasks are synchronized to the server.
        /// </summary>
        public virtual bool ServerEnabled
        {
            get
            {
                return GetBooleanValue("ServerEnabled", false);
            }
            set
            {
                SetValue("ServerEnabled", value);
            }
        }

        /// <summary>
        /// User name the target server accepts.
        /// </summary>
        public virtual string ServerUsername
        {
            get
            {
                return GetStringValue("ServerUsername", null);
            }
            set
            {
                SetValue("ServerUsername", value);
            }
        }

        /// <summary>
        /// Password the target server accepts.
        /// </summary>
        public virtual string ServerPassword
        {
            get
            {
                return GetStringValue("ServerPassword", null);
            }
            set
            {
                SetValue("ServerPassword", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public ServerInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public ServerInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
