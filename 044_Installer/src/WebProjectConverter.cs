using System;
using System.IO;
using System.Linq;

using CMS.Helpers;

using WinAppFoundation;

namespace Installer
{
    /// <summary>
    /// Converter allow to switch normal web application to WebProject and vice versa
    /// </summary>
    public class WebProjectConverter
    {
        #region "Constants"

        private const string APP_PROJ = "CMSApp.csproj";
        private const string APP_CODE_DIR = "App_Code";
        private const string OLD_APP_CODE_DIR = "Old_" + APP_CODE_DIR;

        #endregion

        #region "Variables"

        private IMessageLog mMessageLog;

        #endregion

        #region "Properties"

        /// <summary>
        /// Log messages
        /// </summary>
        private IMessageLog MessageLog
        {
            get
            {
                return this.mMessageLog;
            }
            set
            {
                this.mMessageLog = value;
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageLog">Logged messages</param>
        public WebProjectConverter(IMessageLog messageLog)
        {
            if (messageLog == null)
            {
                throw new ArgumentNullException("messageLog");
            }

            MessageLog = messageLog;
        }


        /// <summary>
        /// Converts web application to the web project
        /// </summary>
        /// <param name="basePath">Path to web application</param>
        /// <param name="webProjectPath">Path to web project</param>
        public void ConvertToWebSite(string basePath, string webProjectPath)
        {
            if (Directory.Exists(webProjectPath))
            {
                MessageLog.LogEvent(ResHelper.GetString("Installer.ConvertingToWebproject"), EventTypeEnum.Information);

                //=== Change codebehind to codefile
                ProjectHelper.ChangeCodeBehindToCodeFileForFolder(basePath);

                //=== Edit Global.asax
                MoveFileToAppCode(webProjectPath, Path.Combine(webProjectPath, "Global.asax"));
                MoveFileToAppCode(webProjectPath, Path.Combine(webProjectPath, "Global.asax.cs"));

                //=== Remove designer files
                FileSystemHelper.DeleteFiles(Directory.GetFiles(basePath, "*.designer.cs", SearchOption.AllDirectories).ToList(), (sender, e) =>
                {
                    throw e.GetException();
                });

                //=== Move old app_code to App_Code
                MoveFileDir(Path.Combine(webProjectPath, OLD_APP_CODE_DIR), Path.Combine(webProjectPath, APP_CODE_DIR));
                MoveFileDir(Path.Combine(webProjectPath, "Old_App_WebReferences"), Path.Combine(webProjectPath, "App_WebReferences"));

                //==== Delete Compiled dll
                DeleteFile(Path.Combine(webProjectPath, "bin\\CMSApp.dll"));

                //==== Delete Src files
                DeleteFile(Path.Combine(basePath, "WebApp.sln"));
                DeleteFile(Path.Combine(webProjectPath, APP_PROJ));
                DeleteFile(Path.Combine(webProjectPath, "Properties\\AssemblyInfo.cs"));
                try
                {
                    Directory.Delete(Path.Combine(webProjectPath, "Properties"));
                }
                catch
                {
                }

                MessageLog.LogEvent(ResHelper.GetString("Installer.ConversionFinished"), EventTypeEnum.Success);
            }
        }


        /// <summary>
        /// Converts web project to the web application
        /// </summary>
        /// <param name="basePath">Path to web project</param>
        public void ConvertToWebApplication(string basePath)
        {
            DeleteFile(Path.Combine(basePath, "WebSite.sln"));
        }


        /// <summary>
        /// Points the pages of the web application at their code-behind and designer files (CodeFile becomes CodeBehind).
        /// </summary>
        /// <param name="webProjectPath">Path to web application</param>
        public void ConvertDesignerFiles(string webProjectPath)
        {
            ProjectHelper.ChangeCodeFileToCodeBehindForFolder(webProjectPath);
        }

        #endregion

        #region "Helper methods"

        /// <summary>
        /// Move file to App_Code and change pointer in the file to the new directory
        /// </summary>
        /// <param name="basePath">Base path of the web application</param>
        /// <param name="pathToFile">Path to file</param>
        /// <param name="attribute">Attribute which has path for updating. If empty, no update provided</param>
        private void MoveFileToAppCode(string basePath, string pathToFile, string attribute = "CodeBehind")
        {
            if (!string.IsNullOrEmpty(attribute))
            {
                attribute += "=";

                if (File.Exists(pathToFile))
                {
                    basePath = basePath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    if (pathToFile.EndsWith(".cs", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!pathToFile.StartsWith(Path.Combine(basePath, APP_CODE_DIR), StringComparison.InvariantCultureIgnoreCase))
                        {
                            string newFile = null;
                            string oldAppCodeFolderPath = basePath + "Old_App_Code\\";

                            if (pathToFile.StartsWith(oldAppCodeFolderPath, StringComparison.InvariantCultureIgnoreCase))
                            {
                                newFile = Path.Combine(basePath, APP_CODE_DIR, pathToFile.Substring(oldAppCodeFolderPath.Length));
                            }
                            else
                            {
                                newFile = Path.Combine(basePath, APP_CODE_DIR, pathToFile.Substring(basePath.Length));
                            }
                            MoveFileDir(pathToFile, newFile);
                        }
                    }
                    else
                    {
                        string content = File.ReadAllText(pathToFile);

                        int posStart = content.IndexOf(attribute, StringComparison.InvariantCultureIgnoreCase);
                        if (posStart >= 0)
                        {
                            posStart += attribute.Length + 1;
                            int posEnd = content.IndexOf("\"", posStart, StringComparison.InvariantCultureIgnoreCase);
                            if (posEnd >= 0)
                            {
                                // File path
                                string origFile = content.Substring(posStart, posEnd - posStart);

                                // Update path
                                origFile = origFile.Replace("~", string.Empty).Replace('/', '\\').TrimStart(new char[] { '\\' });

                                string newFile = null;
                                if (origFile.StartsWith("Old_App_Code\\", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    newFile = Path.Combine(APP_CODE_DIR, origFile.Substring("Old_App_Code\\".Length));
                                }
                                else
                                {
                                    newFile = Path.Combine(APP_CODE_DIR, origFile);
                                }
                                newFile = "~/" + newFile.Replace('\\', '/');

                                // Replace content
                                content = content.Remove(posStart, posEnd - posStart).Insert(posStart, newFile);

                                File.WriteAllText(pathToFile, content);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Move file or directory
        /// </summary>
        /// <param name="pathFrom">Path from</param>
        /// <param name="pathTo">Path to</param>
        private void MoveFileDir(string pathFrom, string pathTo)
        {
            if (!string.IsNullOrEmpty(pathFrom) && !string.IsNullOrEmpty(pathTo))
            {
                // File
                if (File.Exists(pathFrom))
                {
                    // Ensure dir exists
                    Directory.CreateDirectory(Path.GetDirectoryName(pathTo));

                    // Overwrite file
                    if (File.Exists(pathTo))
                    {
                        File.Delete(pathTo);
                    }

                    File.Move(pathFrom, pathTo);
                }
                // Directory
                else if (Directory.Exists(pathFrom))
                {
                    // Exists
                    if (Directory.Exists(pathTo))
                    {
                        foreach (string file in Directory.GetFiles(pathFrom, "*", SearchOption.AllDirectories))
                        {
                            string to = file.Replace(pathFrom, pathTo);
                            MoveFileDir(file, to);
                        }

                        // App code already exists -> delete dir
                        Directory.Delete(pathFrom, true);
                    }
                    // Move dir
                    else
                    {
                        Directory.Move(pathFrom, pathTo);
                    }
                }
            }
        }


        /// <summary>
        /// Deletes the file
        /// </summary>
        /// <param name="file">Path to file</param>
        private void DeleteFile(string file)
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        #endregion
    }
}
