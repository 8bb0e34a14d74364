using System.Drawing;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// White header strip of the installer's dialogs, holding a bold title.
    /// </summary>
    public class SmallHeaderControl : UserControl
    {
        private Label lblTitle;


        /// <summary>
        /// Creates the header.
        /// </summary>
        public SmallHeaderControl()
        {
            lblTitle = new Label { AutoSize = false, Dock = DockStyle.Fill, Padding = new Padding(15, 0, 0, 0), TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font.FontFamily, 12F, FontStyle.Bold) };
            Controls.Add(lblTitle);
            BackColor = Color.White;
        }


        /// <summary>
        /// Sets the title.
        /// </summary>
        public void SetTitle(string title)
        {
            lblTitle.Text = title;
        }
    }
}
