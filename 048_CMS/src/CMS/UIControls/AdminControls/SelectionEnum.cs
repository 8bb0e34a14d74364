namespace CMSApp.CMSAdminControls.UI
{
    /// <summary>
    /// Objects a mass action of a grid applies to.
    /// </summary>
    public enum SelectionEnum
    {
        /// <summary>The selected objects.</summary>
        Selected = 0,

        /// <summary>All objects.</summary>
        All = 1
    }
}
