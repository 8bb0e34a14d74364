using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace InstallationHelper
{
    /// <summary>
    /// Adapts the files of a project template to the name of the installed project.
    /// </summary>
    public abstract class AbstractProjectFilesModifier
    {
        #region "Constants"

        /// <summary>
        /// Extension of the template files that become project files when prepared.
        /// </summary>
        protected const string TEMPLATE_EXTENSION = ".template";

        /// <summary>
        /// Extensions of the text files in which the project name is replaced.
        /// </summary>
        private static readonly string[] TEXT_EXTENSIONS = { ".cs", ".csproj", ".cshtml", ".config", ".asax", ".sln", ".json", TEMPLATE_EXTENSION };

        #endregion


        #region "Methods"

        /// <summary>
        /// Modifies the project files.
        /// </summary>
        /// <param name="rootPath">Root path where project files are located.</param>
        /// <param name="installationProjectName">Project name without extension.</param>
        public abstract void ModifyFiles(string rootPath, string installationProjectName);


        /// <summary>
        /// Renames the project in the folder: the name of its .csproj file is replaced by the new name
        /// as a whole word in the project's text files, and the .csproj file is renamed.
        /// </summary>
        /// <param name="projectPath">Folder of the project</param>
        /// <param name="projectName">New project name</param>
        protected void RenameProject(string projectPath, string projectName)
        {
            string projectFile = Directory.GetFiles(projectPath, "*.csproj").FirstOrDefault();
            if (projectFile == null)
            {
                return;
            }

            string oldName = Path.GetFileNameWithoutExtension(projectFile);
            if (oldName == projectName)
            {
                return;
            }

            Regex oldNameRegex = new Regex(@"\b" + Regex.Escape(oldName) + @"\b");
            foreach (string file in Directory.GetFiles(projectPath, "*", SearchOption.AllDirectories).Where(f => TEXT_EXTENSIONS.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase)))
            {
                string text = File.ReadAllText(file);
                string replaced = oldNameRegex.Replace(text, projectName);
                if (replaced != text)
                {
                    File.WriteAllText(file, replaced);
                }
            }

            File.Move(projectFile, Path.Combine(projectPath, projectName + ".csproj"));
        }


        /// <summary>
        /// Turns the template files ("name.ext.template") under the root into project files ("name.ext").
        /// </summary>
        /// <param name="rootPath">Root path where project files are located</param>
        /// <param name="recursive">Whether the subfolders are prepared too</param>
        protected void PrepareProjectFiles(string rootPath, bool recursive)
        {
            foreach (string file in Directory.GetFiles(rootPath, "*" + TEMPLATE_EXTENSION, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                string target = file.Substring(0, file.Length - TEMPLATE_EXTENSION.Length);
                if (File.Exists(target))
                {
                    File.Delete(target);
                }

                File.Move(file, target);
            }
        }

        #endregion
    }
}
