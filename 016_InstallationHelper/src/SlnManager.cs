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
