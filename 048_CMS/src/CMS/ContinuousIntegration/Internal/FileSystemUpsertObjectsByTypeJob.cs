using System.IO;
using System.Linq;
using System.Xml.Linq;

using CMS.DataEngine;

namespace CMS.ContinuousIntegration.Internal
{
    /// <summary>
    /// Restores the objects of one type from the repository: inserts the new ones and updates those with the same code name.
    /// </summary>
    public class FileSystemUpsertObjectsByTypeJob : FileSystemOperatorJob
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="configuration">Configuration of the repository</param>
        public FileSystemUpsertObjectsByTypeJob(FileSystemRepositoryConfiguration configuration)
            : base(configuration)
        {
        }


        /// <summary>
        /// Restores the objects of the type from the XML files in the subfolder named after the object type. Each child element
        /// of a file's root holds the value of the column named after it.
        /// </summary>
        /// <typeparam name="TInfo">Info type</typeparam>
        public void Run<TInfo>()
            where TInfo : AbstractInfo<TInfo>, new()
        {
            string folder = Path.Combine(Configuration.RepositoryRootPath, new TInfo().TypeInfo.ObjectType);

            foreach (var file in Directory.GetFiles(folder, "*.xml").OrderBy(name => name))
            {
                var info = new TInfo();
                foreach (var element in XElement.Load(file).Elements())
                {
                    info.SetValue(element.Name.LocalName, element.Value);
                }

                SetChangedObject(info);
            }
        }


        /// <summary>
        /// Saves the restored object: updates the object with its code name, else inserts it.
        /// </summary>
        /// <param name="baseInfo">Restored object</param>
        protected virtual void SetChangedObject(BaseInfo baseInfo)
        {
            var typeInfo = baseInfo.TypeInfo;
            var where = new WhereCondition().WhereEquals(typeInfo.CodeNameColumn, baseInfo.GetValue(typeInfo.CodeNameColumn));
            var existing = ConnectionHelper.ExecuteQuery("SELECT " + typeInfo.IDColumn + " FROM " + typeInfo.TableName + " WHERE " + where, where.Parameters).Tables[0];

            baseInfo.SetValue(typeInfo.IDColumn, (existing.Rows.Count > 0) ? existing.Rows[0][0] : null);
            baseInfo.SetObject();
        }
    }
}
