using System;

namespace CMS.Helpers
{
    /// <summary>
    /// Date and time values.
    /// </summary>
    public static class DateTimeHelper
    {
        /// <summary>
        /// The empty date and time value.
        /// </summary>
        public static readonly DateTime ZERO_TIME = DateTime.MinValue;
    }
}
