/*
 * Lists roles in a grid filtered by a name fragment, and lets the user add, rename and delete
 * them. Each write first passes UsersBus.CheckPagePermission with its own code. BindData turns the
 * query box into a PagerParam filter and rebinds gvList, and the edit and cancel handlers call it
 * after changing EditIndex. The write handlers do not rebind; instead they register an alert
 * script that reloads default.aspx. GetUserCount reads a role's user total from the paged user
 * query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.BLL;
using Utility;

public partial class Module_SystemApp_RoleManage_Default : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding happens only on first load; postbacks keep the grid from view state, and
        // handlers that change it rebind themselves.
        if (!IsPostBack)
        {
            BindData();
        }
    }

    protected void BindData()
    {
        PagerParam P = new PagerParam();
        string Where = "";
        // A filter is added only when the trimmed query text is non-empty.
        if (txtRoleNameQuery.Text.Trim().Length > 0)
            Where += string.Format("RoleName like '%{0}%'", txtRoleNameQuery.Text.Trim().Replace("'", "''"));
        P.Where = Where;

        int Num = 0;
        DataSet ds = RoleBus.GetDataList(P, out Num);
        gvList.DataSource = ds;
        gvList.DataBind();
    }

    protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M003F003"))
        {
            int Index = e.RowIndex;
            // The row template's hfID field carries the role ID used for both the lookup and the
            // delete.
            HiddenField hfID = (HiddenField)gvList.Rows[Index].FindControl("hfID");
            // The name is read before Delete so the log can still name the role; the fallback text
            // is logged if the lookup returns null.
            string roleName = "未知";
            Library.Model.Roles rmod = RoleBus.GetObject(Convert.ToInt32(hfID.Value));
            if (rmod != null)
                roleName = rmod.RoleName;

            RoleBus.Delete(Convert.ToInt32(hfID.Value));

            Library.Model.Log log = new Library.Model.Log();
            log.Description = "工号：" + UsersBus.GetUserData.UserID + "删除了职位ID为" + hfID.Value + ",职位名称为“" + roleName + "”的信息";
            log.IP = WebHelper.GetIPAddress();
            log.LonginTime = DateTime.Now;
            log.Page = WebHelper.GetRawUrl();
            log.UserID = WebHelper.Get_UserID;
            Library.BLL.LogBus.Insert(log);

            // The alert then navigates to default.aspx, so the list reloads instead of being
            // rebound here.
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script> alert('删除职位成功！');window.navigate('default.aspx');</script>");
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>");
        }
    }

    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {
        gvList.EditIndex = e.NewEditIndex;
        BindData();
    }

    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // An EditIndex of -1 leaves edit mode, and the rebind is needed for the grid to render the
        // change.
        gvList.EditIndex = -1;
        BindData();
    }

    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M003F002"))
        {
            int Index = e.RowIndex;
            HiddenField hfID = (HiddenField)gvList.Rows[Index].FindControl("hfID");
            TextBox txtRoleName = (TextBox)gvList.Rows[Index].FindControl("txtRoleName");

            Library.Model.Roles r = new Library.Model.Roles();
            // Only the name comes from the edited row; Description is sent as an empty string.
            r.Description = "";
            r.RoleName = txtRoleName.Text.Trim();
            r.RoleID = Convert.ToInt32(hfID.Value);
            RoleBus.Update(r);

            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script> alert('修改职位编号：【" + hfID.Value + "】成功!！');window.navigate('default.aspx');</script>");
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>");
        }
    }

    protected void btnInsert_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M003F001"))
        {
            Library.Model.Roles role = new Library.Model.Roles();
            role.Description = "";
            role.RoleName = txtRoleName.Text.Trim();

            // The trimmed name is checked first; on a duplicate, only an alert is shown with no
            // navigation.
            if (!RoleBus.CheckRoleNameExist(txtRoleName.Text.Trim()))
            {
                // An Insert result above zero is treated as success.
                if (RoleBus.Insert(role) > 0)
                {
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加职位成功');window.navigate('default.aspx')</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加职位失败');window.navigate('default.aspx');</script>");
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('您输入的职位名称已存在，请检查后重新输入');</script>");
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>");
        }
    }

    protected void btnSelect_Click(object sender, EventArgs e)
    {
        BindData();
        // After searching, Tabs is set back to index 0.
        Tabs.SelectIndex = 0;
    }
    
    public int GetUserCount(int RoleID)
    {
        int count = 0;

        PagerParam PP = new PagerParam();
        // For RoleID 5 the filter is "RoleID = 5"; a page size of 1 fetches one row while count
        // receives the total.
        PP.Where = string.Format("RoleID = {0}", RoleID);
        PP.PageSize = 1;
        PP.PageIndex = 1;
        UsersBus.GetDataList(PP, out count);

        return count;
    }
}
