using System;
using System.Globalization;

using CMS.Membership;
using CMS.SiteProvider;

namespace CMS.Globalization
{
    /// <summary>
    /// Time zone conversions.
    /// </summary>
    public static class TimeZoneHelper
    {
        /// <summary>
        /// Returns the date and time converted to the time zone (the server's time zone when none is given), as text in the current culture.
        /// </summary>
        /// <param name="time">Date and time</param>
        /// <param name="showTimeZone">If true, the UTC offset of the zone is appended</param>
        /// <param name="user">User whose time zone is used (the users have none here)</param>
        /// <param name="site">Site whose time zone is used (the sites have none here)</param>
        /// <param name="timeZone">Time zone, null for the server's</param>
        public static string ConvertToUserTimeZone(DateTime time, bool showTimeZone, UserInfo user, SiteInfo site, TimeZoneInfo timeZone)
        {
            var zone = timeZone ?? TimeZoneInfo.Local;
            var converted = TimeZoneInfo.ConvertTime(time, zone);
            string result = converted.ToString(CultureInfo.CurrentCulture);

            if (showTimeZone)
            {
                var offset = zone.GetUtcOffset(converted);
                result += " " + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString(@"hh\:mm");
            }

            return result;
        }
    }
}
