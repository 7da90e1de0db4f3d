/*
 * Lists goods in a paged grid, adds new goods, and deletes one when the page is opened with
 * Delete=True in the query string. Query-string values are read on every request, but the deletion
 * and its log entry run only on the first, non-postback request, after a permission check. Every
 * path ends in BindData. BindData builds the filter from the search box and the pager's current
 * index and size, then gives the pager the total record count.
 */
using System;
using Library.Model;

using Library.BLL;

using Utility;

using System.Data;



public partial class Module_BasicInfo_GoodsManage : CheckPage
{    
    /// <summary>
    /// 操作类型
    /// </summary>
    public string StrDelete = "false";
    /// <summary>
    /// GoodsID
    /// </summary>
    public string StrQ_ID = "0";
    protected void Page_Load(object sender, EventArgs e)
    {
        // GoodsID is read only when Delete is present, so StrQ_ID stays "0" otherwise.
        if (Request.QueryString["Delete"] != null)
        {
            StrDelete = Request.QueryString["Delete"].ToString();
            StrQ_ID = Request.QueryString["GoodsID"].ToString();
        }

        if (!IsPostBack)
        {

            // The comparison is case-sensitive, so only the exact text "True" triggers a delete;
            // any other value just shows the list.
            if (StrDelete == "True")
            {
                if (UsersBus.CheckPagePermission("S005M002F003"))
                {
                    GoodsBus bll = new GoodsBus();
                    // GoodsID must be integer text, because Convert.ToInt32 throws on anything
                    // else.
                    bll.Delete(Convert.ToInt32(StrQ_ID));
                    Log log = new Log();
                    // The description records the acting user's ID, the deleted ID and the
                    // GoodsName query value, so a delete link needs GoodsID, Delete and GoodsName.
                    log.Description = "工号：" + UsersBus.GetUserData.UserID + "删除了货品ID为" + StrQ_ID + ",货品名称为“" + Request.QueryString["GoodsName"].ToString() + "”的信息";
                    log.IP = WebHelper.GetIPAddress();
                    log.LonginTime = DateTime.Now;
                    log.Page = WebHelper.GetRawUrl();
                    log.UserID = WebHelper.Get_UserID;
                    LogBus.Insert(log);
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('你没有权限操作!');</script>");
                }
            }
            BindData();
        }
    }
    /// <summary>
    /// 添加
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S005M002F001"))
        {
            Goods model = new Goods();
            GoodsBus bll = new GoodsBus();
            model.GoodsName = txtName.Text.Trim();
            model.GoodsSpell = txtPinYing.Text.Trim();

            // Any result from Add that is not positive is reported as a duplicate name; both
            // branches clear the inputs and rebind the grid.
            if (bll.Add(model) > 0)
            {

                lblMes.Text = "添加成功";
                txtName.Text = "";
                txtPinYing.Text = "";
                BindData();
            }
            else
            {
                lblMes.Text = "货品名称已存在";
                txtName.Text = "";
                txtPinYing.Text = "";
                BindData();
            }
        }
        else
        {
            lblMes.Text = "你没有权限操作";
            BindData();
        }
    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void BindData()
    {
        Goods model = SelectParam();
        PagerParam param = new PagerParam();
        param.PageIndex = AspNetPager1.CurrentPageIndex;
        param.PageSize = AspNetPager1.PageSize;
        int totalRecords = 0;
        GoodsBus bll = new GoodsBus();
        // GetDataList fills totalRecords by ref, and the pager uses it to work out its page count.
        DataSet dsTemp = bll.GetDataList(model, param, ref totalRecords);
        AspNetPager1.RecordCount = totalRecords;
        gvList.DataSource = dsTemp;
        gvList.DataBind();
    }
    /// <summary>
    /// The pager has already set its new CurrentPageIndex, so rebinding shows that page.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        BindData();

    }
    #region 查询条件
    /// <summary>
    /// 查询条件
    /// </summary>
    protected Goods SelectParam()
    {
        Goods model = new Goods();
        // An empty box leaves GoodsName unset, giving an unfiltered list; a box holding only
        // spaces passes this check and is trimmed to empty.
        if (txtGoodsName.Text != "")
        {
            model.GoodsName = txtGoodsName.Text.Trim();
        }
        return model;
    }
    #endregion
}
