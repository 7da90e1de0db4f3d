/*
 * Helpers that read the current request, returning "" when there is no HttpContext, such as on a
 * background thread. The two parameter readers take the request explicitly.
 */
using System.Web;

namespace Utility
{
    /// <summary>Request values of the current page.</summary>
    public static class WebHelper
    {
        public static string GetIPAddress()
        {
            HttpContext context = HttpContext.Current;
            return context == null ? "" : context.Request.UserHostAddress;
        }

        public static string GetRawUrl()
        {
            HttpContext context = HttpContext.Current;
            return context == null ? "" : context.Request.RawUrl;
        }

        /// <summary>The signed-in user's id (sys_Users.UserID).</summary>
        public static string Get_UserID
        {
            get
            {
                HttpContext context = HttpContext.Current;
                // Identity.Name is the name the sign-in stored, or "" for an anonymous user.
                return context == null || context.User == null ? "" : context.User.Identity.Name;
            }
        }

        public static int GetIntParam(HttpRequest request, string name, int defaultValue)
        {
            int value;
            // A missing or non-integer value, such as "abc", gives defaultValue.
            return int.TryParse(request[name], out value) ? value : defaultValue;
        }

        public static string GetStringParam(HttpRequest request, string name, string defaultValue)
        {
            // The HttpRequest indexer searches the query string, then the form, cookies and server
            // variables; defaultValue is returned only when none has the name.
            return request[name] ?? defaultValue;
        }
    }
}
