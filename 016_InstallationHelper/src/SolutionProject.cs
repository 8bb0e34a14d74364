using System;

namespace InstallationHelper
{
    /// <summary>
    /// A project of a Visual Studio solution (.sln). Its project sections are kept as read.
    /// </summary>
    public class SolutionProject
    {
        #region "Properties"

        /// <summary>
        /// Solution the project belongs to.
        /// </summary>
        public SlnManager SlnManager { get; private set; }


        /// <summary>
        /// Name of the project.
        /// </summary>
        public string ProjectName { get; private set; }


        /// <summary>
        /// Path of the project relative to the solution.
        /// </summary>
        public string RelativePath { get; private set; }


        /// <summary>
        /// Guid of the project.
        /// </summary>
        public Guid ProjectGuid { get; private set; }


        /// <summary>
        /// Guid of the project's type.
        /// </summary>
        public virtual Guid ProjectTypeGuid
        {
            get
            {
                return mProjectTypeGuid;
            }
        }


        /// <summary>
        /// Project sections as read from the solution file.
        /// </summary>
        internal string ProjectSections { get; set; } = String.Empty;

        #endregion


        #region "Variables"

        private readonly Guid mProjectTypeGuid;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates a project of a solution from a project of the MSBuild solution parser; its sections stay empty.
        /// </summary>
        /// <param name="slnManager">Solution</param>
        /// <param name="solutionProject">Project of the MSBuild solution parser (with ProjectName, RelativePath and ProjectGuid)</param>
        public SolutionProject(SlnManager slnManager, object solutionProject)
            : this(slnManager, GetProperty(solutionProject, "ProjectName"), GetProperty(solutionProject, "RelativePath"), new Guid(GetProperty(solutionProject, "ProjectGuid")))
        {
        }


        /// <summary>
        /// Creates a project of a solution.
        /// </summary>
        /// <param name="slnManager">Solution</param>
        /// <param name="projectName">Name of the project</param>
        /// <param name="relativePath">Path of the project relative to the solution</param>
        /// <param name="projectGuid">Guid of the project</param>
        public SolutionProject(SlnManager slnManager, string projectName, string relativePath, Guid projectGuid)
            : this(slnManager, projectName, relativePath, projectGuid, Guid.Empty)
        {
        }


        /// <summary>
        /// Creates a project of a solution of the given type.
        /// </summary>
        internal SolutionProject(SlnManager slnManager, string projectName, string relativePath, Guid projectGuid, Guid projectTypeGuid)
        {
            SlnManager = slnManager;
            ProjectName = projectName;
            RelativePath = relativePath;
            ProjectGuid = projectGuid;
            mProjectTypeGuid = projectTypeGuid;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the project sections written between the Project and EndProject lines.
        /// </summary>
        public virtual string GetProjectSectionString()
        {
            return ProjectSections;
        }


        /// <summary>
        /// Takes over the settings of the same project of another solution.
        /// </summary>
        /// <param name="referenceProject">Project of the other solution</param>
        public virtual void UpdateProject(SolutionProject referenceProject)
        {
            ProjectSections = referenceProject.GetProjectSectionString();
        }


        private static string GetProperty(object solutionProject, string name)
        {
            return Convert.ToString(solutionProject.GetType().GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(solutionProject, null));
        }

        #endregion
    }
}
