using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for Welcome.xaml
    /// </summary>
    public partial class Welcome : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public Welcome()
        {
            InitializeComponent();
        }

        #endregion
    }
}
