using System.Linq;
using System.Windows.Controls;

using InstallationHelper;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for Uninstall.xaml
    /// </summary>
    public partial class Uninstall : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public Uninstall()
        {
            InitializeComponent();
        }

        #endregion


        /// <summary>
        /// Hands the instances chosen in the list to the view model.
        /// </summary>
        private void Instances_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((UninstallViewModel)DataContext).SelectedInstances = ((ListBox)sender).SelectedItems.Cast<WebProjectItem>().ToList();
        }
    }
}
