using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Data.SqlClient;
using System.Web;
using System.Web.Caching;
using System.Reflection;


namespace CMS.DataEngine
{
	#region "IInfoFake interface"

    /// <summary>
    /// Fake info interface providing access to TypeInfo static object.
    /// </summary>
    public interface IInfoFake<TInfo> where TInfo : BaseInfo, IInfo, new()
    {
        #region "Properties"

        /// <summary>
        /// Class structure info. Holds information about columns, primary key, etc.
        /// </summary>
        ClassStructureInfo ClassStructureInfo
        {
            get;
        }

        #endregion
    }

    #endregion
}
