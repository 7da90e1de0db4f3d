using System;
using Library.BLL;
using Library.Model;

/// <summary>
/// The base page of the module pages: a visitor who is not signed in goes to Login.aspx; a user
/// who lacks the function code of the page's own menu entry (sys_Functions.Url) goes to wrong.aspx.
/// The super user holds every code; a page with no menu entry of its own checks its codes itself.
/// </summary>
public class CheckPage : System.Web.UI.Page
{
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!User.Identity.IsAuthenticated)
        {
            Response.Redirect("~/Login.aspx");
        }
        Functions entry = FunctionsBus.GetObjectByUrl(Request.AppRelativeCurrentExecutionFilePath);
        if (entry != null && !UsersBus.CheckPagePermission(entry.FunctionCode))
        {
            Response.Redirect("~/wrong.aspx");
        }
    }
}
