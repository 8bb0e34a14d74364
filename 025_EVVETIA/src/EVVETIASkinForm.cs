using System.Drawing;
using System.Windows.Forms;

using WinFormsFramework;

namespace EVVETIA
{
    /// <summary>
    /// Base form of the dialogs, with the branded header across the top (80 px high; the dialogs lay out their panels below it).
    /// </summary>
    public class EVVETIASkinForm : EVVETIAForm
    {
        #region "Variables"

        /// <summary>
        /// Header of the dialog; its text is set by the dialogs.
        /// </summary>
        protected HeaderControl header;

        #endregion


        #region "Constructor"

        public EVVETIASkinForm()
        {
            SuspendLayout();
            header = new DialogHeaderControl();
            header.Dock = DockStyle.Top;
            header.Location = new Point(0, 0);
            header.Margin = new Padding(0);
            header.Name = "header";
            header.Size = new Size(600, 80);
            header.TabIndex = 0;
            Controls.Add(header);
            ResumeLayout(false);
        }

        #endregion


        /// <summary>
        /// Header whose title is the text the dialogs set, not the service manager's name.
        /// </summary>
        private class DialogHeaderControl : HeaderControl
        {
            public override string Text
            {
                get
                {
                    return lblTitle.Text;
                }
                set
                {
                    lblTitle.Text = value;
                }
            }


            protected override void LocalizeControls()
            {
            }
        }
    }
}
