using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for LicenseAgreement.xaml
    /// </summary>
    public partial class LicenseAgreement : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public LicenseAgreement()
        {
            InitializeComponent();
        }

        #endregion
    }
}
