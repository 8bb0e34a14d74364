namespace CMS.DocumentEngine
{
    /// <summary>
    /// Document of the content tree.
    /// </summary>
    public class TreeNode
    {
        /// <summary>
        /// Document ID.
        /// </summary>
        public int DocumentID { get; set; }


        /// <summary>
        /// ID of the product of the document, 0 for none.
        /// </summary>
        public int NodeSKUID { get; set; }


        /// <summary>
        /// Indicates if the document has a product.
        /// </summary>
        public bool HasSKU
        {
            get
            {
                return NodeSKUID > 0;
            }
        }
    }
}
