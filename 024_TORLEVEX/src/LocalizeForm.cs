using System.ComponentModel;
using System.Windows.Forms;

namespace TORLEVEX
{
    /// <summary>
    /// Localize form
    /// </summary>
    public class LocalizeForm : Form
    {
        #region "Variables"

        private IContainer components;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Localize form constructor
        /// </summary>
        public LocalizeForm()
        {
            // Creates the component container that Dispose releases.
            InitializeComponent();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Gets string from resources
        /// </summary>
        public string GetString(string stringName)
        {
            // Delegates to the shared ResHelper with no format arguments.
            return ResHelper.GetString(stringName);
        }


        /// <summary>
        /// Localize UI for given control and childs
        /// </summary>
        /// <param name="control">Control</param>
        public void Localize(Control control)
        {
            // This overload passes the form along with the control. The two-argument overload
            // instead sets one control's text from a named resource.
            ControlsHelper.Localize(this, control);
        }


        /// <summary>
        /// Localize UI for given control and childs
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="stringName">Language text for item</param>
        public void Localize(Control control, string stringName)
        {
            // The control is passed on without a null check, unlike the AbstractUserControl
            // overloads.
            ControlsHelper.Localize(control, stringName);
        }


        /// <summary>
        /// Localize UI for given form
        /// </summary>
        /// <param name="form">Form</param>
        public void Localize(Form form)
        {
            ControlsHelper.Localize(form);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is created only in InitializeComponent. Disposing it releases everything
            // registered in the container.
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
            Text = "LocalizeForm";
        }


        #endregion
    }
}
