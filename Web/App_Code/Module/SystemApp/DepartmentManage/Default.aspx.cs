/*
 * Manages departments in a grid: it lists them filtered by name, adds a new one, and edits or
 * deletes a row in place. Each action checks its own function code first: S001M004F001 to add,
 * S001M004F002 to edit and S001M004F003 to delete. On refusal it alerts and goes back in history.
 * A successful action registers an alert script that reloads default.aspx, which runs Page_Load
 * afresh and rebinds the list. Rows are identified by the hidden field hfID inside each grid row.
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
using Library.Model;
using Utility;
using System.Data.SqlClient;

public class Module_SystemApp_DepartmentManage_Default : CheckPage
{
    protected GridView gvList;
    protected RtSoft.WebControls.TabOptionItem Tab1;
    protected TextBox txtDepartMentName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Button btnInsert;
    protected RtSoft.WebControls.TabOptionItem Tab2;
    protected TextBox txtDepNameQuery;
    protected Button btnSelect;
    protected RtSoft.WebControls.TabOptionItem Tab3;
    protected RtSoft.WebControls.TabOptionWebControls Tabs;

    /// <summary>
    /// Hides the inherited Profile with one typed as DefaultProfile; the cast throws if the
    /// context's profile is of another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {

        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {

        get { return Context.ApplicationInstance; }
    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            BindData();
        }
    }

    protected void BindData()
    {
        PagerParam pagerParam = new PagerParam();
        // An empty where leaves the name filter off. The PagerParam defaults of page 1 and a page
        // size of int.MaxValue put every matching department on one page.
        string where = "";

        if (txtDepNameQuery.Text.Trim().Length > 0)
        {
            where += String.Format("DepName like '%{0}%'", txtDepNameQuery.Text.Trim().Replace("'", "''"));
        }

        pagerParam.Where = where;
        int recordCount = 0;
        DataSet list = DepartmentBus.GetDataList(pagerParam, out recordCount);


        gvList.DataSource = list;
        gvList.DataBind();


    }


    protected void btnInsert_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M004F001"))
        {
            Library.Model.Department department = new Library.Model.Department();
            department.DepName = txtDepartMentName.Text.Trim();
            // Every department added here gets ParentID 0.
            department.ParentID = 0;

            if (!DepartmentBus.CheckDepartMentExist(txtDepartMentName.Text.Trim()))
            {
                if (DepartmentBus.Insert(department) > 0)
                {
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加部门成功');window.navigate('default.aspx')</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加部门失败');window.navigate('default.aspx');</script>");
                }

            }
            else
            {
                // There is no reload on a duplicate name, so the typed name stays in the box.
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('您输入的部门名称已存在，请检查后重新输入');</script>");
            }
        }
        else
        { ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>"); }
    }
    protected void btnSelect_Click(object sender, EventArgs e)
    {
        BindData();
        Tabs.SelectIndex = 0;
    }

    protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M004F003"))
        {
            // e.RowIndex is the grid row that was clicked, and it is used to find that row's hfID
            // control.
            int currentRow = e.RowIndex;

            HiddenField hf = (HiddenField)gvList.Rows[currentRow].FindControl("hfID");

            string depName = "未知";

            // The department is read before it is deleted so that its name can go into the log. If
            // it is not found, the name stays 未知 and the delete still runs.
            Library.Model.Department department = DepartmentBus.GetObject(Convert.ToInt32(hf.Value));

            if (department != null)
            {
                depName = department.DepName;
            }
            #region -------插入日志-------

            DepartmentBus.Delete(Convert.ToInt32(hf.Value));
            Library.Model.Log log = new Log();
            // The description takes the user ID from the cached user record, while the log's
            // UserID field takes WebHelper.Get_UserID.
            log.Description = "工号：" + UsersBus.GetUserData.UserID + "删除了部门ID为" + hf.Value + ",部门名称为“" + depName + "”的信息";
            log.IP = WebHelper.GetIPAddress();
            log.LonginTime = System.DateTime.Now;
            log.Page = WebHelper.GetRawUrl();

            log.UserID = WebHelper.Get_UserID;
            LogBus.Insert(log);
            #endregion
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script> alert('删除部门成功！');window.navigate('default.aspx');</script>");



        }
        else
        { ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>"); }
    }

    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {

        // Setting EditIndex and rebinding makes the grid draw this row with its edit template; the
        // cancel handler's -1 returns every row to display.
        gvList.EditIndex = e.NewEditIndex;
        BindData();
    }
    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvList.EditIndex = -1;
        BindData();

    }
    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M004F002"))
        {
            int currentRow = e.RowIndex;
            HiddenField hf = (HiddenField)gvList.Rows[currentRow].FindControl("hfID");
            TextBox NewDepName = (TextBox)gvList.Rows[currentRow].FindControl("DepName");

            Library.Model.Department model = DepartmentBus.GetObject(Convert.ToInt32(hf.Value));

            if (model != null)
            {
                this.ViewState["TempDep"] = model;  // 保存实体，供更新用	                
            }
            // Only DepName is changed; every other field keeps the value held in the entity stored
            // in ViewState, which requires Department to be serializable.
            Library.Model.Department updatemodel = (Library.Model.Department)this.ViewState["TempDep"];
            updatemodel.DepName = NewDepName.Text.Trim();
            DepartmentBus.Update(updatemodel);
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script> alert('修改部门编号：【" + hf.Value + "】成功!！');window.navigate('default.aspx');</script>");
        }
        else
        { ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>"); }
    }
}
