using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using InstallationHelper;

using NUnit.Framework;

namespace EVVETIA.Tests
{
    /// <summary>
    /// Temp folders, made-up instances, the upgrade service stand-in and a closer of message boxes for the EVVETIA tests.
    /// </summary>
    [Apartment(ApartmentState.STA)]
    public abstract class EvvetiaTestBase
    {
        /// <summary>
        /// Address of the upgrade service stand-in (the tests' App.config points the client at it).
        /// </summary>
        protected const string ServicePrefix = "http://127.0.0.1:8734/";

        protected string TempFolder;

        /// <summary>
        /// Texts of the message boxes closed by <see cref="AnswerMessageBoxes"/>.
        /// </summary>
        protected readonly List<string> Messages = new List<string>();

        private System.Windows.Forms.Timer mCloser;


        [SetUp]
        public void CreateTempFolder()
        {
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            TempFolder = Path.Combine(Path.GetTempPath(), "evvetia-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(TempFolder);
            Messages.Clear();
        }


        [TearDown]
        public void DeleteTempFolder()
        {
            mCloser?.Dispose();
            mCloser = null;
            Directory.Delete(TempFolder, true);
        }


        /// <summary>
        /// Creates a folder that holds a CMS web application of the given version (its libraries and APP_VERSION).
        /// </summary>
        protected string CreateInstance(string name, string version)
        {
            string path = Path.Combine(TempFolder, name);
            Directory.CreateDirectory(Path.Combine(path, "bin"));
            foreach (string dll in new[] { "CMS.DataEngine.dll", "CMS.LicenseProvider.dll", "CMS.FormEngine.dll" })
            {
                File.WriteAllText(Path.Combine(path, "bin", dll), "");
            }
            File.WriteAllText(Path.Combine(path, "web.config"), "<configuration />");
            Directory.CreateDirectory(Path.Combine(path, "App_Code"));
            File.WriteAllText(Path.Combine(path, "App_Code", "Global.asax.cs"), "public const string APP_VERSION = \"" + version + "\";");
            return path;
        }


        /// <summary>
        /// Writes a list file with the given instances and opens the main window on it.
        /// </summary>
        protected Main OpenMain(params WebProjectItem[] items)
        {
            string listFile = Path.Combine(TempFolder, "WebProjectList.xml");
            var list = new WebProjectList();
            foreach (WebProjectItem item in items)
            {
                list.AddItem(item);
            }
            list.SaveList(listFile);
            return new Main(listFile);
        }


        protected static WebProjectItem Item(string name, string path, string version = "12.0", int hotfix = 3, bool showList = true)
        {
            return new WebProjectItem("http://localhost/" + name, name, version, DateTime.Now, hotfix, path, Guid.NewGuid(), showList, null, null);
        }


        /// <summary>
        /// Closes each message box that opens from now on with the given answer, keeping its text.
        /// </summary>
        protected void AnswerMessageBoxes(DialogResult answer)
        {
            mCloser = new System.Windows.Forms.Timer { Interval = 100 };
            mCloser.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Messages.Add((string)text?.GetValue(form) ?? form.Text);
                    form.DialogResult = answer;
                }
            };
            mCloser.Start();
        }


        /// <summary>
        /// Processes window messages until the condition holds (at most 20 s).
        /// </summary>
        protected static void PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && (DateTime.Now < end))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.That(condition(), Is.True, "Timed out");
        }


        /// <summary>
        /// Waits until a background job started just now has run: until it is seen running (at most 1 s), then until it ends.
        /// </summary>
        protected static void WaitForJob(Func<bool> running)
        {
            DateTime end = DateTime.Now.AddSeconds(1);
            while (!running() && (DateTime.Now < end))
            {
                Thread.Sleep(10);
            }
            PumpUntil(() => !running());
        }


        /// <summary>
        /// Reads a non-public field or property of the form.
        /// </summary>
        protected static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
                PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (property != null)
                {
                    return (T)property.GetValue(target);
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }


        /// <summary>
        /// Calls a non-public event handler of the form, as a click on the control does.
        /// </summary>
        protected static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });
        }
    }
}
