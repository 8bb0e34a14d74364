using CMS.GlobalHelper;
using CMS.SettingsProvider;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// Handler object for the simple events based on simple events.
    /// </summary>
    public class SimpleDocumentHandler : CMSSimpleHandler<SimpleDocumentHandler, DocumentEventArgs>
    {
        /// <summary>
        /// Constructor - Creates a new instance of the CMSHandler class.
        /// </summary>
        public SimpleDocumentHandler()
		{
            
		}


        /// <summary>
        /// Constructor - Creates a new instance of the CMSHandler class.
        /// </summary>
        /// <param name="parentHandler">Parent handler</param>
        public SimpleDocumentHandler(SimpleDocumentHandler parentHandler)
		{
            // The parent handler is stored so this handler can be linked under it.
            Parent = parentHandler;
		}


        /// <summary>
        /// Starts the simple event handlers.
        /// </summary>
        /// <param name="node">Node for which the handler is invoked</param>
        /// <param name="content">Content to process in the event handler</param>
        public SimpleDocumentHandler StartEvent(TreeNode node, ref string content)
        {
            // The content is copied into the event arguments so handlers can read and replace it.
            DocumentEventArgs args = new DocumentEventArgs {Node = node, Content = content};
            SimpleDocumentHandler eventHolder = StartEvent(args);
            // Copied back after the handlers run, so a replacement made by any handler reaches the
            // caller through the ref parameter.
            content = args.Content;
            return eventHolder;
        }
    }
}
