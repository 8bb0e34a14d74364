using System.ComponentModel;
using System.Windows.Forms;

namespace TORLEVEX
{
    /// <summary>
    /// Abstract user control with localization
    /// </summary>
    public class AbstractUserControl : UserControl
    {
        #region "Variables"

        private IContainer components;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Abstract user control constructor
        /// </summary>
        public AbstractUserControl()
        {
            InitializeComponent();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// OnLoad event handler
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Localization runs here rather than in the constructor. A virtual call from the base
            // constructor would reach derived overrides before the derived InitializeComponent had
            // created their controls. It runs after Load handlers, so it can overwrite texts they
            // set.
            base.OnLoad(e);

            LocalizeControls();
        }


        /// <summary>
        /// Localize controls
        /// </summary>
        protected virtual void LocalizeControls()
        {
        }


        /// <summary>
        /// Localize control
        /// </summary>
        /// <param name="control">Control to localize</param>
        protected void Localize(Control control)
        {
            // Null controls are ignored, so overrides can pass controls that may not exist.
            if (control != null)
            {
                ControlsHelper.Localize(this, control);
            }
        }


        /// <summary>
        /// Localize control
        /// </summary>
        /// <param name="control">Control to localize</param>
        /// <param name="resourceString">Resource string for localized text</param>
        protected void Localize(Control control, string resourceString)
        {
            if (control != null)
            {
                ControlsHelper.Localize(control, resourceString);
            }
        }


        /// <summary>
        /// Localize toolstrip item
        /// </summary>
        /// <param name="item">Toolstrip item</param>
        /// <param name="resourceString">Resource string for text in item</param>
        protected void Localize(ToolStripItem item, string resourceString)
        {
            if (item != null)
            {
                // Toolstrip items are not Controls, so their text is set directly from resources
                // instead of through ControlsHelper.
                item.Text = ResHelper.GetString(resourceString);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }


        #endregion
    }
}
