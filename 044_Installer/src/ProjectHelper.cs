using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Installer
{
    /// <summary>
    /// Edits the markup files of a web project.
    /// </summary>
    public static class ProjectHelper
    {
        /// <summary>
        /// Markup files that name their code file in the page directive.
        /// </summary>
        private static readonly string[] MARKUP_EXTENSIONS = { ".aspx", ".ascx", ".master", ".asax", ".ashx", ".asmx" };


        /// <summary>
        /// Switches the markup files of the folder from CodeBehind (web application) to CodeFile (web site).
        /// </summary>
        /// <param name="folder">Folder</param>
        public static void ChangeCodeBehindToCodeFileForFolder(string folder)
        {
            ReplaceDirectiveAttribute(folder, "CodeBehind", "CodeFile");
        }


        /// <summary>
        /// Switches the markup files of the folder from CodeFile (web site) to CodeBehind (web application).
        /// </summary>
        /// <param name="folder">Folder</param>
        public static void ChangeCodeFileToCodeBehindForFolder(string folder)
        {
            ReplaceDirectiveAttribute(folder, "CodeFile", "CodeBehind");
        }


        /// <summary>
        /// Renames the attribute in the directives (&lt;%@ ... %&gt;) of every markup file of the folder.
        /// </summary>
        private static void ReplaceDirectiveAttribute(string folder, string from, string to)
        {
            var attribute = new Regex(@"(<%@[^%]*?\s)" + from + @"(\s*=)", RegexOptions.IgnoreCase);
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Where(f => MARKUP_EXTENSIONS.Contains(Path.GetExtension(f).ToLowerInvariant())))
            {
                string content = File.ReadAllText(file);
                string changed = attribute.Replace(content, "$1" + to + "$2");
                if (changed != content)
                {
                    File.WriteAllText(file, changed);
                }
            }
        }
    }
}
