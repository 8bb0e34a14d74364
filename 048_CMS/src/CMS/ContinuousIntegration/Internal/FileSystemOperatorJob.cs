namespace CMS.ContinuousIntegration.Internal
{
    /// <summary>
    /// Base class of the jobs that work with the file system repository.
    /// </summary>
    public abstract class FileSystemOperatorJob
    {
        /// <summary>
        /// Configuration of the repository.
        /// </summary>
        protected FileSystemRepositoryConfiguration Configuration
        {
            get;
            private set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="configuration">Configuration of the repository</param>
        protected FileSystemOperatorJob(FileSystemRepositoryConfiguration configuration)
        {
            Configuration = configuration;
        }
    }
}
