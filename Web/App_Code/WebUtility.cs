using System.Collections.Specialized;
using System.Web.Configuration;
using System.Web;

/// <summary>Helpers of the statistics pages: the "loading" note, the date range and the Excel folders.</summary>
public static class WebUtility
{
    /// <summary>
    /// Sends a "loading" note at once, before the query runs; the page's remove_loading() script,
    /// registered after the query, takes it away.
    /// </summary>
    public static void initJavascript()
    {
        HttpResponse response = HttpContext.Current.Response;
        response.Write("<div id=\"loading\" class=\"loading\">正在查询数据，请稍候……</div>"
            + "<script type=\"text/javascript\">function remove_loading() { var note = document.getElementById('loading'); if (note) note.style.display = 'none'; }</script>");
        response.Flush();
    }

    /// <summary>Whether both ends of a date range hold a date; a range with an end that is empty or not a date is not applied.</summary>
    public static bool Dated(string start, string end)
    {
        System.DateTime time;
        return System.DateTime.TryParse(start, out time) && System.DateTime.TryParse(end, out time);
    }

    /// <summary>The folder the exports are written to (appSettings EXCEL_SAVE_PATH; ~ is the site).</summary>
    public static string EXCEL_SAVE_PATH
    {
        get { return MapPath(Settings["EXCEL_SAVE_PATH"]); }
    }

    /// <summary>The folder of the export templates (appSettings EXCEL_TEMPLATE_PATH; ~ is the site).</summary>
    public static string EXCEL_TEMPLATE_PATH
    {
        get { return MapPath(Settings["EXCEL_TEMPLATE_PATH"]); }
    }

    /// <summary>
    /// The appSettings as the system settings page holds them: it changes them in memory, and the
    /// web host keeps one copy of them for each page's path.
    /// </summary>
    static NameValueCollection Settings
    {
        get { return (NameValueCollection)WebConfigurationManager.GetSection("appSettings", VirtualPathUtility.ToAbsolute("~/Module/SysMaintenance/SystemConfig.aspx")); }
    }

    static string MapPath(string path)
    {
        return path.StartsWith("~") ? HttpContext.Current.Server.MapPath(path) : path;
    }
}
