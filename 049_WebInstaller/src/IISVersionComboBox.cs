using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Class for IIS version combo box
    /// </summary>
    public class IISVersionComboBox : ComboBox
    {
        /// <summary>
        /// Associate user friendly strings with indexes
        /// </summary>
        private const int VERSION_IIS6 = 0;
        private const int VERSION_IIS7 = 1;


        /// <summary>
        /// ComboBox selected IIS version
        /// </summary>
        public IISVersionEnum SelectedVersion
        {
            get
            {
                int selIndex = this.SelectedIndex;
                if (selIndex == VERSION_IIS6)
                {
                    return IISVersionEnum.IIS6;
                }
                else
                {
                    return IISVersionEnum.IIS7;
                }
            }
            set
            {
                IISVersionEnum mode = value;
                if (mode == IISVersionEnum.IIS6)
                {
                    this.SelectedIndex = VERSION_IIS6;
                }
                else
                {
                    this.SelectedIndex = VERSION_IIS7;
                }
            }
        }

        /// <summary>
        /// Initialize combo box with IIS versions
        /// </summary>
        public void InitComboBox()
        {
            this.Items.Clear();
            this.Items.Add(ResHelper.GetString("StepIIS.iis6"));
            this.Items.Add(ResHelper.GetString("StepIIS.iis7"));
            this.SelectedIndex = VERSION_IIS6;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }
}
