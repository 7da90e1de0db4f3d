/*
 * Shows a read-only summary of the user named by the UserID request parameter, after checking the
 * page's permission code on the first request. OnStart loads the Users record and resolves its
 * department and role IDs to names through their own lookups. It also turns the lock flag and the
 * IsSuper value into display text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class Module_SystemApp_UserManage_UserView : CheckPage
{
    protected Label lblUserID;
    protected Label lblType;
    protected Label lblState;
    protected Label lblRealName;
    protected Label lblDep;
    protected Label lblRole;
    protected Label lblLoginTime;
    protected Label lblTimes;
    protected RtSoft.WebControls.TabOptionItem Tab1;
    protected RtSoft.WebControls.TabOptionWebControls Tabs;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A missing UserID comes back as an empty string and ends in an alert and
            // back-navigation. Postbacks skip all of these checks.
            if (this.UserID != "")
            {
                if (Library.BLL.UsersBus.CheckPagePermission("S001M001F004"))
                {
                    this.OnStart();
                }
                else
                {
                    Response.Write("<script>alert('非法参数!');history.back(-1);</script>");
                }
            }
            else
            {
                Response.Write("<script>alert('非法参数!');history.back(-1);</script>");
            }
        }
    }
    private void OnStart()
    {
        // The department and role names come from separate lookups keyed by DepID and RoleID.
        Library.Model.Users objUsers = Library.BLL.UsersBus.GetObject(UserID);
        this.lblDep.Text = Library.BLL.DepartmentBus.GetObject(objUsers.DepID).DepName;
        this.lblLoginTime.Text = objUsers.LastLoginTime.ToString();
        this.lblRealName.Text = objUsers.RealName;
        this.lblRole.Text = Library.BLL.RoleBus.GetObject(objUsers.RoleID).RoleName;


        if (objUsers.IsLocked)
        {
            this.lblState.Text = "锁定";
        }
        else
        {
            this.lblState.Text = "正常";
           
        }
        this.lblTimes.Text = objUsers.LoginTimes.ToString();
        // Only an IsSuper value of 1 shows the super-administrator label; any other value shows
        // the general-user label.
        if (objUsers.IsSuper == 1)
        {
            this.lblType.Text = "超级管理员";
        }
        else
        {
            this.lblType.Text = "一般用户";
        }
        this.lblUserID.Text = objUsers.UserID;
    }
  
    public string UserID
    {
        get { return Utility.WebHelper.GetStringParam(Request, "UserID", ""); }
    }
}
