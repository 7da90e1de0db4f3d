/*
 * Syncs user privileges for the role given by the RoleID parameter when the caller has the sync
 * permission. Every outcome writes an alert script that sends the browser back a page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.BLL;
using Utility;

public partial class Module_SystemApp_RoleManage_In_ParseGroup : CheckPage
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (RoleID != 0)
        {
            if (UsersBus.CheckPagePermission("S001M003F004"))
            {
                UsersBus.SyncUserPrivilege(RoleID);
                Response.Write("<script>alert('职位权限同步成功!');history.back(-1);</script>");
            }
            else
            {
                Response.Write("<script>alert('您没有权限操作!');history.back(-1);</script>");
            }
        }
        else
        {
            Response.Write("<script>alert('非法参数!');history.back(-1);</script>");
        }
    }

    public int RoleID
    {
        get
        {
            // Zero is the default, which Page_Load treats as an invalid parameter.
            return WebHelper.GetIntParam(Request, "RoleID", 0);
        }
    }
}
