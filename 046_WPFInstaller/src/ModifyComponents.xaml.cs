using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for ModifyComponents.xaml
    /// </summary>
    public partial class ModifyComponents : UserControl
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public ModifyComponents()
        {
            InitializeComponent();
        }

        #endregion
    }
}
