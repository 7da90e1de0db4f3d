/*
 * Signs the current user out. For an authenticated user it notifies the business layer, drops that
 * user's cached info and privilege entries, clears the forms ticket and the session, then
 * redirects to the login page. Anonymous visitors are redirected straight there.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class LoginOut : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (User.Identity.IsAuthenticated)
            {
                Library.BLL.UsersBus.UserOut(User.Identity.Name);

                Utility.CacheHelper.Remove(string.Format("wt-UserInfo-{0}", User.Identity.Name));
                Utility.CacheHelper.Remove(string.Format("wt-UserPrivilege-{0}", User.Identity.Name));

                FormsAuthentication.SignOut();
                Session.Abandon();
                Session.Clear();
                Response.Redirect("~/Login.aspx");
            }
            else
                Response.Redirect("~/Login.aspx");
        }
    }
}
