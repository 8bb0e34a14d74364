using System.Web;

namespace CMS.Helpers
{
    /// <summary>
    /// Values kept in the session of the current request.
    /// </summary>
    public static class SessionHelper
    {
        /// <summary>
        /// Returns the session value, null outside a session.
        /// </summary>
        /// <param name="name">Value name</param>
        public static object GetValue(string name)
        {
            return HttpContext.Current?.Session?[name];
        }


        /// <summary>
        /// Sets the session value; outside a session nothing is kept.
        /// </summary>
        /// <param name="name">Value name</param>
        /// <param name="value">Value</param>
        public static void SetValue(string name, object value)
        {
            var session = HttpContext.Current?.Session;
            if (session != null)
            {
                session[name] = value;
            }
        }


        /// <summary>
        /// Removes the session value.
        /// </summary>
        /// <param name="name">Value name</param>
        public static void Remove(string name)
        {
            HttpContext.Current?.Session?.Remove(name);
        }
    }
}
