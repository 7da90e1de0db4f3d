/*
 * Handles sign-in. On first load it prefills the user name from a remembered cookie. On submit it
 * asks the business layer for a status code and either shows a red error message or, on success,
 * stores the name cookie, writes a login log entry, issues a forms-authentication ticket cookie
 * and redirects to the home page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs only on the first request, so a postback keeps what the user typed instead of
        // being overwritten by the cookie value.
        if (!IsPostBack)
        {
            if (Request.Cookies["MyName"] != null)//用户名存在
            {
                txtUserName.Text = Request.Cookies["MyName"].Value;
            }
        }
    }
    /// <summary>
    /// The business layer returns a status code.
    /// </summary>
    protected void btnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        // Both inputs are trimmed before the check, and the returned int is matched against
        // TipInformation values cast to int.
        int nCode = Library.BLL.UsersBus.UserLogin(txtUserName.Text.Trim(), txtPassword.Text.Trim());
        switch (nCode)
        {
            case (int)Library.Util.TipInformation.UserNameNotExist:
                this.lblError.Text = "<font color='red'>用户名不存在！请重新输入！</font>";
                break;
            case (int)Library.Util.TipInformation.PasswordError:
                this.lblError.Text = "<font color='red'>密码错误，请重新输入！</font>";
                break;
            case (int)Library.Util.TipInformation.LoginSuccess:
                // The same trimmed name is used for the cookie, the log entry and the ticket, so
                // all three carry an identical value.
                string MyName = this.txtUserName.Text.Trim();
                HttpCookie user = new HttpCookie("MyName", MyName);
                user.Expires = DateTime.Now.AddYears(1);//Cookies的保存时间为1年
                Response.Cookies.Add(user);

                Library.Model.Log log = new Library.Model.Log();
                log.Description = "帐号： " + MyName + ",登录成功，登录IP为：" + Utility.WebHelper.GetIPAddress();
                log.IP = Utility.WebHelper.GetIPAddress();
                log.LonginTime = DateTime.Now;
                log.Page = Utility.WebHelper.GetRawUrl();
                log.UserID = MyName;
                Library.BLL.LogBus.Insert(log);

                // The ticket is version 1, valid for one day from now and non-persistent, with "0"
                // as user data and the configured forms cookie path.
                FormsAuthenticationTicket authTicket = new FormsAuthenticationTicket(1, MyName, DateTime.Now, DateTime.Now.AddDays(1), false, "0", FormsAuthentication.FormsCookiePath); //构造ticket
                string strTicket = FormsAuthentication.Encrypt(authTicket);
                HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, strTicket); //构造Cookie

                if (authTicket.IsPersistent)
                {
                    cookie.Expires = authTicket.Expiration;
                }
                Response.Cookies.Add(cookie);
                // Response.Redirect with only a URL ends the response, so the following break is
                // not reached in normal flow.
                Response.Redirect("~/Default.aspx");
                break;
            case (int)Library.Util.TipInformation.UserNameClose:
                this.lblError.Text = "<font color='red'>用户已被管理员锁定，请联系管理员！</font>";
                break;
            // Any code not listed above shows a generic failure message.
            default:
                this.lblError.Text = "<font color='red'>很抱歉，更新用户数据时出错！请稍后重试！</font>";
                break;
        }
    }
}
