using System.Collections.Generic;
using System.IO;
using System.Linq;

using InstallationHelper;

using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// Lists the registered instances whose folders still exist; the list is read again on Reload.
    /// </summary>
    public class InstanceSelectorViewModel : BaseViewModel
    {
        /// <summary>
        /// Registered instances.
        /// </summary>
        public List<WebProjectItem> Instances { get; private set; }


        public InstanceSelectorViewModel()
        {
            OnReload += (sender, e) => LoadInstances();
            LoadInstances();
        }


        private void LoadInstances()
        {
            Instances = CMSFilesHelper.GetInstalledInstances().Where(i => !string.IsNullOrEmpty(i.Path) && Directory.Exists(i.Path)).ToList();
            NotifyChange(nameof(Instances));
        }
    }
}
