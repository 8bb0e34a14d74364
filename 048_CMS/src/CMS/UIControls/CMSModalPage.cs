namespace CMS.UIControls
{
    /// <summary>
    /// Base page of the modal dialogs.
    /// </summary>
    public class CMSModalPage : CMSPage
    {
    }
}
