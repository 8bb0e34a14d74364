/*
 * Shows a form whose header displays the application name combined with the main form's
 * application version.
 */
using WinAppFoundation;
using InstallationHelper.Helpers;

namespace TORLEVEX
{
    public partial class SkinForm : LocalizeForm
    {
        #region "Constructor"

        // Default
        public SkinForm()
        {
            InitializeComponent();

            // Set header string
            this.headerControl1.Text = WinAppHelper.GetWinAppName(ResHelper.GetString("Name"), MainForm.ApplicationVersion);
        }

        #endregion
    }
}
