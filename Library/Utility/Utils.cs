/*
 * Small helpers: string splitting that treats null as empty, and the server facts the state page
 * shows. GetServerIp and PhysicalPath depend on ASP.NET; GetServerIp needs a current request only
 * when the host has no IPv4 address.
 */
using System;
using System.Net;
using System.Web;

namespace Utility
{
    public static class Utils
    {
        public static string[] SplitString(string text, string separator, StringSplitOptions options)
        {
            // Null text is split as "", so with None the result is one empty element, and with
            // RemoveEmptyEntries it is an empty array.
            return (text ?? "").Split(new string[] { separator }, options);
        }

        public static string[] SplitString(string text, string separator)
        {
            return SplitString(text, separator, StringSplitOptions.None);
        }

        // The server facts the system state page shows.

        public static string GetServerIp
        {
            get
            {
                // The first IPv4 address of the host wins; IPv6 addresses are skipped.
                foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        return address.ToString();
                }
                // Reached only when the host has no IPv4 address. It reads the current request, so
                // it needs an HttpContext.
                return HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"];
            }
        }

        public static string GetServerName
        {
            get { return Environment.MachineName; }
        }

        public static string GetServerOS
        {
            get { return Environment.OSVersion.ToString(); }
        }

        /// <summary>The site's folder on disk.</summary>
        public static string PhysicalPath
        {
            get { return HttpRuntime.AppDomainAppPath; }
        }
    }
}
