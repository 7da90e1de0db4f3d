/*
 * Lists, adds, edits and deletes the menu function records whose parent is the ParentID query
 * value. They are shown in the gvList grid. The grid is bound only on first load and after the
 * edit-mode changes. Each add, delete and update first checks its own permission code, calls
 * FunctionsBus, and then registers a script that shows an alert. Add and delete also write a Log
 * row before the alert. Add, delete and most update outcomes also reload default.aspx, and a
 * denied permission goes back in history.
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
using Library.Common;
using Utility;

public partial class Module_SystemApp_ModuleManage_Default : CheckPage
{
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip this block, so the grid keeps its view-state rows unless a handler
        // rebinds it.
        if (!IsPostBack)
        {
            // ParentID 0 has no parent record to look up, and an unknown one finds none, so the label
            // keeps its default text.
            if (ParentID != 0)
            {

                Functions funs = FunctionsBus.GetObject(ParentID);
                if (funs != null) lb_ParentName.Text = funs.FunctionName;
            }
            BindData();
        }

    }
    /// <summary>
    /// 分页获取数据
    /// </summary>
    protected void BindData()
    {
        // A page size of int.MaxValue with page index 1 returns every child of ParentID in one
        // page, so paging is effectively off.
        PagerParam pager = new PagerParam();
        pager.PageSize = int.MaxValue;
        pager.PageIndex = 1;
        // ParentID is an int, so the filter text is only digits, e.g. ParentID 5 gives "ParentID =
        // 5".
        pager.Where = string.Format("ParentID = {0}", ParentID);
        // totalCount is required by the out parameter but is not read afterwards.
        int totalCount = 0;
        DataSet dt = FunctionsBus.GetDataList(pager, out totalCount);
        gvList.DataSource = dt;
        gvList.DataBind();
    }
    /// <summary>
    /// 添加菜单
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M002F001"))
        {
            // The trimmed code is checked against existing records before insert, so a duplicate
            // code only shows an alert and nothing is saved.
            if (!FunctionsBus.CheckFunctionCodeExist(txtFunCode.Text.Trim()))
            {
                Functions fun = new Functions();
                fun.ParentID = ParentID;
                fun.Description = "";
                fun.FunctionCode = txtFunCode.Text.Trim();
                fun.FunctionName = txtFunName.Text.Trim();
                // Only the dropdown value "1" maps to true, and any other value maps to false.
                fun.IsShow = ddlIsShow.SelectedValue == "1";
                fun.IsSystem = ddlType.SelectedValue == "1";
                // New records always start at order 1, and the row editor can change this later.
                fun.OrderID = 1;
                fun.Url = txtUrl.Text.Trim();
                // An Insert result greater than zero counts as success, and only then is the log
                // written.
                if (FunctionsBus.Insert(fun) > 0)
                {
                    //日志保存
                    Log log = new Log();
                    log.Description = "帐号： " + User.Identity.Name + ",添加了一个菜单成功;功能名称是：" + txtFunName.Text.Trim() + ",功能代码为：" + txtFunCode.Text.Trim();
                    log.IP = WebHelper.GetIPAddress();
                    log.LonginTime = DateTime.Now;
                    log.Page = WebHelper.GetRawUrl();
                    log.UserID = User.Identity.Name;
                    LogBus.Insert(log);
                    // The reload keeps the same ParentID so the new child shows in the list. The
                    // failure branch reloads without it, which falls back to ParentID 0.
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加菜单成功');window.navigate('default.aspx?ParentID=" + ParentID + "')</script>");
                }
                else { ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加菜单失败');window.navigate('default.aspx');</script>"); ; }
            }
            else ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('您输入的功能代码已存在，请重新输入');</script>");

        }
        else { ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>"); }
    }
    /// <summary>
    /// 获取父ID
    /// </summary>
    public int ParentID
    {
        get
        {
            // The value is read from the request on every access, and 0 is passed as the default.
            return WebHelper.GetIntParam(Request, "ParentID", 0);
        }
    }
    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M002F003"))
        {

            int index = e.RowIndex;
            // The record id comes from the hfID hidden field in the row template. Convert.ToInt32
            // throws if its value is not numeric.
            HiddenField hf_ID = (HiddenField)gvList.Rows[index].FindControl("hfID");
            FunctionsBus.Delete(Convert.ToInt32(hf_ID.Value));
            //日志保存
            Log log = new Log();
            log.Description = "帐号： " + User.Identity.Name + ", 删除模块编号：【" + hf_ID.Value + "】成功!其下子模块也将删除";
            log.IP = WebHelper.GetIPAddress();
            log.LonginTime = DateTime.Now;
            log.Page = WebHelper.GetRawUrl();
            log.UserID = User.Identity.Name;
            LogBus.Insert(log);
            // The reload carries no ParentID, so the list returns to the ParentID 0 level.
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script> alert('删除菜单成功！');window.navigate('default.aspx');</script>");
        }
        else { ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>"); }
    }
    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {
        // EditIndex only takes effect when the grid is rebound, because Page_Load does not bind on
        // postback.
        gvList.EditIndex = e.NewEditIndex;
        BindData();
    }
    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // An EditIndex of -1 puts every row back into read-only mode.
        gvList.EditIndex = -1;
        BindData();
    }
    /// <summary>
    /// 修改模块
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M002F002"))
        {
            int index = e.RowIndex;
            HiddenField hf_ID = (HiddenField)gvList.Rows[index].FindControl("hfID");
            TextBox txtUrlName = (TextBox)gvList.Rows[index].FindControl("txtUrlName");
            TextBox txtModelName = (TextBox)gvList.Rows[index].FindControl("txtModelName");
            TextBox txtOrderID = (TextBox)gvList.Rows[index].FindControl("txtOrderID");
            int orderid;
            // A non-numeric order falls back to 1. For example, "abc" gives 1 and " 3 " gives 3.
            if (!int.TryParse(txtOrderID.Text.Trim(), out orderid))
            {
                orderid = 1;
            }
            DropDownList ddlType = (DropDownList)gvList.Rows[index].FindControl("ddlIsFunction");
            DropDownList ddlIsShow = (DropDownList)gvList.Rows[index].FindControl("ddlIsShow");
            bool issystem = false;
            if (ddlType.SelectedValue == "1") issystem = true;
            bool isshow = false;
            if (ddlIsShow.SelectedValue == "1") isshow = true;
            int id = Convert.ToInt32(hf_ID.Value);
            // The freshly loaded record is stored in ViewState and read back from it. If GetObject
            // returns null, a record stored there on an earlier postback is used instead.
            Functions fun = FunctionsBus.GetObject(id);
            if (fun != null)
            {
                ViewState["TempFunction"] = fun;
            }
            Functions model = (Functions)ViewState["TempFunction"];
            // Only these five fields are overwritten. FunctionCode, ParentID and Description keep
            // their loaded values.
            model.FunctionName = txtModelName.Text.Trim();
            model.Url = txtUrlName.Text.Trim();
            model.OrderID = orderid;
            model.IsSystem = issystem;
            model.IsShow = isshow;
            // The Update result is not checked, so the success alert below is always registered.
            FunctionsBus.Update(model);

            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script> alert('修改模块编号：【" + id + "】成功!！');window.navigate('default.aspx');</script>");
        }
        else { ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>"); }
    }
}
