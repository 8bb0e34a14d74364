using System;

namespace CMS.Membership
{
    /// <summary>
    /// Provides method for retrieving current UTC time.
    /// </summary>
    [Obsolete("Use IDateTimeNowService instead.")]
    public interface IDateTimeNow
    {
        DateTime GetUtcNow();
    }
}
