/*
 * On first load, writes a no-permission message straight into the response, along with a button
 * that steps one page back in the browser history.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class wrong : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string str_js = "<font color=red>您无权限查看此页</font><br>  <input type=\"button\" value=\"返回\" onclick=\"history.go(-1);\">";
            Response.Write(str_js);
        }
    }
}
