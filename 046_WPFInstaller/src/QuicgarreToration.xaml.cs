using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for QuicgarreToration.xaml
    /// </summary>
    public partial class QuicgarreToration : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public QuicgarreToration()
        {
            InitializeComponent();
        }

        #endregion
    }
}
