using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace InstallationHelper
{
    /// <summary>
    /// Reads, changes and writes a Visual Studio solution file (.sln).
    /// </summary>
    public class SlnManager
    {
        #region "Variables"

        private static readonly Regex PROJECT_LINE = new Regex(@"^Project\(""\{(?<type>[^}]+)\}""\)\s*=\s*""(?<name>[^""]*)"",\s*""(?<path>[^""]*)"",\s*""\{(?<guid>[^}]+)\}""");

        private readonly List<string> mHeader = new List<string>();
        private readonly List<string> mGlobal = new List<string>();

        /// <summary>
        /// Type of the solution folders.
        /// </summary>
        private static readonly Guid SOLUTION_FOLDER_TYPE = new Guid("2150E333-8FDC-42A3-9474-1A3956D46DE8");

        #endregion


        #region "Properties"

        /// <summary>
        /// Path of the solution file.
        /// </summary>
        public string SolutionPath { get; private set; }


        /// <summary>
        /// Projects of the solution.
        /// </summary>
        public List<SolutionProject> Projects { get; } = new List<SolutionProject>();

        #endregion


        #region "Constructors"

        /// <summary>
        /// Reads the solution file.
        /// </summary>
        /// <param name="solutionPath">Path of the .sln file</param>
        public SlnManager(string solutionPath)
        {
            SolutionPath = solutionPath;

            SolutionProject project = null;
            StringBuilder sections = null;
            foreach (string line in File.ReadAllLines(solutionPath))
            {
                Match match = PROJECT_LINE.Match(line);
                if (match.Success)
                {
                    Guid typeGuid = new Guid(match.Groups["type"].Value);
                    project = new SolutionProject(this, match.Groups["name"].Value, match.Groups["path"].Value, new Guid(match.Groups["guid"].Value), typeGuid);
                    sections = new StringBuilder();
                }
                else if ((project != null) && line.StartsWith("EndProject", StringComparison.Ordinal))
                {
                    project.ProjectSections = sections.ToString();
                    Projects.Add(project);
                    project = null;
                }
                else if (project != null)
                {
                    sections.Append(line + "\r\n");
                }
                else if (Projects.Any() || line.StartsWith("Global", StringComparison.Ordinal))
                {
                    mGlobal.Add(line);
                }
                else
                {
                    mHeader.Add(line);
                }
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Removes the project of the name or of the relative path (case-insensitive).
        /// </summary>
        /// <param name="projectName">Name of the project, or null</param>
        /// <param name="relativePath">Relative path of the project, or null</param>
        public void RemoveProject(string projectName, string relativePath)
        {
            Projects.RemoveAll(p => String.Equals(p.ProjectName, projectName, StringComparison.OrdinalIgnoreCase) || String.Equals(p.RelativePath, relativePath, StringComparison.OrdinalIgnoreCase));
        }


        /// <summary>
        /// Removes the project; with removeConfigurations also its lines of the Global section.
        /// </summary>
        /// <param name="project">Project of this solution</param>
        /// <param name="removeConfigurations">If true, the Global lines naming the project's Guid are removed too</param>
        public void RemoveProject(SolutionProject project, bool removeConfigurations)
        {
            Projects.Remove(project);
            if (removeConfigurations)
            {
                string guid = "{" + project.ProjectGuid.ToString() + "}";
                mGlobal.RemoveAll(line => line.IndexOf(guid, StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }


        /// <summary>
        /// Takes over the projects of another solution: a project of the same Guid gets its settings, the others are added.
        /// </summary>
        /// <param name="source">Solution to merge from</param>
        public void MergeWith(SlnManager source)
        {
            foreach (SolutionProject sourceProject in source.Projects)
            {
                SolutionProject project = Projects.FirstOrDefault(p => p.ProjectGuid == sourceProject.ProjectGuid);
                if (project == null)
                {
                    project = new SolutionProject(this, sourceProject.ProjectName, sourceProject.RelativePath, sourceProject.ProjectGuid, sourceProject.ProjectTypeGuid);
                    Projects.Add(project);
                }

                project.UpdateProject(sourceProject);
            }
        }


        /// <summary>
        /// Lists the files of the folder (relative to the solution) as the items of the solution folder of the same name.
        /// A solution without that solution folder stays unchanged.
        /// </summary>
        /// <param name="folderPath">Folder relative to the solution, e.g. Lib\MVC</param>
        public void UpdateSolutionFolder(string folderPath)
        {
            string name = folderPath.Substring(folderPath.LastIndexOf('\\') + 1);
            SolutionProject folder = Projects.FirstOrDefault(p => (p.ProjectTypeGuid == SOLUTION_FOLDER_TYPE) && String.Equals(p.ProjectName, name, StringComparison.OrdinalIgnoreCase));
            string fullPath = Path.Combine(Path.GetDirectoryName(SolutionPath), folderPath);
            if ((folder == null) || !Directory.Exists(fullPath))
            {
                return;
            }

            StringBuilder sb = new StringBuilder("\tProjectSection(SolutionItems) = preProject\r\n");
            foreach (string file in Directory.GetFiles(fullPath).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                string item = folderPath + "\\" + Path.GetFileName(file);
                sb.Append("\t\t" + item + " = " + item + "\r\n");
            }
            folder.ProjectSections = sb.Append("\tEndProjectSection\r\n").ToString();
        }


        /// <summary>
        /// Writes the solution file.
        /// </summary>
        public void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string line in mHeader)
            {
                sb.Append(line + "\r\n");
            }

            foreach (SolutionProject project in Projects)
            {
                sb.AppendFormat("Project(\"{{{0}}}\") = \"{1}\", \"{2}\", \"{{{3}}}\"\r\n", project.ProjectTypeGuid.ToString().ToUpperInvariant(), project.ProjectName, project.RelativePath, project.ProjectGuid.ToString().ToUpperInvariant());
                sb.Append(project.GetProjectSectionString());
                sb.Append("EndProject\r\n");
            }

            foreach (string line in mGlobal)
            {
                sb.Append(line + "\r\n");
            }

            File.WriteAllText(SolutionPath, sb.ToString(), Encoding.UTF8);
        }

        #endregion
    }
}
