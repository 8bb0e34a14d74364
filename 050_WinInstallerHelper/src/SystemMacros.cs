using System;
using System.Diagnostics;
using System.IO;

namespace WinInstallerHelper
{
    public class SystemMacros
    {
        /// <summary>
        /// Each row is a macro name and its value. Row 0 doubles as the "not yet initialised" flag
        /// checked in ResolveMacros.
        /// </summary>
        private static string[,] macros = {
            { "shortversion", "" },
            { "longversion", "" },
            { "programfiles", ProgramFilesx86() },
            { "machine", System.Environment.MachineName },
            { "username", System.Environment.UserName },
            { "date" , DateTime.Now.ToString("yyyy-MM-dd") },
            { "time" , DateTime.Now.ToString("HH-mm-ss") }
        };

        private static String ProgramFilesx86()
        {
            // A 64-bit process, or a 32-bit process under WOW64 (PROCESSOR_ARCHITEW6432 is set),
            // gets the x86 Program Files folder. Otherwise the plain ProgramFiles folder is
            // already the x86 one.
            if ((8 == IntPtr.Size) || (!String.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return System.Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
        }

        /// <summary>
        /// Fills both version macros from CMS.DataEngine.dll next to this assembly. Failing that,
        /// it uses an installer found in the same folder. If neither file exists, the values stay
        /// empty and initialisation is retried on the next ResolveMacros call. Any exception is
        /// swallowed.
        /// </summary>
        private static void InitMacros()
        {
            try
            {
                FileInfo fi = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string CT_DataEngineDLLPath = fi.DirectoryName + @"\CMS.DataEngine.dll";
                if (!File.Exists(CT_DataEngineDLLPath))
                {
                    /* try get sources */
                    CT_DataEngineDLLPath = SystemMacros.GetInstaller(fi.DirectoryName);
                }

                if (File.Exists(CT_DataEngineDLLPath))
                {
                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(CT_DataEngineDLLPath);
                    if (fvi != null)
                    {
                        macros[0, 1] = String.Format("{0}.{1}", fvi.FileBuildPart, fvi.FilePrivatePart);
                        macros[1, 1] = (fvi.FileVersion == null) ? "" : fvi.FileVersion.Trim();
                    }
                    else
                    {
                        macros[0, 1] = "unknown";
                        macros[1, 1] = "unknown";
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces {%name%} tokens case-insensitively, at most 10 occurrences per macro, then
        /// expands %VAR% environment variables. Null or empty input is returned unchanged.
        /// </summary>
        public static String ResolveMacros(String text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return text;
            }

            /* if first replacement value is not available, init all */
            if (macros[0, 1] == "")
            {
                InitMacros();
            }

            /* ignore case */
            String InputText = text.ToLower();

            /* for each macro */
            for (int i = (macros.GetLength(0) - 1); i >= 0; i--)
            {
                /* put macro into curly brackets */
                string CurrentMacro = "{%" + macros[i, 0] + "%}";
                /* max 10 occureneces of macro in text */
                int j = 10;

                /* Do while it is possible to find macro in text */
                do
                {
                    // The position is found in the lower-cased copy and applied to the original
                    // text, so both strings must receive the same edit to stay aligned.
                    int MacroPosition = InputText.IndexOf(CurrentMacro);
                    /* occurence of CurrentMacro found ? */
                    if (MacroPosition < 0)
                    {
                        break;
                    }
                    else
                    {
                        /* Insert value of CurrentMacro */
                        text = text.Remove(MacroPosition, CurrentMacro.Length);
                        text = text.Insert(MacroPosition, macros[i, 1]);

                        /* Save ignore case text */
                        InputText = InputText.Remove(MacroPosition, CurrentMacro.Length);
                        InputText = InputText.Insert(MacroPosition, macros[i, 1]);
                    }
                } while (--j > 0);
            }
            // Environment variables are expanded after the macros, so a macro value containing
            // %VAR% is expanded too.
            return System.Environment.ExpandEnvironmentVariables(text);
        }

        /// <summary>        
        /// Return File name of KenticoCMS Installer
        /// </summary>
        /// <param name="path">sources folder which will be searched</param>
        /// <returns>Installer file name or null</returns>
        public static string GetInstaller(string path)
        {
            // Returns the first KenticoCMS_*.exe whose file name does not contain "docum", or null if
            // path is null, missing or has no such file.
            if (path != null)
            {
                path = path.TrimEnd('\\');
                if (System.IO.Directory.Exists(path))
                {
                    string[] Files = System.IO.Directory.GetFiles(path, "KenticoCMS_*.exe");
                    if ((Files != null) && (Files.Length > 0))
                    {
                        foreach (string file in Files)
                        {
                            /* Exclude documentation installer */
                            if (Path.GetFileName(file).IndexOf("docum", StringComparison.InvariantCultureIgnoreCase) == -1)
                            {
                                return file;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
