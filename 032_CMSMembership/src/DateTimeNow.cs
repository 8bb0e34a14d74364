using System;

using CMS.Core;
using CMS.Helpers;
using CMS.Localization;

namespace CMS.Membership
{
    /// <summary>
    /// Represents date time service for Membership module.
    /// </summary>
    /// <seealso cref="CMS.Membership.IDateTimeNow" />
    [Obsolete("Use IDateTimeNowService instead.")]
    public class DateTimeNow : IDateTimeNow
    {
        public DateTime GetUtcNow()
        {
            return DateTime.UtcNow;
        }
    }
}
