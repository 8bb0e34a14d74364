using System.Windows.Controls;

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
    }
}
