using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public Home()
        {
            InitializeComponent();
        }

        #endregion
    }
}
