using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for Modify.xaml
    /// </summary>
    public partial class Modify : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public Modify()
        {
            InitializeComponent();
        }

        #endregion
    }
}
