using CMS.DocumentEngine;

namespace CMS.UIControls
{
    /// <summary>
    /// Manages the document a page edits.
    /// </summary>
    public class CMSDocumentManager
    {
        /// <summary>
        /// Edited document, null for none.
        /// </summary>
        public TreeNode Node { get; set; }
    }
}
