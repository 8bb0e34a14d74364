/*
 * Wraps a WinForms combo box so callers read and set the application pool mode as an enum instead
 * of a list index. InitComboBox must run first to fill the two localized entries. The property
 * then maps index 1 to Classic and every other index to Integrated, including -1 when nothing is
 * selected.
 */
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Class for the AppPool combo box
    /// </summary>
    public class AppPoolComboBox : ComboBox
    {
        #region "Constants"

        /// <summary>
        /// Associate user friendly strings with indexes
        /// </summary>
        private const int MODE_INTEGRATED_INDEX = 0;
        /// <summary>
        /// Each constant must match the position of its entry as added in InitComboBox.
        /// </summary>
        private const int MODE_CLASSIC_INDEX = 1;

        #endregion


        #region "Properties"

        /// <summary>
        /// ComboBox selected pool mode
        /// </summary>
        public InstallationHelper.InstallerAppPoolEnum SelectedPoolMode
        {
            get
            {
                int selIndex = this.SelectedIndex;
                if (selIndex == MODE_CLASSIC_INDEX)
                {
                    return InstallationHelper.InstallerAppPoolEnum.Classic;
                }
                else
                {
                    return InstallationHelper.InstallerAppPoolEnum.Integrated;
                }
            }
            set
            {
                InstallationHelper.InstallerAppPoolEnum mode = value;
                if (mode == InstallationHelper.InstallerAppPoolEnum.Classic)
                {
                    // Setting SelectedIndex before InitComboBox has added items throws, because
                    // WinForms requires the index to be within the item count.
                    this.SelectedIndex = MODE_CLASSIC_INDEX;
                }
                else
                {
                    this.SelectedIndex = MODE_INTEGRATED_INDEX;
                }
            }
        }

        #endregion


        #region "Initialization"

        /// <summary>
        /// Initialize combo box with application pool modes
        /// </summary>
        public void InitComboBox()
        {
            this.Items.Clear();
            // Integrated is added first and Classic second, so their positions are 0 and 1,
            // matching the constants.
            this.Items.Add(ResHelper.GetString("StepIIS.appPoolIntegrated"));
            this.Items.Add(ResHelper.GetString("StepIIS.appPoolClassic"));
            this.SelectedIndex = MODE_INTEGRATED_INDEX;
            // DropDownList keeps the user from typing free text, so a selection can only be one of
            // the listed entries.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #endregion
    }
}
