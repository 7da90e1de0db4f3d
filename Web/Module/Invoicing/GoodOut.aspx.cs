/*
 * Lists goods-out records with paging, records new outgoing stock, and deletes a record when the
 * query string asks for it. On first load it carries out any requested delete and logs it, fills
 * the unit, recipient, handler and department drop-downs, sets the date to today and binds the
 * grid. Adding checks that the goods name exists and that the quantity does not exceed remaining
 * stock. It then splits the quantity across stock-in price levels and writes one record per price
 * used. Every path ends in BindData, so the grid shows the current page after any change.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using Library.BLL;
using Library.Model;

public partial class Module_Invoicing_GoodOut : CheckPage
{
    /// <summary>
    /// Set from the Delete query value; only the exact text "True" triggers a delete.
    /// </summary>
    public string StrDelete = "false";
    /// <summary>
    /// Id of the record to delete, read from OutID together with Delete.
    /// </summary>
    public string StrQ_ID = "0";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["Delete"] != null)
        {
            StrDelete = Request.QueryString["Delete"].ToString();
            StrQ_ID = Request.QueryString["OutID"].ToString();
        }
        // The delete runs only on the first request, so a later postback from the same URL does
        // not delete again.
        if (!IsPostBack)
        {
            if (StrDelete == "True")
            {
                // Without the permission only an alert is shown, and the drop-downs and list are
                // still bound below.
                if (UsersBus.CheckPagePermission("S004M002F003"))
                {
                    GoodsOutBus bus = new GoodsOutBus();
                    bus.Delete(Convert.ToInt32(StrQ_ID));

                    // Each successful delete writes a log entry with the acting user ID, the
                    // deleted record ID, the client IP, the time and the raw URL.
                    Library.Model.Log model = new Library.Model.Log();
                    model.Description = "工号：" + UsersBus.GetUserData.UserID + "删除了食堂出库ID为" + StrQ_ID + "的信息";
                    model.IP = Utility.WebHelper.GetIPAddress();
                    model.LonginTime = DateTime.Now;
                    model.Page = Utility.WebHelper.GetRawUrl();
                    model.UserID = Utility.WebHelper.Get_UserID;
                    Library.BLL.LogBus.Insert(model);
                }
                else
                {
                    this.Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('你没有权限操作!');</script>");
                }
            }
            DanWei();
            LingYongIDBind();
            JinShouRenBind();
            DepartmentIDBind();
            // ToShortDateString uses the server culture, and btnAdd_Click parses this text back
            // with Convert.ToDateTime under that same culture.
            txtAddTime.Text = DateTime.Now.ToShortDateString();
            BindData();
        }
    }
    protected void DanWei()
    {
        DropdownManager.BindNoChoose(ddldanwei, "货物单位");
    }
    /// <summary>
    /// 领用人绑定
    /// </summary>
    protected void LingYongIDBind()
    {
        ddlLingYongID.DataTextField = "UR";
        ddlLingYongID.DataValueField = "UID";
        ddlLingYongID.DataSource = UsersBus.GetDataList();
        ddlLingYongID.DataBind();
    }
    /// <summary>
    /// 部门绑定
    /// </summary>
    protected void DepartmentIDBind()
    {
        int intRecord = 0;
        ddlDepartmentID.DataTextField = "DepName";
        ddlDepartmentID.DataValueField = "DepID";
        // The department list is fetched with a default PagerParam, and the returned record count
        // is not used.
        ddlDepartmentID.DataSource = DepartmentBus.GetDataList(new Utility.PagerParam(), out intRecord);
        ddlDepartmentID.DataBind();
    }
    /// <summary>
    /// 经手人绑定
    /// </summary>
    protected void JinShouRenBind()
    {
        ddlJinShouRen.DataTextField = "UR";
        ddlJinShouRen.DataValueField = "UID";
        ddlJinShouRen.DataSource = UsersBus.GetDataList();
        ddlJinShouRen.DataBind();
    }


    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S004M002F001"))
        {
            GoodsOut model = new GoodsOut();
            GoodsBus bus = new GoodsBus();
            GoodsInBus goodsInBus = new GoodsInBus();
            GoodsOutBus goodsOutBus = new GoodsOutBus();
            // The goods must exist under the trimmed name; otherwise an alert is shown and no
            // record is written.
            if (bus.Exists(txtGoodsName.Text.Trim()))
            {
                model.AddTime = Convert.ToDateTime(txtAddTime.Text.Trim());
                model.Number = Convert.ToDecimal(txtNumber.Text.Trim());
                model.GoodsID = bus.GetGoodsID(txtGoodsName.Text.Trim());
                model.DepartmentID =Convert.ToInt32 (ddlDepartmentID.SelectedValue);//所属部门
                model.GoodsUnit = ddldanwei.SelectedValue;//货物单位名
                model.LingYongID = Convert.ToInt32(ddlLingYongID.SelectedValue);//领用人
                model.PersonID = Convert.ToInt32(ddlJinShouRen.SelectedValue);//货物处理人
                model.Remarks = txtRemarks.Text.Trim();//备注

                // The total remaining stock is checked first, so a request above it never reaches
                // the price split below.
                decimal num = goodsInBus.GetShengYuKuCun(model.GoodsID);
                if (model.Number > num)
                {
                    this.Page.ClientScript.RegisterStartupScript(GetType(), "user", "<script>alert('剩余库存只有" + num + ",出库数量过大');</script>");
                    BindData();
                    return;
                }

                DataSet ds = goodsInBus.GetRuKuPriceList(model.GoodsID);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The same model is reused, and Number and OutPrice are overwritten before
                    // each Add.
                    decimal num2 = model.Number;//出库值采用此变量运算
                    decimal num3 = model.Number;//此变量为判断条件
                    // Example: a request of 10, with price row A holding 6 and row B holding 8. At
                    // A, 6 is not above 10, so 6 goes out at price A and 4 is left. At B, 8 is
                    // above 4, so 4 goes out at price B and the loop stops. Rows with no remaining
                    // stock are skipped.
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        decimal price = Convert.ToDecimal(ds.Tables[0].Rows[j]["InPrice"]);
                        decimal num1= goodsInBus.GetShengYuKuCunByPrice(model.GoodsID, price);
                        if (num1 > 0)
                        {
                            // This is reached after an earlier level used up exactly the rest,
                            // which leaves num3 at zero.
                            if (num3 <= 0)
                            {
                                break;
                            }
                            else if(num1>num3)
                            {
                                // This level holds more than is left, so the whole remainder goes
                                // out at this price and the split ends.
                                model.Number = num2;
                                model.OutPrice = price;
                                goodsOutBus.Add(model);
                                //clone判断值,处理退出
                                num3 = 0;
                                num2 = 0;
                                break;
                            }
                            else
                            {
                                // This level holds no more than is left, so all of it goes out at
                                // this price and the remainder carries to the next row.
                                model.Number = num1;
                                model.OutPrice = price;
                                goodsOutBus.Add(model);
                                //clone判断值,计算出库存值
                                num3 = num2 - num1;
                                num2 = num3;
                            }
                        }
                    }
                }
                BindData();
            }
            else
            {
                this.Page.ClientScript.RegisterStartupScript(GetType(), "user", "<script>alert('仓库中没有该货品');</script>");
                BindData();
            }
        }
        else
        {
            lblMes.Text = "你没有权限操作";
            BindData();
        }
    }
    #region 分页
    /// <summary>
    /// 页码变化
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    #endregion
    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void BindData()
    {
        // Takes the page index and size from AspNetPager1 and writes the total record count back,
        // so the pager can work out the number of pages.
        Utility.PagerParam param = new Utility.PagerParam();
        //分页
        param.PageIndex = AspNetPager1.CurrentPageIndex;
        param.PageSize = AspNetPager1.PageSize;
        int intRecord = 0;
        GoodsOutBus bus = new GoodsOutBus();
        DataSet ds = bus.GetDataViewList(param, ref intRecord);
        AspNetPager1.RecordCount = intRecord;
        gvList.DataSource = ds;
        gvList.DataBind();
    }
}
