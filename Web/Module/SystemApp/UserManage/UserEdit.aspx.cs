/*
 * Edits an existing user identified by the UserID query parameter. On first load, and only if the
 * page permission check passes, it fills the department and role lists and then loads the user
 * into the form, keeping the loaded Users object in ViewState. On update it checks the permission
 * again and requires real list selections. It then copies the form values onto that stored object,
 * saves it and writes a log entry. Finally it replaces the user's privileges with a copy of the
 * selected role's privileges.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections;

using RtSoft.WebControls;
using Library;
using Utility;
using Library.Model;
using Library.BLL;

public partial class Module_SystemApp_UserManage_UserEdit : CheckPage
{
    /// <summary>
    /// Filled only by initValues during an update; holds RolePrivilege items for the selected role.
    /// </summary>
    ArrayList list = new ArrayList();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            // UserID is empty when the query parameter is absent, so the page refuses to load
            // without it.
            if (this.UserID != "")
            {
                if (UsersBus.CheckPagePermission("S001M001F002"))
                {
                    // Both lists are bound before OnStart, because OnStart sets SelectedValue,
                    // which needs the matching items to exist.
                    BindDepart();
                    BindRole();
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

    private void initValues()
    {
        #region 获取当前职位的权限列表
        PagerParam param = new PagerParam();
        // Relies on btnUpdate_Click having already rejected the non-numeric placeholder item,
        // which would make Convert.ToInt32 throw.
        param.Where = string.Format("RoleID = {0}", Convert.ToInt32(this.ddlRole.SelectedValue));
        param.OrderField = "FunctionCode";
        param.OrderType = Order.Asc;
        int count = 0;
        list = DataProvider.GetRolePermissionList(param, out count);
        #endregion
    }

    /// <summary>
    /// 更新用户
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M001F002"))
        {
            // The placeholder inserted at index 0 uses its text as its value, so this comparison
            // detects that no department was picked before the value is converted to an int.
            if (this.ddlDepartment.SelectedValue == "请选择部门")
            {
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请选择部门');history.back(-1);</script>");
                return;
            }
            if (this.ddlRole.SelectedValue == "请选择职位")
            {
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请选择职位');history.back(-1);</script>");
                return;
            }
            // The object OnStart stored on first load. Fields the form does not set, such as
            // UserID, keep their loaded values.
            Users users = (Users)this.ViewState["tempUser"];

            users.DepID = Convert.ToInt32(this.ddlDepartment.SelectedValue);
            users.IsLocked = this.ddlState.SelectedValue == "1";
            users.IsSuper = this.ddlType.SelectedValue == "1" ? 1 : 0;

            // The password is rehashed only when the box is ticked. Otherwise the loaded Users
            // object keeps its password value.
            if (this.CheckBox1.Checked)
            {
                users.Password = UsersBus.HashPassword(this.txtPassword.Text.Trim());
            }
            users.RealName = this.txtRealName.Text.Trim();
            users.RoleID = Convert.ToInt32(this.ddlRole.SelectedValue);
            UsersBus.Update(users);

            Log log = new Log();
            log.Description = "修改用户：[" + this.txtUserName.Text.Trim() + "]成功";
            log.IP = WebHelper.GetIPAddress();
            log.LonginTime = DateTime.Now;
            log.Page = WebHelper.GetRawUrl();
            log.UserID = WebHelper.Get_UserID;
            LogBus.Insert(log);

            this.initValues();//获取职位权限列表
            // Existing privileges are deleted first, so afterwards the user holds exactly the
            // role's entries. For example, a role with three function codes yields three
            // UserPrivilege rows, each with the role's Range.
            UserPrivilegeBus.Delete(users.UserID);
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    RolePrivilege rolePrivilege = (RolePrivilege)list[i];
                    UserPrivilege model = new UserPrivilege();
                    model.UserID = users.UserID;
                    model.FunctionCode = rolePrivilege.FunctionCode;
                    model.Range = rolePrivilege.Range;
                    UserPrivilegeBus.Insert(model);
                }
            }
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('修改用户：[" + this.txtUserName.Text.Trim() + "]成功');window.navigate('default.aspx');</script>");
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>");
        }
    }

    /// <summary>
    /// 启动
    /// </summary>
    private void OnStart()
    {
        Users users = UsersBus.GetObject(UserID);
        this.txtRealName.Text = users.RealName;
        this.txtUserName.Text = users.UserID;
        if (users.IsSuper == 1)
            ddlType.SelectedValue = "1";
        else
            ddlType.SelectedValue = "0";

        if (users.IsLocked)
            ddlState.SelectedValue = "1";
        else
            ddlState.SelectedValue = "0";
        // The value must match a bound DepID item. Binding happens in Page_Load before this call.
        ddlDepartment.SelectedValue = users.DepID.ToString();
        this.ddlRole.SelectedValue = users.RoleID.ToString();
        // Kept in ViewState so the update can modify this same object on postback.
        this.ViewState["tempUser"] = users;
    }

    /// <summary>
    /// 用户名
    /// </summary>
    public string UserID
    {
        get
        {
            // Reads the UserID request parameter, falling back to an empty string when it is
            // missing.
            return WebHelper.GetStringParam(base.Request, "UserID", "");
        }

    }

    /// <summary>
    /// 部门列表
    /// </summary>
    protected void BindDepart()
    {
        this.ddlDepartment.DataTextField = "DepName";
        this.ddlDepartment.DataValueField = "DepID";
        int count = 0;
        this.ddlDepartment.DataSource = DepartmentBus.GetDataList(new PagerParam(), out count);
        this.ddlDepartment.DataBind();
        // Added after DataBind so it stays first, ahead of the bound departments.
        this.ddlDepartment.Items.Insert(0, new ListItem("请选择部门", "请选择部门"));
    }
    
    /// <summary>
    /// 权限列表
    /// </summary>
    protected void BindRole()
    {
        this.ddlRole.DataTextField = "RoleName";
        this.ddlRole.DataValueField = "RoleID";
        int count = 0;
        this.ddlRole.DataSource = RoleBus.GetDataList(new PagerParam(), out count);
        this.ddlRole.DataBind();
        this.ddlRole.Items.Insert(0, new ListItem("请选择职位", "请选择职位"));
    }
}
