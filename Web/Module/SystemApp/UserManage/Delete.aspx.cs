/*
 * Deletes the user named by the UserID request parameter as soon as the page is first requested,
 * provided the current user passes this page's permission check. It then writes a log entry and
 * redirects to default.aspx. A missing UserID or a failed check ends in an alert and
 * back-navigation instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;

public partial class Module_SystemApp_UserManage_Delete : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (this.UserID != "")
            {
                if (Library.BLL.UsersBus.CheckPagePermission("S001M001F003"))
                {
                    Library.BLL.UsersBus.Delete(UserID);
                    // The log records the current user from Get_UserID as the one who deleted,
                    // along with the client IP, the raw URL and the time.
                    Library.Model.Log model2 = new Library.Model.Log();
                    model2.Description = "删除员工：【" + UserID + "】成功!";
                    model2.IP = Utility.WebHelper.GetIPAddress();
                    model2.LonginTime = DateTime.Now;
                    model2.Page = Utility.WebHelper.GetRawUrl();
                    model2.UserID = Utility.WebHelper.Get_UserID;
                    Library.BLL.LogBus.Insert(model2);
                    // Response.Redirect ends the response here, so nothing further runs on the
                    // success path.
                    Response.Redirect("default.aspx");
                }
                else
                {
                    // Here the denial is shown through a registered startup script, which alerts
                    // and then navigates back.
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>");
                }
            }
            else
            {
                //非法参数
                Response.Write("<script>alert('非法参数!');history.back(-1);</script>");
            }
        }
    }

    public string UserID
    {
        get { return Utility.WebHelper.GetStringParam(Request, "UserID", ""); }
    }
}
