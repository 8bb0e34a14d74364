/*
 * Turns attribute values into display text for the current request. Booleans become localized
 * yes/no resource strings, and long and decimal values use the current thread culture. DateTime
 * values are converted to the time zone of the authenticated user and the current site.
 */
using System;
using System.Threading;

using CMS.Base;
using CMS.Globalization;
using CMS.Helpers;
using CMS.Membership;
using CMS.SiteProvider;

namespace CMS.DataCom
{
    public sealed class EntityAttributeFormatter : IEntityAttributeFormatter
    {
        public string Format(bool value)
        {
            return ResHelper.GetString(value ? "general.yes" : "general.no");
        }

        public string Format(long value)
        {
            // Culture-dependent output, so the same number may show different group and decimal
            // separators for different users.
            return value.ToString(Thread.CurrentThread.CurrentCulture);
        }

        public string Format(decimal value)
        {
            return value.ToString(Thread.CurrentThread.CurrentCulture);
        }

        public string Format(DateTime value)
        {
            return TimeZoneHelper.ConvertToUserTimeZone(value, true, MembershipContext.AuthenticatedUser, SiteContext.CurrentSite, null);
        }
    }
}
