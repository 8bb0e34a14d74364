/*
 * Shows a fixed list of .NET versions and converts between the list position and a NETVersionEnum
 * value in both directions; InitSelector fills the list, and SetSelectedItem and GetSelectedItem
 * rely on the item order it sets.
 */
using System.Windows.Forms;
using InstallationHelper;

namespace EVVETIA
{
    public class VersionDDList : ComboBox
    {
        public VersionDDList()
            : base()
        {

        }

        public void InitSelector(InstallationHelper.NETVersionEnum nv)
        {
         
            // Clearing first means a repeated call does not add duplicate entries, and the fixed
            // order gives indexes 0 to 3 for both mapping methods.
            Items.Clear();
            Items.Add("(none)");
            Items.Add(".NET 2.0");
            Items.Add(".NET 3.5");
            Items.Add(".NET 4.0");
            SetSelectedItem(nv);           
        }

        public void SetSelectedItem(InstallationHelper.NETVersionEnum nv)
        {

            switch(nv)
            {
                case InstallationHelper.NETVersionEnum.Net20:
                    SelectedIndex = 1;
                    break;
                case InstallationHelper.NETVersionEnum.Net35:
                    SelectedIndex = 2;
                    break;
                case InstallationHelper.NETVersionEnum.Net40:
                    SelectedIndex = 3;
                    break;
                // Any other value, including None, selects "(none)" at index 0.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }

        public InstallationHelper.NETVersionEnum GetSelectedItem()
        {
            switch(SelectedIndex)
            {
                case 1:
                    return InstallationHelper.NETVersionEnum.Net20;

                case 2:
                    return InstallationHelper.NETVersionEnum.Net35;

                case 3:
                    return InstallationHelper.NETVersionEnum.Net40;

                // Index 0, and -1 when nothing is selected, both return None.
                default:
                    return InstallationHelper.NETVersionEnum.None;   
            }
        }
    }
}
