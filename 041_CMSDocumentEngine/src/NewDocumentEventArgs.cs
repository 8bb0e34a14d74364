using CMS.SettingsProvider;
using CMS.SiteProvider;
using CMS.WorkflowEngine;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// New document event arguments.
    /// </summary>
    public class NewDocumentEventArgs : CMSEventArgs
    {
        /// <summary>
        /// Gets or sets the data row with new document's data.
        /// </summary>
        public System.Data.DataRow DataRow { get; set; }


        /// <summary>
        /// Gets or sets the New document class name.
        /// </summary>
        public string ClassName { get; set; }


        /// <summary>
        /// Gets or sets the tree provider.
        /// </summary>
        public TreeProvider TreeProvider { get; set; }


        /// <summary>
        /// Gets or sets the new document.
        /// </summary>
        public TreeNode Document { get; set; }
    }
}
