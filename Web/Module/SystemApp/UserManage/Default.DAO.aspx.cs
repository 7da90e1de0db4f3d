/*
 * Lists, adds and searches users on the user-management page. Every request, post-backs included,
 * needs the GPUser session object, or the browser is sent to the logout page. Page_Load binds the
 * full user list through BandData before any button handler runs. btnAdd_Click and BnSelect_Click
 * then rebind the same UserList grid with their own results. btnAdd_Click refuses a user name that
 * already exists; otherwise it saves through UserBus and redirects back to Default.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Library.IDAO;
using Library.BLL;
using Library.DAO;
using Library.Entity;

/// <summary>
/// 用户职位管理功能
/// </summary>
    
public partial class  Module_SystemApp_UserManage_Default: PageBase {

    IUserDao dao = DaoFactory.Create<IUserDao>();

    protected int CurrentDepartmentID = 0;
    protected int CurrentUserID = 0;
    protected Library.Entity.Dept dpentity = null;
    protected void Page_Load(object sender, EventArgs e)
    {
        string uid = Request.QueryString["UserID"];
        if (Session["GPUser"] != null)
        {
            GroupPermission MyUser = (GroupPermission)Session["GPUser"];
            if (MyUser.UserName.UserID == null) return;
            CurrentUserID = MyUser.UserName.UserID;
            if (uid != null)
            {
                // When UserID is in the query string, DepartmentID must be too: Int32.Parse throws
                // on a missing or non-numeric value. dpentity is loaded only for an id above zero.
                int DepID = Int32.Parse(Request.QueryString["DepartmentID"]);
                if (DepID > 0)
                    dpentity = DepartmentBus.GetObject(DepID);
            }
            // BandData also runs on post-backs, so a search or an add first binds the full list
            // and then replaces it.
            BandData();
        }
        else
        {
            Response.Redirect("../../LogOut.aspx");
        }
    }
    //取出部门下所有子部门的ID
    public int[] getlist(int DepartmentId)//找子部门
    {
        List<int> DepList = new List<int>();
        int depID = DepartmentId;

        // The department id goes into the second slot of the nine-value filter list that
        // DepartmentBus.GetInfoByLikeWhere takes. The loop below copies the returned List<int>
        // into an array of the same length and order.
        DepList = DepartmentBus.GetInfoByLikeWhere(new List<int>() { 0, depID, -1, 0, 0, 0, 1, 0, 0 }, null);
        int[] dep = new int[DepList.Count];

        for (int i = 0; i < DepList.Count; i++)
        {
            dep[i] = DepList[i];
        }

        return dep;
    }

    #region//加载用户资料并绑定到列表
    public void BandData()
    {
        string uid = Request.QueryString["UserID"];
        // When a UserID is in the query string, the grid is left unbound.
        if (uid == null)
        {
            int[] deplist = getlist(CurrentDepartmentID);//得到子部门
            
            List<Users> entList = UserBus.GetInfoByLikeWhere(new List<int>(), "DepID");
            UserList.DataSource = entList;
            UserList.DataBind();
            
        }
    }
    #endregion

    #region//添加新用户信息验证用户名的唯一性和添加用户信息

    /// <summary>
    /// 保存新用户信息
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        #region 保存用户信息
        string userName = txtUserName.Text.Trim();
        string RealName = txtRealName.Text.Trim();
        string Password = txtPassword.Text.Trim();
        // int.Parse throws if either drop-down has no numeric selected value, before any check or
        // save takes place.
        int ddlDepartmentItems = int.Parse(ddlDepartment.SelectedValue);
        int ddlRoleItems = int.Parse(ddlRole.SelectedValue);
        bool IsSuper = (ddlType.SelectedValue == "1") ? true : false;

        // A non-empty result means the user name is already taken. The alert then sends the
        // browser back to Default.aspx with nothing saved.
        string name = UserBus.GetUserName(userName);

        if (name.ToString() != "")
        {
            Response.Write("<script>alert('工号已经存在！。');location.href='Default.aspx';</script>");
        }
        else
        {
            UserBus.Add(userName, RealName, 0, Password, 0, true, ddlDepartmentItems, ddlRoleItems, IsSuper, 0, "", false, "", false, "", false, "", false, "", false,0,0);
            CurrentDepartmentID = 0;
            CurrentUserID = 0;
            ddlDepartment.SelectedIndex = 0;
            ddlRole.SelectedIndex = 0;
            ddlType.SelectedIndex = 0;

            BandData();
            // Because of the redirect after the save, a browser refresh reloads the list with a
            // GET rather than posting the form again.
            Response.Redirect("Default.aspx");
        }
        #endregion
    }


    #endregion
    #region//根据工号或姓名查询用户

    /// <summary>
    /// 根据工号或姓名查询用户
    /// </summary>
    protected void BnSelect_Click(object sender, EventArgs e)
    {
        #region//根据用户名或姓名查询用户

        string userName = txtUName.Text.Trim();
        string RealName = txtURealName.Text.Trim();
        int gpname = int.Parse(ddlGroupName.SelectedValue);
        // The selected group id sits in the second of nine slots; the other slots are always zero
        // here.
        List<int> parm = new List<int>() { 0, gpname, 0, 0, 0,0,0,0,0};
        List<Users> entList;
        // The branches test the raw box text, but the filter below uses the trimmed values. A box
        // holding only spaces therefore counts as filled here, yet its trimmed value is empty and
        // never matches, so the result is an empty list.
        if (txtUName.Text == "" && txtURealName.Text == "")
        {
            entList = UserBus.GetInfoByLikeWhere(parm,"UserName");
        }
        else if (txtUName.Text != "" && txtURealName.Text != "")
        {
            if (gpname > 0)
                entList = UserBus.GetInfoByLikeWhere(parm, "UserName|RealName");
            else
                entList = UserBus.FindUser(userName1: userName,realName: RealName);
        }
        else if (txtUName.Text != "")
        {
            parm.Clear();
            parm = new List<int>() { 0, gpname, 0, 0, 0,0,0,0,0};
            entList = UserBus.GetInfoByLikeWhere(parm, "UserName");
        }
        else
        {
            parm.Clear();
            parm = new List<int>() { 0, gpname, 0, 0, 0, 0, 0, 0, 0 };
            entList =  UserBus.GetInfoByLikeWhere(parm, "RealName");
        }

        if (txtUName.Text != "" || txtURealName.Text != ""){
            List<Users> findList = new List<Users>();
            foreach (Users ent in entList)
            {
                // Contains is an ordinal, case-sensitive substring test, and a match on either
                // name is enough. For example, with user name 01 and real name 王, a user whose
                // UName is A01 is kept whatever the real name.
                if ((userName != "" && ent.UName.Contains(userName)) || (RealName != "" && ent.RealName.Contains(RealName)))
                    findList.Add(ent);
            }

            entList = findList;
        }

        UserList.DataSource = entList;
        UserList.DataBind();

        #endregion

    }
    #endregion

}
