namespace CMS.ContinuousIntegration
{
    /// <summary>
    /// Configuration of the file system repository of the serialized objects.
    /// </summary>
    public class FileSystemRepositoryConfiguration
    {
        /// <summary>
        /// Root folder of the repository. The objects of each type lie in its subfolder named after the object type, one XML file an object.
        /// </summary>
        public string RepositoryRootPath
        {
            get;
            private set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repositoryRootPath">Root folder of the repository</param>
        public FileSystemRepositoryConfiguration(string repositoryRootPath)
        {
            RepositoryRootPath = repositoryRootPath;
        }
    }
}
