/*
 * Marks every response from pages using this master as non-cacheable.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MasterPage : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ////关闭浏览器缓存 
        Response.Buffer = true;
        // An absolute expiry one second in the past, Expires of 0 and a no-cache header together
        // make the response already stale.
        Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
        Response.Expires = 0;
        Response.CacheControl = "no-cache";
    }
}
