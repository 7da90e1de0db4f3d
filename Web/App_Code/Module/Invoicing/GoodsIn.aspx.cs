/*
 * Records goods received into stock and shows them as a paged grid, with adding and deleting on
 * the same page. On the first request, Page_Load reads the Delete and InID query values. If Delete
 * is "True" and the user has permission, it deletes that record, but only when the remaining stock
 * at the record's price still covers its quantity, and it logs the deletion. It then fills the
 * unit, user and supplier lists, sets today's date and binds the grid. btnAdd_Click builds a
 * record from the form, creating the goods by name when none matches, and requires both a supplier
 * unit and a contact, whose list ddlsupply_SelectedIndexChanged fills. Every handler ends by
 * calling BindData so the grid reflects the current state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using Utility;
using Library.Model;
using Library.BLL;

public partial class Module_Invoicing_GoodsIn : CheckPage
{
    /// <summary>
    /// Only the exact, case-sensitive string "True" triggers a delete, so any other Delete value
    /// just shows the page.
    /// </summary>
    public string StrDelete = "false";
    public string StrQ_ID = "0";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["Delete"] != null)
        {
            StrDelete = Request.QueryString["Delete"].ToString();
            // InID is read only when Delete is present.
            StrQ_ID = Request.QueryString["InID"].ToString();
        }

        // The query string stays on the form's postback URL, so this guard keeps paging or adding
        // from repeating the delete.
        if (!Page.IsPostBack)
        {
            if (StrDelete == "True")
            {
                if (UsersBus.CheckPagePermission("S004M001F003"))
                {
                    GoodsInBus bll = new GoodsInBus();
                    GoodsIn Model_GoodsIn = bll.GetModel(Convert.ToInt32(StrQ_ID));
                    if (Model_GoodsIn != null)
                    {
                        // Remaining stock for this goods item at this exact price. For example, 10
                        // remaining against a record of 8 allows the delete, while 5 remaining
                        // refuses it with an alert.
                        decimal shengyu = bll.GetShengYuKuCunByPrice(Model_GoodsIn.GoodsID, Model_GoodsIn.InPrice);
                        if (shengyu >= Model_GoodsIn.Number)
                        {
                            bll.Delete(Convert.ToInt32(StrQ_ID));
                            // The log entry records the user ID, IP address, page URL and time of
                            // the deletion.
                            Library.Model.Log logmodel = new Library.Model.Log();
                            logmodel.Description = "工号：" + UsersBus.GetUserData.UserID + "删除了食堂入库ID为" + StrQ_ID + "的信息";
                            logmodel.IP = WebHelper.GetIPAddress();
                            logmodel.LonginTime = System.DateTime.Now;
                            logmodel.Page = WebHelper.GetRawUrl();
                            logmodel.UserID = WebHelper.Get_UserID;
                            LogBus.Insert(logmodel);
                        }
                        else
                        {
                            Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('对应价格的库存不足,不可以删除!');</script>");
                        }
                    }
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('你没有权限操作!');</script>");
                }
            }
            // Binding runs after any delete, so the grid never shows the removed row.
            DanWei();
            CaiGouBind();
            JinShouRenBind();
            SupplyBind();
            // The short date string uses the server culture and is parsed back in btnAdd_Click by
            // Convert.ToDateTime.
            txtAddTime.Text = DateTime.Now.ToShortDateString();
            BindData();
        }
    }

    protected void DanWei()
    {

        DropdownManager.BindNoChoose(ddldanwei, "货物单位");
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S004M001F001"))
        {
            GoodsIn Model = new GoodsIn();
            GoodsBus goodsBus = new GoodsBus();
            GoodsInBus bll = new GoodsInBus();

            // The date is parsed before anything else, so unparseable text throws before any goods
            // lookup or insert.
            Model.AddTime = Convert.ToDateTime(txtAddTime.Text.Trim());
            if (txtGoodsName.Text.Trim() != "")
            {
                // GetGoodsID returns 0 when no goods has this name. A new goods row is then added
                // with a spelling from StrToPinyin, and GoodsID stays 0 if that Add does not
                // return a positive ID.
                Model.GoodsID = goodsBus.GetGoodsID(txtGoodsName.Text.Trim());
                if (Model.GoodsID == 0)
                {
                    Goods goodsmodel = new Goods();
                    goodsmodel.GoodsName = txtGoodsName.Text.Trim();
                    goodsmodel.GoodsSpell = StrToPinyin.GetChineseSpell(txtGoodsName.Text.Trim());
                    int id = goodsBus.Add(goodsmodel);
                    if (id > 0)
                    {
                        Model.GoodsID = id;
                    }
                    else
                    {

                        Model.GoodsID = 0;
                    }
                }
            }
            else
            {
                Model.GoodsID = 0;
            }
            Model.GoodsUnit = ddldanwei.SelectedValue;
            // Empty quantity and price become 0. Non-numeric text makes Convert.ToDecimal throw.
            if (txtNumber.Text.Trim().Length > 0)
            {
                Model.Number = Convert.ToDecimal(txtNumber.Text.Trim());
            }
            else
            {
                Model.Number = 0.0M;
            }
            if (txtPrice.Text.Trim().Length > 0)
            {
                Model.InPrice = Convert.ToDecimal(txtPrice.Text.Trim());
            }
            else
            {
                Model.InPrice = 0.0M;
            }

            // Both lists carry user UID values from the same source, so each converts to an int.
            Model.CaiGouID = Convert.ToInt32(ddlCaiGouID.SelectedValue);
            Model.PersonID = Convert.ToInt32(ddlJinShouRen.SelectedValue);            
            Model.Remarks = txtRemarks.Text.Trim();
            // An empty value means a list's placeholder is still selected. Either missing choice
            // shows an alert, rebinds the grid and returns without saving.
            if (ddlsupply.SelectedValue != "")
            {
                if (ddlMan.SelectedValue != "")
                {
                    Model.SupplyName = ddlsupply.SelectedValue;
                    Model.ContactMan = ddlMan.SelectedValue;
                    // A positive return from Add counts as success.
                    if (bll.Add(Model) > 0)
                    {
                        lblMes.Text = "添加成功";
                        BindData();
                    }
                    else
                    {
                        lblMes.Text = "添加失败";
                        BindData();
                    }
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "user", "<script>alert('请选择供货人');</script>");
                    BindData();
                    return;
                }
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "user", "<script>alert('请选择供货单位');</script>");
                BindData();
                return;
            }
        }
        else
        {
            lblMes.Text = "你没有权限操作";
            BindData();
        }
    }

    #region 绑定下拉列表
    protected void CaiGouBind()
    {
        // Shows each user's UR text and submits its UID.
        ddlCaiGouID.DataTextField = "UR";
        ddlCaiGouID.DataValueField = "UID";

        ddlCaiGouID.DataSource = UsersBus.GetDataList();
        ddlCaiGouID.DataBind();
    }
    protected void JinShouRenBind()
    {
        ddlJinShouRen.DataTextField = "UR";
        ddlJinShouRen.DataValueField = "UID";
        ddlJinShouRen.DataSource = UsersBus.GetDataList();
        ddlJinShouRen.DataBind();
    }

    protected void SupplyBind()
    {
        ProviderBus bll = new ProviderBus();
        ddlsupply.DataTextField = "ProvideUnit";
        ddlsupply.DataValueField = "ProvideUnit";
        ddlsupply.DataSource = bll.GetList();
        ddlsupply.DataBind();
        // The placeholder is inserted after DataBind so it stays first. Its empty value is what
        // btnAdd_Click treats as no choice.
        ddlsupply.Items.Insert(0, new ListItem("请选择供货单位", ""));
    }

    protected void ddlsupply_SelectedIndexChanged(object sender, EventArgs e)
    {
        ProviderBus bll = new ProviderBus();
        PagerParam PagerModel = new PagerParam();
        // Single quotes in the unit name are doubled before it is embedded in the filter string.
        PagerModel.Where = "ProvideUnit='" + ddlsupply.SelectedValue.Replace("'", "''") + "'";
        ddlMan.DataTextField = "ProvideName";
        ddlMan.DataValueField = "ProvideName";
        int RecordCount = 0;
        ddlMan.DataSource = bll.GetDataList(PagerModel, ref RecordCount);
        ddlMan.DataBind();
        // Changing the unit resets the contact to the empty placeholder, so a contact must be
        // chosen again before adding.
        ddlMan.Items.Insert(0, new ListItem("请选择供货人", ""));
        BindData();
    }
    #endregion 

    #region 分页函数
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // The pager has already moved to the new page, so rebinding fetches that page.
        BindData();
    }
    #endregion

    #region 绑定数据
    protected void BindData()
    {
        PagerParam PagerModel = new PagerParam();//取得分页参数
        // Page index and size come from the pager. The returned RecordCount is written back so the
        // pager can work out the page count.
        PagerModel.PageIndex = this.AspNetPager1.CurrentPageIndex;
        PagerModel.PageSize = this.AspNetPager1.PageSize;
        int RecordCount = 0;
        
        GoodsInBus bll = new GoodsInBus();
        DataSet ds = bll.GetDataViewList(PagerModel, out RecordCount);

        AspNetPager1.RecordCount = RecordCount;
        gvList.DataSource = ds;
        gvList.DataBind();
    }
    #endregion

}
