using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using Microsoft.CSharp;

namespace Hotfix.Tests
{
    /// <summary>
    /// A run of the tool in a temporary folder: the program folder "app" with an upgrade package in app/Files
    /// (8.2 to 9.0, .NET 4.6) and a web application instance of version 8.2 in "site". Deleted on dispose.
    /// </summary>
    internal sealed class HotfixRun : IDisposable
    {
        public string Root { get; } = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public string ExePath => Path.Combine(Root, "app", "Hotfix.exe");

        public string Package => Path.Combine(Root, "app", "Files");

        public string Site => Path.Combine(Root, "site");

        public string Web => Path.Combine(Site, "CMS");


        public HotfixRun()
        {
            // Instance: libraries of version 8.2, a page as shipped, a page the user changed, an obsolete page, project and solution
            foreach (string name in new[] { "CMS.DataEngine", "CMS.LicenseProvider", "CMS.FormEngine" })
            {
                WriteDll(Path.Combine(Web, "bin", name + ".dll"), "8.2.0.0");
            }
            Write(Path.Combine(Web, "web.config"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n    <add key=\"CMSDefaultUICulture\" value=\"en-US\" />\n  </appSettings>\n  <system.web>\n    <compilation debug=\"false\" targetFramework=\"4.6.1\" />\n  </system.web>\n</configuration>\n");
            Write(Path.Combine(Web, "Default.aspx"), "original page");
            Write(Path.Combine(Web, "Custom.aspx"), "changed by the user");
            Write(Path.Combine(Web, "Obsolete.aspx"), "obsolete");
            Write(Path.Combine(Web, "CMSApp.csproj"), Project("Default.aspx"));
            Directory.CreateDirectory(Path.Combine(Web, "Old_App_Code"));
            Directory.CreateDirectory(Path.Combine(Site, "Lib"));
            Write(Path.Combine(Site, "WebApp.sln"), "Microsoft Visual Studio Solution File, Format Version 12.00\r\nProject(\"{2150E333-8FDC-42A3-9474-1A3956D46DE8}\") = \"Lib\", \"Lib\", \"{11111111-1111-1111-1111-111111111111}\"\r\nEndProject\r\nGlobal\r\nEndGlobal\r\n");

            // Package: files with their checksums as shipped in 8.2, libraries of 9.0, SQL, upgrade list, web.config transform, offline page
            Write(Path.Combine(Package, "CMS", "CMS", "Default.aspx"), "new page");
            Write(Path.Combine(Package, "CMS", "CMS", "Custom.aspx"), "new custom page");
            Write(Path.Combine(Package, "CMS", "CMS", "Added.aspx"), "added page");
            Write(Path.Combine(Package, "CMS", "CMS", "Global.asax.cs"), "new global");
            Write(Path.Combine(Package, "CMS", "CMS", "Old_App_Code", "Helper.cs"), "new helper");
            Write(Path.Combine(Package, "CMS", "CMS", "Net46_CMSApp.csproj"), Project("Added.aspx"));
            Write(Path.Combine(Package, "CMS", "CMS", "App_Data", "Install", "hotfix.txt"), "0");
            Write(Path.Combine(Package, "CMS", "checksum.txt"), Md5("original page") + "  CMS\\Default.aspx\n" + Md5("as shipped") + "  CMS\\Custom.aspx\n" + Md5("obsolete") + "  CMS\\Obsolete.aspx\n"
                + Md5("original global") + "  CMS\\Global.asax.cs\n" + Md5("original helper") + "  CMS\\Old_App_Code\\Helper.cs\n");
            WriteDll(Path.Combine(Package, "DLLs", "Net46", "CMS.DataEngine.dll"), "9.0.0.0");
            Write(Path.Combine(Package, "SQL", "upgrade_9_0.sql"), "SELECT 1\nGO\n");
            Write(Path.Combine(Package, "SQL", "Hotfix.xml"), "<SQLSettings><Scripts /></SQLSettings>");
            Write(Path.Combine(Package, "upgrade.xml"), "<UpgradeItemsList><SourceItemsToRemove><Item>CMS\\Obsolete.aspx</Item></SourceItemsToRemove></UpgradeItemsList>");
            Write(Path.Combine(Package, "Config", "Net46.transform"), "<ConfigUpgrade><Insert><Item path=\"ns:appSettings\"><![CDATA[<add key=\"CMSUpgraded\" value=\"9.0\" />]]></Item></Insert><Update><Item path=\"ns:system.web/ns:compilation\" name=\"debug\" value=\"true\" /></Update></ConfigUpgrade>");
            Write(Path.Combine(Package, "App_Offline.htm"), "upgrading");
        }


        public static string Write(string path, string content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }


        /// <summary>
        /// Compiles an empty library of the given file version.
        /// </summary>
        public static void WriteDll(string path, string fileVersion)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = path }, "[assembly: System.Reflection.AssemblyFileVersion(\"" + fileVersion + "\")]");
            if (result.Errors.HasErrors)
            {
                throw new InvalidOperationException(result.Errors[0].ToString());
            }
        }


        private static string Project(string page)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n  <ItemGroup>\n    <Content Include=\"" + page + "\" />\n  </ItemGroup>\n</Project>\n";
        }


        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }


        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
