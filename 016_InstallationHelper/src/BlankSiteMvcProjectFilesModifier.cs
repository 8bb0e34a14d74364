using System.IO;

namespace InstallationHelper
{
    /// <summary>
    /// MVC Project files modifier.
    /// </summary>
    public class BlankSiteMvcProjectFilesModifier : AbstractProjectFilesModifier
    {
        /// <summary>
        /// Modifies MVC project files.
        /// </summary>
        /// <param name="rootPath">Root path where project files are located.</param>
        /// <param name="installationProjectName">Project name without extension.</param>
        public override void ModifyFiles(string rootPath, string installationProjectName)
        {
            // First rename the references and namespaces in project files, so the correct usings are generated in .designer
            RenameProject(Path.Combine(rootPath, installationProjectName), installationProjectName);

            // Prepare project files
            PrepareProjectFiles(rootPath, true);
        }
    }
}
