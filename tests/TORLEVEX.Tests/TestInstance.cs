using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using NUnit.Framework;

using CMS.Helpers;
using CMS.WinServiceEngine;

namespace TORLEVEX.Tests
{
    /// <summary>
    /// A web instance folder made for a test (web.config, version, services file with two services), with the
    /// service control stand-in (stubs/ServiceControl) on the PATH keeping its state in a folder of its own.
    /// </summary>
    internal sealed class TestInstance : IDisposable
    {
        public static readonly Guid AppGuid = new Guid("0b7e5e0e-6d2a-4c4b-9f57-0d9c1a3f5e21");

        private System.Windows.Forms.Timer mAnswerTimer;

        public string Root { get; } = Path.Combine(Path.GetTempPath(), "Torlevex " + Path.GetRandomFileName());

        public string Web => Path.Combine(Root, "Web Site");

        public string StateDir => Path.Combine(Root, "services");

        /// <summary>Texts of the message boxes answered so far.</summary>
        public List<string> Messages { get; } = new List<string>();

        public TestInstance(bool withGuid = true, bool withServices = true)
        {
            Write("web.config", "<?xml version=\"1.0\"?>\n<configuration>\n  <appSettings>\n    <add key=\"CMSApplicationName\" value=\"Demo site\" />\n"
                + (withGuid ? "    <add key=\"CMSApplicationGuid\" value=\"" + AppGuid + "\" />\n" : "") + "  </appSettings>\n</configuration>\n");
            Write(Path.Combine("App_Code", "Global.asax.cs"), "public const string APP_VERSION = \"12.0\";");
            if (withServices)
            {
                Write(Path.Combine("App_Data", "CMSModules", "WinServices", "services.xml"), "<Services>\n"
                    + "  <Service><assemblyname>HealthMonitor.exe</assemblyname><name>HealthMonitor{0}</name><displayname>Health monitoring ({0})</displayname></Service>\n"
                    + "  <Service><assemblyname>Scheduler.exe</assemblyname><name>Scheduler{0}</name><displayname>Scheduler ({0})</displayname></Service>\n</Services>\n");
            }

            string stubs = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "..", "stubs", "ServiceControl"));
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(stubs))
            {
                Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            }
            Environment.SetEnvironmentVariable("SC_STATE_DIR", StateDir);
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");

            // A new program run: nothing cached from an earlier instance
            SettingsHelper.AppSettings.Clear();
            SystemHelper.Clear();
            WinServiceHelper.ClearServicesDefinition();
        }

        public static string ServiceName(string name) => name + AppGuid.ToString("N");

        public void Write(string relativePath, string content)
        {
            string file = Path.Combine(Web, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, content);
        }

        /// <summary>
        /// Answers every message box that opens with the button of the given text, noting the box's text.
        /// </summary>
        public void AnswerMessageBoxes(string button)
        {
            mAnswerTimer = new System.Windows.Forms.Timer { Interval = 100 };
            mAnswerTimer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToList())
                {
                    var buttons = AllControls(box).OfType<Button>().ToList();
                    var answer = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == button) ?? buttons.FirstOrDefault();
                    if (answer != null)
                    {
                        // The box draws its text itself: it is read from the box's own fields
                        var texts = box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box));
                        Messages.Add(string.Join(" | ", texts.Concat(new[] { box.Text }).Where(t => !string.IsNullOrEmpty(t))));
                        answer.PerformClick();
                    }
                }
            };
            mAnswerTimer.Start();
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in AllControls(child))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// Runs the window's message loop until the condition holds (20 s at most).
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && (watch.Elapsed < TimeSpan.FromSeconds(20)))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        public void Dispose()
        {
            mAnswerTimer?.Dispose();
            Directory.Delete(Root, true);
        }
    }
}
