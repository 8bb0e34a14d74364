/*
 * A user control that lists the processes found for each path in PathsToCheck, with per-row check
 * marks that carry over when the list is reloaded. LoadProcesses rebuilds the bound list and
 * raises OnProcessReload. KillSelected and KillThemAll kill entries through a ProcessHelper
 * created on first use, then reload the list. Each kill the helper reports as successful raises
 * OnProcessKilled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using WinAppFoundation;

namespace Hotfix
{
    /// <summary>
    /// Interaction logic for ProcessList.xaml
    /// </summary>
    public partial class ProcessList : UserControl
    {
        private List<string> mPathsToCheck;

        private ProcessHelper mProcessHelper;

        public event EventHandler OnProcessReload;

        public event Action<ProcessEntry> OnProcessKilled;

        /// <summary>
        /// Number of entries bound by the last LoadProcesses; stays 0 until that method first runs.
        /// </summary>
        public int ProcessesCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Created on first read, so callers can add paths straight away without assigning a list.
        /// </summary>
        public List<string> PathsToCheck
        {
            get
            {
                return mPathsToCheck ?? (mPathsToCheck = new List<string>());
            }
        }


        /// <summary>
        /// Passed unchanged to ProcessHelper.GetProcesses for every path.
        /// </summary>
        public Dictionary<string, string> Services
        {
            get;
            set;
        }


        /// <summary>
        /// Built on first use with a BaseMessageLog constructed from null, then reused for every
        /// listing and kill.
        /// </summary>
        private ProcessHelper ProcessHelper { get { return mProcessHelper ?? (mProcessHelper = new ProcessHelper(new BaseMessageLog(null))); } }


        public ProcessList()
        {
            InitializeComponent();
        }

        public void LoadProcesses()
        {
            var sel = new List<SelectableProcessEntry>();
            // The checked ids must be read before ItemsSource is replaced below; a process listed
            // again with the same Id stays checked, e.g. ids 10 and 12 checked and a new listing
            // of 10 and 15 leaves only 10 checked.
            var selected = LoadSelected();

            // Entries from all paths are appended in path order, and nothing here merges them by
            // Id.
            foreach (var path in PathsToCheck)
            {
                sel.AddRange(ProcessHelper.GetProcesses(path, Services).Select(p =>
                    new SelectableProcessEntry()
                    {
                        Id = p.Id,
                        IsService = p.IsService,
                        ProcessName = p.ProcessName,
                        ServiceName = p.ServiceName,
                        Selected = selected.Contains(p.Id),
                        FileName = p.FileName,
                        Arguments = p.Arguments
                    }));
            }

            // Update processes count
            ProcessesCount = sel.Count;

            lstProcess.ItemsSource = sel;

            // Call reload event
            if (OnProcessReload != null)
            {
                // Raised after ItemsSource and ProcessesCount are updated, so handlers see the new
                // list; the event args are null.
                OnProcessReload(this, null);
            }
        }

        public void KillThemAll()
        {
            if (lstProcess.ItemsSource != null)
            {
                foreach (ProcessEntry p in lstProcess.ItemsSource)
                {
                    KillProcess(p);
                }
            }
            // Reloading shows what is still running and keeps the check marks of surviving
            // entries.
            LoadProcesses();
        }

        private List<int> LoadSelected()
        {
            return lstProcess.ItemsSource != null ? lstProcess.ItemsSource.Cast<SelectableProcessEntry>().Where(p => p.Selected).Select(p => p.Id).ToList() : new List<int>();
        }

        public void KillSelected()
        {
            if (lstProcess.ItemsSource != null)
            {
                foreach (SelectableProcessEntry p in lstProcess.ItemsSource)
                {
                    if (p.Selected)
                    {
                        KillProcess(p);
                    }
                }
            }
            LoadProcesses();
        }

        private void lstProcess_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting SelectedIndex to -1 below raises this handler again with no selected item,
            // which this check ignores.
            if (lstProcess.SelectedItem != null)
            {
                ((SelectableProcessEntry)lstProcess.SelectedItem).Selected = !((SelectableProcessEntry)lstProcess.SelectedItem).Selected;
            }
            // Clearing the selection means clicking the same row again raises SelectionChanged
            // again and toggles its flag back.
            lstProcess.SelectedIndex = -1;
        }

        /// <summary>
        /// Kills the given process
        /// </summary>
        public void KillProcess(ProcessEntry processEntry)
        {
            // OnProcessKilled fires only when ProcessHelper.KillProcess returns true.
            if (ProcessHelper.KillProcess(processEntry, false) && (OnProcessKilled != null))
            {
                this.OnProcessKilled(processEntry);
            }
        }
    }
}
