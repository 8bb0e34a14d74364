/*
 * Shows the installable components as a checkable tree and turns the user's choice into
 * Installer.Components and Installer.ComponentsToRemove. RunStep must run first, because it binds
 * Installer.InstallerHelper to the tree and FinishStep uses that helper. Each check change copies
 * the selection into Installer.Components. FinishStep then rebuilds the semicolon-separated
 * component string, adding or removing the API examples module.
 */
using System;
using System.Text;
using System.Windows.Forms;

using CMS.IO;

namespace WebInstaller
{
    public partial class StepSelectComponents : AbstractStep
    {
        #region "Properties"

        /// <summary>
        /// Gets the components string of the tree.
        /// </summary>
        /// <param name="selectedOnly">If true, returns only the selected components</param>
        public string GetComponents(bool selectedOnly)
        {
            return elemTree.GetComponents(selectedOnly);
        }

        #endregion


        #region "Constructor"
        public StepSelectComponents()
        {
            InitializeComponent();
            // elemTree exists only after InitializeComponent, so the handler is attached
            // afterwards.
            elemTree.AfterCheck += new TreeViewEventHandler(elemTree_AfterCheck);
        }

        protected void elemTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Check events before RunStep has bound the helper are ignored, so they do not update
            // Installer.
            if (Installer.InstallerHelper != null)
            {
                Installer.Components = this.elemTree.GetSelectedComponents();
            }
        }

        #endregion


        #region "Functions"

        public override bool FinishStep()
        {
            string components = GetComponents(true);
            string unselectedComponents = GetComponents(false);

            string replaceHotfixes = "";
            string componentsToRemove = "";
            string componentsToAdd = "";

            // Prepare API examples components info
            string origComponents = Installer.InstallerHelper.GetListOfModules();
            // mod_apiexamples is removed from the full module list so it does not affect the
            // Contains test below.
            origComponents = WinInstallerHelper.InstallerHelper.RemoveComponent("mod_apiexamples", origComponents);
            // apiExamples depends on what Contains reports for the remaining module list against
            // the current selection.
            bool apiExamples = WinInstallerHelper.InstallerHelper.Contains(origComponents, components);
            if (apiExamples && !WinInstallerHelper.InstallerHelper.Contains("mod_apiexamples", components))
            {
                // Appended with a leading semicolon, and only if it is not already in the string,
                // so the module is never listed twice.
                components += ";mod_apiexamples";
            }

            // Get additional selected, unselected components
            WinInstallerHelper.InstallerHelper.GetItemsToInstallAndRemove(unselectedComponents, components, ref replaceHotfixes, ref componentsToAdd, ref componentsToRemove);

            // Get API Examples component to remove
            if (!apiExamples)
            {
                // When apiExamples is false, the module is queued for removal instead.
                componentsToRemove += ";mod_apiexamples";
            }

            // This replaces the value kept up to date by elemTree_AfterCheck with the final
            // string, which may include mod_apiexamples.
            Installer.Components = components;
            Installer.ComponentsToRemove = componentsToRemove;

            return true;
        }
        #endregion


        #region "Step properties"

        /// <summary>
        /// Gets the step label
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return ResHelper.GetString("StepSelectComponents.Label");
            }
        }


        /// <summary>
        /// Gets the step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepSelectComponents.Description");
            }
        }
        #endregion


        /// <summary>
        /// Loads the control strings
        /// </summary>
        public override void LoadStrings()
        {
            base.LoadStrings();

            // Set after base.LoadStrings so this text is the one left on lblInfo.
            lblInfo.Text = ResHelper.GetString("StepSelectComponents.SelectComponents");
        }


        public override bool RunStep()
        {
            if (Installer.InstallerHelper == null)
            {
                // A missing helper throws instead of returning false.
                throw new Exception("InstallerHelper not initialized!");
            }
            elemTree.InstallerHelper = Installer.InstallerHelper;
            // On the first run every component is preselected; later runs restore the previous
            // selection.
            if (string.IsNullOrEmpty(Installer.Components))
            {
                Installer.Components = elemTree.GetAllComponents();
            }
            elemTree.SelectComponents(this.Installer.Components, "", null);

            return true;
        }

        private void lnkSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Select all and Deselect all both act on the full component list.
            elemTree.SelectComponents(elemTree.GetAllComponents(), "", null);
        }

        private void lnkDeselect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            elemTree.DeselectComponents(elemTree.GetAllComponents(), "", null);
        }

        private void StepSelectComponents_Load(object sender, EventArgs e)
        {
            // The link texts are set on Load, not in LoadStrings.
            lnkDeselect.Text = ResHelper.GetString("StepSelectComponents.DeselectAll");
            lnkSelect.Text = ResHelper.GetString("StepSelectComponents.SelectAll");
        }
    }   
}
