/*
 * Edits one stock-out record, chosen by the OutID query parameter. On the first request it loads
 * the record, fills the unit, user and department lists, sets the form from the record and keeps
 * the record in ViewState. On update it checks the page permission and the goods name. Inside a
 * transaction it then deletes the stored record, checks the remaining stock and adds the quantity
 * back as rows split across inbound price tiers. A log entry is written after the commit.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
using Library.BLL;
using Library.Model;



public class Module_Invoicing_GoodOutEdit : CheckPage, System.Web.SessionState.IRequiresSessionState
{
    protected ScriptManager ScriptManager1;
    protected TextBox txtGoodsName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender2;
    protected DropDownList ddldanwei;
    protected TextBox txtAddTime;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox txtNumber;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected RangeValidator RangeValidator1;
    protected DropDownList ddlLingYongID;
    protected DropDownList ddlDepartmentID;
    protected DropDownList ddlJinShouRen;
    protected TextBox txtRemarks;
    protected Label lblMes;
    protected Button btnUpdate;
    protected RtSoft.WebControls.TabOptionItem TabOption1;
    protected RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;

    /// <summary>
    /// 描述:页面引发 Load 事件时发生
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request with a nonzero OutID; on postbacks the controls keep
        // their posted values.
        if (!IsPostBack&&OutID!=0)
        {
            GoodsOutBus goodsOutBus = new GoodsOutBus();
            Library.Model.GoodsOut goodsOutModel = goodsOutBus.GetModel(OutID);
            if (goodsOutModel != null)
            {
                // The lists are bound before the SelectedValue assignments below, so the stored
                // values can be matched to list items.
                LingYongIDBind();
                JinShouRenBind();
                DepartmentIDBind();
                DanWei();
                GoodsBus goodsbus = new GoodsBus();
                // The name is looked up from GoodsID; if no goods row is found the name box stays
                // empty.
                Library.Model.Goods goodsmodel = goodsbus.GetModel(goodsOutModel.GoodsID);
                if(goodsmodel!=null)
                {
                    this.txtGoodsName.Text = goodsmodel.GoodsName;
                }
                this.ddldanwei.SelectedValue = goodsOutModel.GoodsUnit;
                this.txtAddTime.Text = goodsOutModel.AddTime.ToShortDateString();
                this.txtNumber.Text = goodsOutModel.Number.ToString();
                this.ddlLingYongID.SelectedValue = goodsOutModel.LingYongID.ToString();
                this.ddlJinShouRen.SelectedValue = goodsOutModel.PersonID.ToString();
                this.ddlDepartmentID.SelectedValue = goodsOutModel.DepartmentID.ToString ();
                this.txtRemarks.Text = goodsOutModel.Remarks;
               
                // btnUpdate_Click reads this object back and overwrites its fields from the form,
                // so fields not shown on the form keep their stored values.
                ViewState["temp"] = goodsOutModel;
            }
        }
    }
    protected  void DanWei()
    {
        // Fills the unit list from a named category through DropdownManager.BindNoChoose.
        DropdownManager.BindNoChoose(ddldanwei, "货物单位");
    }

    protected void LingYongIDBind()
    {
        // The recipient list and the handler list below are bound to the same user list, shown by
        // UR and valued by UID.
        this.ddlLingYongID.DataTextField = "UR";
        this.ddlLingYongID.DataValueField = "UID";
        this.ddlLingYongID.DataSource = UsersBus.GetDataList();
        this.ddlLingYongID.DataBind();
    }

    protected void DepartmentIDBind()
    {
        // T receives the count that GetDataList returns through its out parameter; the pager is
        // passed with default settings.
        int T = 0;
        this.ddlDepartmentID.DataTextField = "DepName";
        this.ddlDepartmentID.DataValueField = "DepID";
        this.ddlDepartmentID.DataSource = DepartmentBus.GetDataList(new Utility.PagerParam(), out T);
        this.ddlDepartmentID.DataBind();
    }

    protected void JinShouRenBind()
    {

        this.ddlJinShouRen.DataTextField = "UR";
        this.ddlJinShouRen.DataValueField = "UID";
        this.ddlJinShouRen.DataSource = UsersBus.GetDataList();
        this.ddlJinShouRen.DataBind();

    }


    /// <summary>
    /// 描述: 传参出库ID
    /// </summary>
    public int OutID
    {
        get
        {
            // The value comes from the request's OutID parameter, with 0 passed as the default.
            return Utility.WebHelper.GetIntParam(Request, "OutID", 0);
        }
    }

    /// <summary>
    /// 描述:修改btn
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // The whole edit depends on this permission code; without it the user gets an alert and
        // the same page is reloaded.
        if (UsersBus.CheckPagePermission("S004M002F002"))
        {
            // This is the record stored on the first load; it is edited in place rather than
            // rebuilt.
            Library.Model.GoodsOut goodsOutModel = (Library.Model.GoodsOut)ViewState["temp"];
            Library.BLL.GoodsBus gbus = new Library.BLL.GoodsBus();
            Library.BLL.GoodsInBus goodsInBus = new GoodsInBus();
            GoodsOutBus goodsOutBus=new GoodsOutBus();
            // The trimmed goods name must exist; its ID is then resolved from the same name.
            if (gbus.Exists(txtGoodsName.Text.Trim()))
            {
                goodsOutModel.AddTime = Convert.ToDateTime(txtAddTime.Text.Trim());
                goodsOutModel.Number = Convert.ToDecimal(txtNumber.Text.Trim());
                goodsOutModel.GoodsID = gbus.GetGoodsID(txtGoodsName.Text.Trim());
                goodsOutModel.DepartmentID = Convert.ToInt32(ddlDepartmentID.SelectedValue);
                goodsOutModel.GoodsUnit = ddldanwei.SelectedValue;
                goodsOutModel.LingYongID = Convert.ToInt32(ddlLingYongID.SelectedValue);
                goodsOutModel.PersonID = Convert.ToInt32(ddlJinShouRen.SelectedValue);
                goodsOutModel.Remarks = txtRemarks.Text .Trim();

                // The stored record is taken out first, so the stock below counts its quantity as
                // free again and the booking replaces it; leaving before Commit puts it back.
                using (Utility.Transaction tran = new Utility.Transaction())
                {
                tran.Begin();
                goodsOutBus.Delete(OutID);
                // Because of the delete, this stock figure includes the quantity of the record
                // being edited.
                decimal ShengYuKuCun = goodsInBus.GetShengYuKuCun(goodsOutModel.GoodsID);
                if (goodsOutModel.Number > ShengYuKuCun)
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "user", "<script>alert('剩余库存只有" + ShengYuKuCun + ",出库数量过大');</script>");
                    return;
                }
                // Price tiers are used in the order in which the rows are returned.
                System.Data.DataSet RuKuPriceList = goodsInBus.GetRuKuPriceList(goodsOutModel.GoodsID);
                if (RuKuPriceList.Tables[0].Rows.Count > 0)
                {
                    // num2 is the quantity still to issue, and num1 follows it. Example: 10 units
                    // are requested, tier A has 6 left and tier B has 8. Tier A gives a row of 6
                    // at A's price, leaving 4. Tier B has more than 4, so it gives a row of 4 at
                    // B's price and the loop stops.
                    decimal num1 = goodsOutModel.Number;
                    decimal num2 = goodsOutModel.Number;
                    for (int i = 0; i < RuKuPriceList.Tables[0].Rows.Count; i++)
                    {
                        decimal InPrice = Convert.ToDecimal(RuKuPriceList.Tables[0].Rows[i]["InPrice"]);
                        decimal ShengYuCunByPrice = goodsInBus.GetShengYuKuCunByPrice(goodsOutModel.GoodsID, InPrice);
                        // Tiers with no stock left are skipped without producing a row.
                        if (ShengYuCunByPrice > 0)
                        {
                            // This case is reached when an earlier tier held exactly the remaining
                            // amount: the else branch took it all and left num2 at 0.
                            if (num2 <= 0)
                            {
                                break;
                            }
                            else if (ShengYuCunByPrice > num2)
                            {
                                goodsOutModel.Number = num1;
                                goodsOutModel.OutPrice = InPrice;
                                // Each Add call receives the same model object, with Number and
                                // OutPrice set for the current tier.
                                goodsOutBus.Add(goodsOutModel);
                                num2 = 0;
                                num1 = 0;
                                break;
                            }
                            else
                            {
                                goodsOutModel.Number = ShengYuCunByPrice;
                                goodsOutModel.OutPrice = InPrice;
                                goodsOutBus.Add(goodsOutModel);
                                num2 = num1 - ShengYuCunByPrice;
                                num1 = num2;
                            }


                        }


                    }
                }
                // All deletes and adds take effect together here.
                tran.Commit();
                }
                // The log is written after the transaction and only on the success path.
                Library.Model.Log log = new Library.Model.Log();
                log.Description = "工号：" + UsersBus.GetUserData.UserID + "修改了食堂出库ID为" + OutID + "的信息";
                log.IP = Utility.WebHelper.GetIPAddress();
                log.LonginTime = DateTime.Now;
                log.Page = Utility.WebHelper.GetRawUrl();
                log.UserID = Utility.WebHelper.Get_UserID;
                LogBus.Insert(log);

                // On success, an alert is shown and the page is reloaded with the same OutID, so
                // the form shows the saved data.
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('修改成功');window.navigate('GoodOutEdit.aspx?OutID=" + OutID + "');</script>");
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "user", "<script>alert('仓库中没有该货品');</script>");
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');window.navigate('GoodOutEdit.aspx?OutID=" + OutID + "');</script>");
        }
    }
    /// <summary>
    /// Gives typed access to the current request's profile.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// Returns the application instance of the current request context.
    /// </summary>
    protected new global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    
}
