using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for ModuleUsageTracking.xaml
    /// </summary>
    public partial class ModuleUsageTracking : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public ModuleUsageTracking()
        {
            InitializeComponent();
        }

        #endregion
    }
}
