using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for Installation.xaml
    /// </summary>
    public partial class Installation : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public Installation()
        {
            InitializeComponent();
        }

        #endregion
    }
}
