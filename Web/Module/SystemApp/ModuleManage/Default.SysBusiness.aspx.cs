/*
 * Lists the child modules of one parent module and lets the user add, inline-edit and delete them.
 * The parent is the ParentID query value, or 0 when it is absent. Every handler saves through the
 * ISysFunction repository or ModuleBusiness and then writes a log entry. After that it either
 * redirects back to the same URL or rebinds gvList from GetChildrenByParentId, so the grid always
 * shows the same parent's children.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SysDao;
using SysModel;
using SysCommon;
using RtSoft.Plugin.Common;
using SysBusiness;
using RtSoft.Plugin.DAO;
using RtSoft.Plugin.BasicInterface;

public partial class Module_SystemApp_ModuleManage_Default : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request matters because, on postbacks, the grid handlers below
        // rebind the list themselves after changing it.
        if (!Page.IsPostBack)
        {
            BindGirdView();
        }
    }

    #region 从数据库中查询出数据绑定到控件
    /// <summary>
    /// 从数据库中查询出数据绑定到控件
    /// </summary>
    private void BindGirdView()
    {
        // Any request carrying an "id" query value is redirected to Default.aspx with no query
        // string, so the grid is never bound for it.
        bool isFun = Request.QueryString["id"] != null;
        if (isFun)
        {
            Response.Redirect("~/Module/SystemApp/ModuleManage/Default.aspx");
            return;
        }

        string menuName = " ";
        string id = "0";
        // Without ParentID, id stays "0", so the top-level modules are listed and lb_ParentName
        // keeps its markup text.
        if (Request.QueryString["ParentID"] != null)
        {
            id = Request.QueryString["ParentID"];
            menuName = Request.QueryString["MenuName"];
            lb_ParentName.Text = HttpUtility.HtmlEncode(menuName);
        }
        // A non-numeric ParentID makes Convert.ToInt32 throw a FormatException.
        int parentId = Convert.ToInt32(id);

        gvList.DataSource = ModuleBusiness.GetChildrenByParentId(parentId);
        gvList.DataBind();
    }

    /// <summary>
    /// 获取父模块ID
    /// </summary>
    private int GetParentId()
    {
        // Uses the same ParentID parsing as BindGirdView, so the edit, cancel, update and delete
        // handlers rebind the very list the page first showed.
        int parentId = 0;
        if (Request.QueryString["ParentID"] != null)
        {
            parentId = Convert.ToInt32(Request.QueryString["ParentID"]);
        }
        return parentId;
    }
    #endregion

    #region 添加
    /// <summary>
    /// 新增查询
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Name and code are both required; if either is empty, the click does nothing and gives no
        // message.
        if (string.IsNullOrEmpty(txtFunName.Text) || string.IsNullOrEmpty(txtFunCode.Text))
        {
            return;
        }
        SysFunction sysFunc = new SysFunction();
        //获取父模块ID
        int parentId = 0;
        if (Request.QueryString["ParentID"] != null)
        {
            parentId = Convert.ToInt32(Request.QueryString["ParentID"]);
        }
        //父模块
        sysFunc.ParentID = parentId;
        //模块名称
        sysFunc.FunctionName = txtFunName.Text;
        //模块编码
        sysFunc.FunctionCode = txtFunCode.Text;
        //链接地址
        sysFunc.Url = txtUrl.Text;
        //类型
        sysFunc.IsSystem = (ddlType.SelectedValue == "0" ? false : true);
        //是否显示
        sysFunc.IsShow = (ddlIsShow.SelectedValue == "1" ? true : false);
        // Every new module starts with order 1000; it can be changed later through the grid's
        // order column.
        sysFunc.OrderID = 1000;

        //插入数据库
        Current<ISysFunction>.Repository.Insert(sysFunc);


        nLog.SysLogger.WriteLog(CurrentUser.UserName, "模块管理", "模块添加");
        // Redirecting to the same URL, query string included, reloads the page as a GET. The grid
        // then shows the new row under the same parent, and a refresh does not post the form
        // again.
        Response.Redirect(Request.Url.ToString());
    }
    #endregion

    #region 编辑
    /// <summary>
    /// 编辑行时细节设置
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {
        // Setting the edit index before rebinding makes that row render with its edit controls.
        gvList.EditIndex = e.NewEditIndex;
        gvList.DataSource = ModuleBusiness.GetChildrenByParentId(GetParentId());
        gvList.DataBind();
    }
    /// <summary>
    /// 修改和取消功能
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvList.EditIndex = -1;
        btnAdd.Text = "添加";
        gvList.DataSource = ModuleBusiness.GetChildrenByParentId(GetParentId());
        gvList.DataBind();
    }
    //确认修改
    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        //数据ID
        int funID = Convert.ToInt32(((HiddenField)gvList.Rows[e.RowIndex].Cells[1].Controls[3]).Value);
        //排序
        int orderID = 0;//排序为空时将其设置为0，不为空时将页面获得的值对其转换
        // The edit controls are found by cell and control position, so the grid's column layout
        // must match these indexes. An empty order box gives 0, and "7" gives 7.
        if (((TextBox)gvList.Rows[e.RowIndex].Cells[5].Controls[1]).Text == "" || ((TextBox)gvList.Rows[e.RowIndex].Cells[5].Controls[1]).Text == null)
        {
            orderID = 0;
        }
        else
        {
            // Text that is not a number throws a FormatException here, and the record is not
            // saved.
            orderID = Convert.ToInt32(((TextBox)gvList.Rows[e.RowIndex].Cells[5].Controls[1]).Text);
        }

        //栏目名称
        string menuName = ((TextBox)gvList.Rows[e.RowIndex].Cells[1].Controls[1]).Text;

        //地址
        string urlName = ((TextBox)gvList.Rows[e.RowIndex].Cells[2].Controls[1]).Text;
        //类型
        bool isFun = (((DropDownList)gvList.Rows[e.RowIndex].Cells[3].Controls[1]).SelectedValue == "1" ? true : false);
        //是否显示
        bool isShow = (((DropDownList)gvList.Rows[e.RowIndex].Cells[4].Controls[1]).SelectedValue == "1" ? true : false);

        // Only name, order, URL, visibility and type are overwritten on the loaded record;
        // FunctionCode and ParentID keep their stored values.
        var model = Current<ISysFunction>.Repository.GetById(funID);

        model.FunctionName = menuName;
        model.OrderID = orderID;
        model.Url = urlName;
        model.IsShow = isShow;
        model.IsSystem = isFun;

        Current<ISysFunction>.Repository.Update(model);

        //写入日志
        nLog.SysLogger.WriteLog(CurrentUser.UserName, "模块管理", "模块编辑");

        // Clearing the edit index before rebinding returns the saved row to read-only display.
        gvList.EditIndex = -1;

        btnAdd.Text = "添加";
        gvList.DataSource = ModuleBusiness.GetChildrenByParentId(GetParentId());
        gvList.DataBind();
    }
    #endregion

    #region 删除
    /// <summary>
    /// 删除事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The id is read from a hidden field in cell 1, then converted to an int and passed to
        // ModuleBusiness.DeleteModule.
        string id = ((HiddenField)gvList.Rows[e.RowIndex].Cells[1].Controls[1]).Value;

        ModuleBusiness.DeleteModule(Convert.ToInt32(id));

        //写入日志
        nLog.SysLogger.WriteLog(CurrentUser.UserName, "模块管理", "模块删除");

        gvList.EditIndex = -1;
        btnAdd.Text = "添加";
        gvList.DataSource = ModuleBusiness.GetChildrenByParentId(GetParentId());
        gvList.DataBind();
    }
    #endregion
}
