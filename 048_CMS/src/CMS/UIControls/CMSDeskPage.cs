namespace CMS.UIControls
{
    /// <summary>
    /// Base page of the administration desk.
    /// </summary>
    public class CMSDeskPage : CMSPage
    {
    }
}
