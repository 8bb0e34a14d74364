using CMS.Base;

namespace CMS.CMSImportExport
{
    /// <summary>
    /// Handler of an import event.
    /// </summary>
    public class ImportEventHandler : AdvancedHandler<ImportEventHandler, ImportEventArgs>
    {
    }
}
