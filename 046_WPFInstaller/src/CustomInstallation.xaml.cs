using System.Windows;
using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for CustomInstallation.xaml
    /// </summary>
    public partial class CustomInstallation : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public CustomInstallation()
        {
            // Builds the tab layout declared in the XAML.
            InitializeComponent();
        }

        #endregion
    }
}
