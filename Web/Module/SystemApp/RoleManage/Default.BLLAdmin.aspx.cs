/*
 * Manages admin roles: it lists non-deleted Admin_Roles rows in gvList and handles in-grid delete,
 * edit, cancel and update, plus insert and name search. Each action calls a BLLAdmin method, shows
 * any returned text other than the int.MinValue string as a warning, clears glo_Msg and then
 * rebinds the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using fensato_Model;
using Utility;
public partial class Module_SystemApp_RoleManage_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
            Tabs.SelectedIndex = 0;
        }
    }
    private void BindData()
    {
        // The listing always passes the same page arguments and filters on IsDel=0, so
        // soft-deleted roles never show.
        gvList.DataSource = BLLCommon.CreateDataPage(5, 1, "Admin_Roles", "RoleID", "  IsDel=0").Tables[0];
        gvList.DataBind();
    }

    #region gvList控件方法
    //删除一行
    protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Admin_Roles mode = new Admin_Roles();
        // The role ID comes from the row's hfID hidden field; int.Parse throws if that value is
        // not numeric.
        mode.RoleID = int.Parse(((HiddenField)gvList.Rows[e.RowIndex].FindControl("hfID")).Value);
        // Deletion only sets IsDel to 1, and the IsDel=0 filter in BindData then hides the row.
        mode.IsDel = 1;
        glo_Msg = BLLAdmin.DeleteEditAdminRoles(mode, (int)Admin_class.Admin_Roles);
        // Success comes back as the text of int.MinValue ("-2147483648"); any other string is
        // treated as a message for the user.
        if (glo_Msg != int.MinValue.ToString())
        {
            Utility.Common.RCWE(UtilityEnum.Show.warning, glo_Msg);
        }
        glo_Msg = "";
        BindData();
    }
    //进入编辑状态
    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {
        gvList.EditIndex = e.NewEditIndex;
        BindData();
    }
    //取消编辑状态
    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // Setting EditIndex to -1 leaves edit mode; the rebind is needed for the grid to render
        // the change.
        gvList.EditIndex = -1;
        BindData();
    }
    //更新
    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {

        Admin_Roles model = new Admin_Roles();
        model.RoleID = int.Parse(((HiddenField)gvList.Rows[e.RowIndex].FindControl("hfID")).Value);
        model.RoleName = ((TextBox)gvList.Rows[e.RowIndex].FindControl("txtRoleName")).Text.Trim();

        glo_Msg = BLLAdmin.SaveAdmin_Roles(model, (int)Admin_class.Admin_Roles);
        if (glo_Msg != int.MinValue.ToString())
        {
            Utility.Common.RCWE(UtilityEnum.Show.warning, glo_Msg);
        }
        glo_Msg = "";
        gvList.EditIndex = -1;
        BindData();
    }
    #endregion

    #region btnInsert按钮
    //保存
    protected void btnInsert_Click(object sender, EventArgs e)
    {
        Admin_Roles model = new Admin_Roles();
        model.ID = 0;

        if (txtRoleName.Text.Trim() != "")
        {
            model.RoleName = txtRoleName.Text.Trim();
        }
        else
        {
            Utility.Common.RCWE(UtilityEnum.Show.warning, "职位名称不能为空");
            return;
        }

        glo_Msg = BLLAdmin.SaveAdmin_Roles(model, (int)Admin_class.Admin_Roles);
        if (glo_Msg != int.MinValue.ToString())
        {
            Utility.Common.RCWE(UtilityEnum.Show.warning, glo_Msg);
        }
        else
        {
            // The login-role update runs only after a successful insert, not after updates or
            // deletes.
            new fensato_BLL.B_Admin_Users().M_UpdateLogin_Roles();
        }
        glo_Msg = "";
        txtRoleName.Text = "";
        BindData();
    }
    #endregion

    #region btnSelect按钮
    //查询
    protected void btnSelect_Click(object sender, EventArgs e)
    {
        string Str = " 1=1 ";
        if (txtRoleNameQuery.Text.Trim() != "")
            Str += " AND RoleName like '%" + txtRoleNameQuery.Text.Trim().Replace("'", "''") + "%'";

        // Str starts with a space, so " IsDel=0 AND" joins into " IsDel=0 AND 1=1 ..."; without
        // that space the condition text would run together.
        gvList.DataSource = BLLCommon.CreateDataPage(5, 1, "Admin_Roles", "RoleID", " IsDel=0 AND" + Str).Tables[0];
        gvList.DataBind();
    }
    #endregion

    /// <summary>
    /// 得到当前职位下的人员量
    /// </summary>
    /// <param name="RoleID"></param>
    /// <returns></returns>
    protected int GetUserCount(int RoleID)
    {
        int cnt = 0;
        foreach (DataRow dr in new fensato_BLL.B_Admin_Users().GetList("").Tables[0].Rows)
        {
            // The user's RoleID column holds comma-separated IDs, and matching is per token. For
            // example, role 1 does not match "3,11", because the split gives "3" and "11". Every
            // user row is loaded on each call.
            if (dr["RoleID"].ToString().Split(',').Contains(RoleID.ToString()))
            {
                cnt += 1;
            }
        }
        return cnt;
    }
}
