/*
 * Reads a web site project entry from a Visual Studio solution by reflecting over non-public
 * members of MSBuild's solution-parsing types, and writes it back out as solution-file project
 * sections. The static constructor resolves the reflection handles once, and the reading
 * constructor uses them to copy the ASP.NET compiler settings, dependencies and target framework
 * from the MSBuild object into public properties. GetProjectSectionString turns those properties
 * into a WebsiteProperties section and a ProjectDependencies section, each written only when it
 * has content. UpdateProject merges dependencies and the framework moniker from another web site
 * project before output. EscapeAttributeValue escapes the moniker, using MSBuild's own escaping
 * method when it can be found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Collections;

namespace InstallationHelper
{
    /// <summary>
    /// WebSite project (.wsp).
    /// </summary>
    public class WebSiteProject : SolutionProject
    {
        #region Private fields
        /// <summary>
        /// Web site project globally unique ID (GUID).
        /// </summary>
        public const string PROJECT_TYPE_GUID_STRING = "E24C65DC-7377-472B-9ABA-BC803B73C61A";
        #endregion

        #region Private properties

        // Project reflection info
        private static readonly PropertyInfo projectAspNetConfigurations;
        /// <summary>
        /// These handles stay null if the MSBuild type cannot be loaded; the reading constructor
        /// calls GetValue on the configurations and dependencies handles without checking, so it
        /// relies on the type having been found.
        /// </summary>
        private static readonly PropertyInfo projectDependencies;
        private static readonly PropertyInfo projectTargetFrameworkMoniker;

        // AspNetCompilerParameters reflection info
        private static readonly FieldInfo aspNetVirtualPath;
        /// <summary>
        /// Each field name matches a property of the local AspNetCompilerParameters class
        /// one-for-one, and the reading constructor copies each value across.
        /// </summary>
        private static readonly FieldInfo aspNetPhysicalPath;
        private static readonly FieldInfo aspNetTargetPath;
        private static readonly FieldInfo aspNetForce;
        private static readonly FieldInfo aspNetUpdateable;
        private static readonly FieldInfo aspNetDebug;
        private static readonly FieldInfo aspNetKeyFile;
        private static readonly FieldInfo aspNetKeyContainer;
        private static readonly FieldInfo aspNetDelaySign;
        private static readonly FieldInfo aspNetAPTCA;
        private static readonly FieldInfo aspNetFixedNames;
        /// <summary>
        /// Static, non-public Escape method; when it is null, EscapeAttributeValue does only the
        /// '=' replacement.
        /// </summary>
        private static readonly MethodInfo escapingUtilitiesEscape;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets internal project type GUID.
        /// </summary>
        public override Guid ProjectTypeGuid
        {
            get
            {
                // A new Guid is parsed from the constant on each read, so every call returns an
                // equal value.
                return new Guid(PROJECT_TYPE_GUID_STRING);
            }
        }


        /// <summary>
        /// ASP.NET configurations.
        /// </summary>
        public Dictionary<string, AspNetCompilerParameters> AspNetConfigurations
        {
            // A key is the prefix written before ".AspNetCompiler." in the output, so a key of
            // "Debug" produces lines such as Debug.AspNetCompiler.VirtualPath.
            get;
            private set;
        }


        /// <summary>
        /// Framework target version.
        /// </summary>
        public string TargetFrameworkMoniker
        {
            // A null value here makes GetProjectSectionString leave out the TargetFrameworkMoniker
            // line.
            get;
            private set;
        }


        /// <summary>
        /// Project subfolders.
        /// </summary>
        public List<string> Dependencies
        {
            // Each entry is written to the solution as a self-referencing pair, "X = X".
            get;
            private set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes reflection info.
        /// </summary>
        static WebSiteProject()
        {
            // The types are found by assembly-qualified name, and their members are read as
            // non-public instance members.
            Type projectType = GetTypeFromMSBuild("Microsoft.Build.Construction.ProjectInSolution");
            if (projectType != null)
            {
                // Any property missing from the loaded MSBuild version stays null.
                projectAspNetConfigurations = projectType.GetProperty("AspNetConfigurations", BindingFlags.NonPublic | BindingFlags.Instance);
                projectDependencies = projectType.GetProperty("Dependencies", BindingFlags.NonPublic | BindingFlags.Instance);
                projectTargetFrameworkMoniker = projectType.GetProperty("TargetFrameworkMoniker", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            Type aspType = GetTypeFromMSBuild("Microsoft.Build.Construction.AspNetCompilerParameters");
            if (aspType != null)
            {
                aspNetVirtualPath = aspType.GetField("aspNetVirtualPath", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetPhysicalPath = aspType.GetField("aspNetPhysicalPath", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetTargetPath = aspType.GetField("aspNetTargetPath", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetForce = aspType.GetField("aspNetForce", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetUpdateable = aspType.GetField("aspNetUpdateable", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetDebug = aspType.GetField("aspNetDebug", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetKeyFile = aspType.GetField("aspNetKeyFile", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetKeyContainer = aspType.GetField("aspNetKeyContainer", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetDelaySign = aspType.GetField("aspNetDelaySign", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetAPTCA = aspType.GetField("aspNetAPTCA", BindingFlags.NonPublic | BindingFlags.Instance);
                aspNetFixedNames = aspType.GetField("aspNetFixedNames", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            // Escape is static, so EscapeAttributeValue invokes it with a null target.
            Type escapingUtilitiesType = GetTypeFromMSBuild("Microsoft.Build.Shared.EscapingUtilities");
            if (escapingUtilitiesType != null)
            {
                escapingUtilitiesEscape = escapingUtilitiesType.GetMethod("Escape", BindingFlags.NonPublic | BindingFlags.Static);
            }
        }


        /// <summary>
        /// Reads web site project from VS solution file.
        /// </summary>
        /// <param name="slnManager">VS solution file manager.</param>
        /// <param name="solutionProject">Project from the solution.</param>
        public WebSiteProject(SlnManager slnManager, object solutionProject)
            : base(slnManager, solutionProject)
        {
            // The dictionary is created first so it is empty, not null, when the project has no
            // configurations.
            AspNetConfigurations = new Dictionary<string, AspNetCompilerParameters>();
            // If the property does not return a Hashtable, the as-cast yields null and the copy
            // loop is skipped.
            Hashtable aspNetConfigurations = projectAspNetConfigurations.GetValue(solutionProject, null) as Hashtable;

            if (aspNetConfigurations != null)
            {
                foreach (var configKey in aspNetConfigurations.Keys)
                {
                    // Keys are cast to string, so a non-string key throws. A field value that is
                    // not a string becomes null through its as-cast.
                    AspNetConfigurations.Add((string)configKey, new AspNetCompilerParameters
                    {
                        aspNetVirtualPath = aspNetVirtualPath.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetUpdateable = aspNetUpdateable.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetTargetPath = aspNetTargetPath.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetPhysicalPath = aspNetPhysicalPath.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetKeyFile = aspNetKeyFile.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetKeyContainer = aspNetKeyContainer.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetForce = aspNetForce.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetFixedNames = aspNetFixedNames.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetDelaySign = aspNetDelaySign.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetDebug = aspNetDebug.GetValue(aspNetConfigurations[configKey]) as string,
                        aspNetAPTCA = aspNetAPTCA.GetValue(aspNetConfigurations[configKey]) as string
                    });
                }
            }

            // Each entry is converted with Convert.ToString(object), so a null entry becomes an
            // empty string.
            ArrayList projectDeps = projectDependencies.GetValue(solutionProject, null) as ArrayList;
            Dependencies = new List<string>();
            if (projectDeps != null)
            {
                Dependencies = projectDeps.Cast<object>().Select(Convert.ToString).ToList();
            }

            // Unlike the other two handles, this one is null-checked, so a missing property leaves
            // the moniker null instead of throwing.
            if (projectTargetFrameworkMoniker != null)
            {
                TargetFrameworkMoniker = projectTargetFrameworkMoniker.GetValue(solutionProject, null) as string;
            }
        }


        /// <summary>
        /// Creates new web site project and adds it to a solution.
        /// </summary>
        /// <param name="slnManager">VS solution file manager.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <param name="relativePath">Project relative path.</param>
        /// <param name="projectGuid">Globally unique ID.</param>
        public WebSiteProject(SlnManager slnManager, string projectName, string relativePath, Guid projectGuid)
            : base(slnManager, projectName, relativePath, projectGuid)
        {
            // A new project starts with no configurations or dependencies, so
            // GetProjectSectionString returns an empty string until some are added.
            AspNetConfigurations = new Dictionary<string, AspNetCompilerParameters>();
            Dependencies = new List<string>();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Prepares project section string.
        /// </summary>
        public override string GetProjectSectionString()
        {
            StringBuilder sb = new StringBuilder();

            // The moniker is written only inside this section, so it is dropped when there are no
            // configurations, even if it is set.
            if (AspNetConfigurations.Any())
            {
                // Start project section
                sb.AppendLine("\tProjectSection(WebsiteProperties) = preProject");

                if (TargetFrameworkMoniker != null)
                {
                    // Only the moniker is escaped; the configuration values below are written as
                    // stored, inside double quotes.
                    sb.AppendLine(string.Format("\t\tTargetFrameworkMoniker = \"{0}\"", EscapeAttributeValue(TargetFrameworkMoniker)));
                }

                foreach(var aspNetConfiguration in AspNetConfigurations)
                {
                    // Null or empty settings produce no line. A configuration whose values are all
                    // empty still opens the section but adds nothing to it. Example: key "Debug"
                    // with VirtualPath "/site" yields the line Debug.AspNetCompiler.VirtualPath =
                    // "/site", preceded by two tabs.
                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetVirtualPath))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.VirtualPath = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetVirtualPath));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetPhysicalPath))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.PhysicalPath = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetPhysicalPath));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetTargetPath))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.TargetPath = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetTargetPath));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetForce))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.ForceOverwrite = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetForce));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetUpdateable))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.Updateable = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetUpdateable));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetDebug))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.Debug = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetDebug));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetKeyFile))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.KeyFile = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetKeyFile));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetKeyContainer))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.KeyContainer = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetKeyContainer));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetDelaySign))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.DelaySign = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetDelaySign));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetAPTCA))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.AllowPartiallyTrustedCallers = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetAPTCA));
                    }

                    if (!string.IsNullOrEmpty(aspNetConfiguration.Value.aspNetFixedNames))
                    {
                        sb.AppendLine(string.Format("\t\t{0}.AspNetCompiler.FixedNames = \"{1}\"", aspNetConfiguration.Key, aspNetConfiguration.Value.aspNetFixedNames));
                    }
                }

                // End project section
                sb.AppendLine("\tEndProjectSection");
            }

            // This section does not depend on the configurations and can be written on its own.
            if (Dependencies.Any())
            {
                // Start project dependencies section
                sb.AppendLine("\tProjectSection(ProjectDependencies) = postProject");

                foreach (string dependency in Dependencies)
                {
                    // The same value goes on both sides, so dependency "X" gives the line "X = X".
                    sb.AppendLine(string.Format("\t\t{0} = {0}", dependency));
                }

                // End project dependencies section
                sb.AppendLine("\tEndProjectSection");
            }

            // The result is an empty string when both collections are empty.
            return sb.ToString();
        }
        

        /// <summary>
        /// Updates current project configuration to reference project.
        /// </summary>
        /// <param name="referenceProject">Reference project.</param>
        public override void UpdateProject(SolutionProject referenceProject)
        {
            // A reference project of any other type is ignored, and this project is left
            // unchanged.
            if (referenceProject is WebSiteProject)
            {
                WebSiteProject referenceWspProject = (WebSiteProject)referenceProject;

                // Update dependencies
                if (referenceWspProject.Dependencies != null)
                {
                    // Except builds its lookup set from the current list before yielding, and
                    // yields each distinct value once. As a result, entries already present are
                    // skipped, duplicates in the reference are added once at most, and the
                    // reference's order is kept.
                    foreach (string solutionDependency in referenceWspProject.Dependencies.Except(Dependencies))
                    {
                        Dependencies.Add(solutionDependency);
                    }
                }

                // The moniker is overwritten unconditionally, including with null when the
                // reference has none.
                TargetFrameworkMoniker = referenceWspProject.TargetFrameworkMoniker;
            }
        }


        /// <summary>
        /// Escapes attribute value.
        /// See MSBuild EscapingUtilities.Escape().
        /// </summary>        
        /// <param name="value">Attribute value to escape.</param>
        private string EscapeAttributeValue(string value)
        {
            string escapedString = value;

            // Null input is returned unchanged as null.
            if (value != null)
            {
                // use %xx to escape the '"', '%', ';', '=', CR, LF as those are interpreted specially by MSBuild
                if (escapingUtilitiesEscape != null)
                {
                    // The as-cast turns any non-string result into null, and a null result skips
                    // the replacement below.
                    escapedString = escapingUtilitiesEscape.Invoke(null, new object[] { value }) as string;
                }

                if (!string.IsNullOrEmpty(escapedString))
                {
                    // The replacement runs after Escape, so any '=' still present is encoded here.
                    // When the MSBuild method is missing, this is the only escaping done; for
                    // example, "a=b" becomes "a%3Db".
                    escapedString = escapedString.Replace("=", "%3D");
                }
            }

            return escapedString;
        }


        /// <summary>
        /// Gets type of type name from MSBuild 4 or 12.
        /// </summary>
        /// <param name="typeName">Type name.</param>
        private static Type GetTypeFromMSBuild(string typeName)
        {
            // Try to load the type from the known MSBuild versions.
            string[] versions = { "4.0.0.0", "12.0.0.0" };

            foreach (string version in versions)
            {
                // With throwOnError set to false, Type.GetType returns null instead of throwing
                // when the assembly or the type is absent.
                Type projectType = Type.GetType(string.Format("{0}, Microsoft.Build, Version={1}, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeName, version), false);
                if (projectType != null)
                {
                    return projectType;
                }
            }

            // Null means neither version loaded, and the static constructor then leaves the
            // related handles null.
            return null;
        }
        #endregion
    }
}
