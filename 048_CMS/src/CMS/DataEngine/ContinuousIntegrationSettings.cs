using System.Collections.Generic;

namespace CMS.DataEngine
{
    /// <summary>
    /// Continuous integration settings of an object type.
    /// </summary>
    public class ContinuousIntegrationSettings
    {
        /// <summary>
        /// Fields from which the file names of the serialized objects are built.
        /// </summary>
        public ICollection<string> ObjectFileNameFields
        {
            get;
            set;
        } = new List<string>();
    }
}
