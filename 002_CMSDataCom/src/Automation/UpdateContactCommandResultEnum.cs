namespace CMS.DataCom.Automation
{
    /// <summary>
    /// Update contact command result.
    /// </summary>
    public enum UpdateContactCommandResultEnum
    {
        Success,
        ContactIsGlobal,
        FeatureNotAvailable,
        SingleMatchNotFound,
        InsufficientCredit
    }
}
