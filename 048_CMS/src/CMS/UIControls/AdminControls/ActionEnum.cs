namespace CMSApp.CMSAdminControls.UI
{
    /// <summary>
    /// Mass action of a grid.
    /// </summary>
    public enum ActionEnum
    {
        /// <summary>No action.</summary>
        SelectAction = 0,

        /// <summary>Deletes the objects.</summary>
        Delete = 1
    }
}
