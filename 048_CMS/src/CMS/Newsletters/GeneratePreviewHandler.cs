using CMS.Base;

namespace CMS.Newsletters
{
    /// <summary>
    /// Handler of the generation of an issue preview.
    /// </summary>
    public class GeneratePreviewHandler : AdvancedHandler<GeneratePreviewHandler, GeneratePreviewEventArgs>
    {
    }
}
