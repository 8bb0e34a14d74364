/*
 * Parses date-time text shaped like "yyyy-MM-dd HH:mm:ss ZONE", where ZONE is a time zone
 * abbreviation. Before exact parsing, the abbreviation is swapped for its numeric offset; text
 * with any other abbreviation raises an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using CMS.Base;

namespace CMS.DataCom
{
    internal static class DateTimeParser
    {
        /// <summary>
        /// Abbreviation to offset, written in the "+hh:mm" or "-hh:mm" form that the K format
        /// specifier accepts.
        /// </summary>
        private static Dictionary<string, string> mTimezoneOffsets = new Dictionary<string, string>
        {
            {"ADT", "-03:00"},
            {"AKDT", "-08:00"},
            {"AKST", "-09:00"},
            {"AST", "-04:00"},
            {"CDT", "-05:00"},
            {"CST", "-06:00"},
            {"EDT", "-04:00"},
            {"EGST", "-00:00"},
            {"EGT", "-01:00"},
            {"EST", "-05:00"},
            {"HADT", "-09:00"},
            {"HAST", "-10:00"},
            {"MDT", "-06:00"},
            {"MST", "-07:00"},
            {"NDT", "-02:30"},
            {"NST", "-03:30"},
            {"PDT", "-07:00"},
            {"PMDT", "-02:00"},
            {"PMST", "-03:00"},
            {"PST", "-08:00"},
            {"WGST", "-02:00"},
            {"WGT", "-03:00"}
        };

        public static DateTime Parse(string value)
        {
            // The abbreviation is taken as everything after the last space.
            int timezoneIndex = value.LastIndexOfCSafe(' ');
            string timezone = value.Substring(timezoneIndex + 1);
            if (!mTimezoneOffsets.ContainsKey(timezone))
            {
                throw new Exception("[DateTimeParser.Parse]: Unknown time zone abbreviation.");
            }
            // For example, "... 10:20:30 PST" becomes "... 10:20:30 -08:00" before parsing. With
            // DateTimeStyles.None and an explicit offset, ParseExact returns the instant converted
            // to local time.
            return DateTime.ParseExact(value.Replace(timezone, mTimezoneOffsets[timezone]), "yyyy-MM-dd HH:mm:ss K", CultureInfo.InvariantCulture, DateTimeStyles.None);
        }
    }
}
