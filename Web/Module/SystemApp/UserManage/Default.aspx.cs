/*
 * A user-management page that lists users, searches them, adds new ones and locks, unlocks or
 * deletes them from the grid. On the first request it binds the user grid and three drop-downs.
 * Search re-runs BindData with the typed filters, and BindData's row scope comes from the current
 * user's permission range. Adding and each grid command first check a function code through
 * UsersBus.CheckPagePermission. Results reach the browser as alert scripts registered with
 * RegisterStartupScript.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RtSoft.WebControls;
using Library;
using Utility; 
using Library.Model;
using Library.BLL;

    
public partial class Module_SystemApp_UserManage_Default : CheckPage
{
 
 
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are bound only on the first request, because rebinding on a post-back would clear
        // the posted selections before the click handlers read them.
        if (!this.IsPostBack)
        {
            this.BindData();
            this.BindDepart();
            this.BindRole();
            this.BindDepart1();
        }
    }
    /// <summary>
    /// 部门列表初始化
    /// </summary>
    protected void BindDepart()
    {
        // The total from the out parameter is not used here.
        int count = 0;
        this.ddlDepartment.Items.Clear();
        DataSet ds = DepartmentBus.GetDataList(new PagerParam(), out count);
        // The placeholder's value equals its text, and btnAdd_Click compares against that text to
        // detect that no department was chosen.
        this.ddlDepartment.Items.Add(new ListItem("请选择部门", "请选择部门"));
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            this.ddlDepartment.Items.Add(new ListItem(dr["DepName"].ToString(), dr["DepID"].ToString()));
        }

    }
    /// <summary>
    /// Fills the search filter's department list; its placeholder has an empty value, so BindData
    /// adds no DepID clause when it is selected.
    /// </summary>
    protected void BindDepart1()
    {
        this.ddlGroupName.DataTextField = "DepName";
        this.ddlGroupName.DataValueField = "DepID";
        int count = 0;
        this.ddlGroupName.DataSource = DepartmentBus.GetDataList(new PagerParam(), out count);
        this.ddlGroupName.DataBind();
        // The placeholder is inserted after DataBind, because binding replaces the list's items.
        this.ddlGroupName.Items.Insert(0, new ListItem("请选择部门", ""));

    }
    /// <summary>
    /// 职位列表初始化
    /// </summary>
    protected void BindRole()
    {
        int count = 0;
        this.ddlRole.Items.Clear();
        DataSet ds = RoleBus.GetDataList(new PagerParam(), out count);
        // Role placeholder, compared the same way in btnAdd_Click.
        this.ddlRole.Items.Add(new ListItem("请选择职位", "请选择职位"));
        foreach (DataRow dr in ds.Tables[0].Rows)
        {

            this.ddlRole.Items.Add(new ListItem(dr["RoleName"].ToString(), dr["RoleID"].ToString()));
        }

    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    /// 
    protected void BindData()
    {
        PagerParam param = new PagerParam();
        string where = "";

        // Range 0 limits rows to the current user, 1 to that user's department, 2 to all rows, and
        // any other value falls back to the user's own row. For example, range 1 with DepID 5
        // gives "DepID = 5".
        switch (UsersBus.GetPermissionRange())
        {
            case 0:
                where += "UserID = '" + UsersBus.GetUserData.UserID + "'";
                break;
            case 1:
                where += "DepID = " + UsersBus.GetUserData.DepID;
                break;
            case 2:
                where += "1 = 1";
                break;
            default:
                where += "UserID = '" + UsersBus.GetUserData.UserID + "'";
                break;
        }

        // Each filter is appended with " And", so the base clause always has to exist. For
        // example, range 2 with name "li" gives "1 = 1 And UserID like '%li%'". Single quotes in
        // the typed text are doubled.
        if (this.txtUName.Text.Trim().Length > 0)
        {
            where = where + " And UserID like '%" + this.txtUName.Text.Trim().Replace("'", "''") + "%'";
        }
        if (this.txtURealName.Text.Trim().Length > 0)
        {
            where = where + " And RealName like '%" + this.txtURealName.Text.Trim().Replace("'", "''") + "%'";
        }
        // The value comes from BindDepart1's list of DepID values, so Convert.ToInt32 expects a
        // number there.
        if (this.ddlGroupName.SelectedValue != "")
        {
            where = where + " And DepID = " + Convert.ToInt32(this.ddlGroupName.SelectedValue) + "";
        }

        param.Where = where;
        int count = 0;
        DataSet ds = UsersBus.GetDataList(param, out count);
        this.UserList.DataSource = ds;
        this.UserList.DataBind();
    }


    /// <summary>
    /// 添加用户
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // S001M001F001 is the function code for adding. Without it the page shows an alert and
        // goes back.
        if (UsersBus.CheckPagePermission("S001M001F001"))
        {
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
            Users model = new Users();
            model.DepID = Convert.ToInt32(this.ddlDepartment.SelectedValue);
            model.IsLocked = false;
            // A ddlType value of "1" gives IsSuper 1, and any other value gives 0.
            model.IsSuper = this.ddlType.SelectedItem.Value == "1" ? 1 : 0;
            model.LastLoginTime = DateTime.Now;
            model.LoginTimes = 0;
            // Only the hash from UsersBus.HashPassword of the trimmed input is stored.
            model.Password = UsersBus.HashPassword(this.txtPassword.Text.Trim());
            model.RealName = this.txtRealName.Text.Trim();
            model.RoleID = Convert.ToInt32(this.ddlRole.SelectedValue);
            model.UserID = this.txtUserName.Text.Trim();
            // An existing ID stops the insert and only shows an alert, with no navigation, so the
            // form keeps what was entered.
            if (!UsersBus.CheckUserNameExist(this.txtUserName.Text.Trim()))
            {
                // A result greater than 0 is taken as success.
                if (UsersBus.Insert(model) > 0)
                {
                    // Every privilege of the chosen role is copied into its own UserPrivilege row
                    // for the new user, with the same function code and range.
                    System.Collections.Hashtable hash = BusinessFacade.GetGroupPrivilege(model.RoleID); //取出权限表
                    foreach (RolePrivilege rp in hash.Values)
                    {
                        UserPrivilege up = new UserPrivilege();
                        up.UserID = model.UserID;
                        up.FunctionCode = rp.FunctionCode;
                        up.Range = rp.Range;
                        UserPrivilegeBus.Insert(up);
                    }
                    // Navigating back to default.aspx makes a fresh request, which rebinds the
                    // grid with the new user.
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加用户成功');window.navigate('default.aspx');</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加用户失败');window.navigate('default.aspx');</script>");
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('您输入的工号已存在，请检查后重新输入');</script>");

            }
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>");

        }
    }

    /// <summary>
    /// 搜索用户
    /// </summary>
    protected void BnSelect_Click(object sender, EventArgs e)
    {
        this.BindData();
        // Tab 0 is selected after the search.
        this.Tabs.SelectIndex = 0;
    }
    protected void UserList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument holds the row's UserID.
        switch (e.CommandName)
        {
            case "Delete":

                // S001M001F003 permits deletion. Without it the command does nothing and shows no
                // message.
                if (UsersBus.CheckPagePermission("S001M001F003"))
                {
                    UsersBus.Delete(e.CommandArgument.ToString());
                    Log log = new Log();
                    log.Description = "删除员工：【" + e.CommandArgument.ToString() + "】成功!";
                    log.IP = WebHelper.GetIPAddress();
                    log.LonginTime = DateTime.Now;
                    log.Page = WebHelper.GetRawUrl();
                    log.UserID = WebHelper.Get_UserID;
                    LogBus.Insert(log);

                }
                break;
            case "Disable":
                // S001M001F005 permits the lock toggle.
                if (UsersBus.CheckPagePermission("S001M001F005"))
                {
                    LinkButton lk = (LinkButton)(e.CommandSource);
                    // The clicked link's text picks the branch. With text "禁用" the row gets
                    // IsLocked=0 and the log records 启用; any other text sets IsLocked=1 and logs
                    // 禁用.
                    if (lk.Text == "禁用")
                    {
                        // The UserID is passed as parameter @p0 rather than joined into the
                        // condition text.
                        BusinessFacade.UpdateTableFields("sys_Users", "IsLocked=0", "UserID=@p0", e.CommandArgument.ToString());
                        Log log = new Log();
                        log.Description = "启用员工：【" + e.CommandArgument.ToString() + "】成功!";
                        log.IP = WebHelper.GetIPAddress();
                        log.LonginTime = DateTime.Now;
                        log.Page = WebHelper.GetRawUrl();
                        log.UserID = WebHelper.Get_UserID;
                        LogBus.Insert(log);
                    }
                    else
                    {
                        BusinessFacade.UpdateTableFields("sys_Users", "IsLocked=1", "UserID=@p0", e.CommandArgument.ToString());
                        Log log = new Log();
                        log.Description = "禁用员工：【" + e.CommandArgument.ToString() + "】成功!";
                        log.IP = WebHelper.GetIPAddress();
                        log.LonginTime = DateTime.Now;
                        log.Page = WebHelper.GetRawUrl();
                        log.UserID = WebHelper.Get_UserID;
                        LogBus.Insert(log);
                    }
                }
                break;
            default:
                break;
        }
    }

}
