/*
 * Edits one stored goods-in record chosen by the InID query value. On first load Page_Load fills
 * four drop-down lists, writes the record's fields into the form and keeps the record in
 * ViewState. The supplier list's change handler reloads the contact list for the chosen supplier.
 * The update button takes the ViewState record, overwrites its fields from the form and resolves
 * or creates the goods entry by name. It saves only when a supplier and contact are chosen and any
 * lowered quantity is covered by remaining stock, then logs the change and sends a script that
 * reloads the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.BLL;
using Library.Model;
using Utility;

public partial class Module_BasicInfo_GoodsInEdit : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are bound only on the first request with a nonzero InID; on postbacks they keep
        // their items and selections from view state, and an InID of 0 leaves the form empty and
        // stores nothing in ViewState.
        if (!IsPostBack&&InID!=0)
        {
            GoodsInBus goodsInBus = new GoodsInBus();
            GoodsIn goodsIn = goodsInBus.GetModel(InID);
            if (goodsIn != null)
            {
                // The lists are bound before the SelectedValue assignments below so the stored
                // values have items to match.
                CaiGouBind();
                JinShouRenBind();
                DanWei();
                SupplyBind();
                GoodsBus GB = new GoodsBus();
                Goods goods = GB.GetModel(goodsIn.GoodsID);
                if (goods != null)
                {
                    this.txtGoodsName.Text = goods.GoodsName;
                }
                ddldanwei.SelectedValue = goodsIn.GoodsUnit;
                txtAddTime.Text = goodsIn.AddTime.ToShortDateString();
                txtNumber.Text = goodsIn.Number.ToString();
                txtPrice.Text = goodsIn.InPrice.ToString();
                ddlCaiGouID.SelectedValue = goodsIn.CaiGouID.ToString();
                ddlJinShouRen.SelectedValue = goodsIn.PersonID.ToString();
                ddlsupply.SelectedValue = goodsIn.SupplyName;
                // Only the stored contact is added here; the supplier's full contact list is
                // loaded only when ddlsupply_SelectedIndexChanged runs.
                ddlMan.Items.Add(goodsIn.ContactMan);
                txtRemarks.Text = goodsIn.Remarks;
                // btnUpdate_Click edits this stored copy, so any field the form does not set keeps
                // its loaded value.
                ViewState["temp"] = goodsIn;

            }

 
        }
    }
    protected void CaiGouBind()
    {
        ddlCaiGouID.DataTextField = "UR";
        ddlCaiGouID.DataValueField = "UID";
        ddlCaiGouID.DataSource = UsersBus.GetDataList();
        ddlCaiGouID.DataBind();
    }
    /// <summary>
    /// Binds the same user list as CaiGouBind, so the buyer and the handler are picked from the
    /// same users.
    /// </summary>
    protected void JinShouRenBind()
    {
        ddlJinShouRen.DataTextField = "UR";
        ddlJinShouRen.DataValueField = "UID";
        ddlJinShouRen.DataSource = UsersBus.GetDataList();
        ddlJinShouRen.DataBind();
    }
    protected void SupplyBind()
    {
        ProviderBus providerBus = new ProviderBus();
        ddlsupply.DataTextField = "ProvideUnit";
        ddlsupply.DataValueField = "ProvideUnit";
        ddlsupply.DataSource = providerBus.GetList();
        ddlsupply.DataBind();
        // The empty-valued first item is what btnUpdate_Click treats as no supplier chosen.
        ddlsupply.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择供货单位", ""));
    }
    protected void DanWei()
    {
        DropdownManager.BindNoChoose(this.ddldanwei, "货物单位");
    }
    public int InID
    {
        get
        {
            // Read from the query string on every access, with 0 passed as the default value.
            return WebHelper.GetIntParam(Request, "InID", 0);
        }
    }
    protected void ddlsupply_SelectedIndexChanged(object sender, EventArgs e)
    {
        ProviderBus providerBus = new ProviderBus();
        PagerParam objPagerParam = new PagerParam();
        // Single quotes in the supplier name are doubled before the name is placed inside the
        // quoted filter text.
        objPagerParam.Where = "ProvideUnit='"+this.ddlsupply.SelectedValue.Replace("'", "''")+"'";
        this.ddlMan.DataTextField = "ProvideName";
        this.ddlMan.DataValueField = "ProvideName";
        // RecordCount is passed by reference for the paging call and is not used afterwards.
        int RecordCount = 0;
        this.ddlMan.DataSource = providerBus.GetDataList(objPagerParam, ref RecordCount);
        this.ddlMan.DataBind();
        // As with the supplier list, the empty-valued first item means no contact chosen.
        this.ddlMan.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择供货人", ""));
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // The permission check runs before any form value is read.
        if (UsersBus.CheckPagePermission("S004M001F002"))//权限检查
        {
        // Relies on Page_Load having stored the record, which happens only when InID is nonzero
        // and the record was found.
        GoodsIn Gi = (GoodsIn)this.ViewState["temp"];

        GoodsBus GB = new GoodsBus();
        GoodsInBus goodsInBus=new GoodsInBus();
      
       
        // A date text that cannot be parsed makes Convert.ToDateTime throw.
        Gi.AddTime = Convert.ToDateTime(this.txtAddTime.Text.Trim());//日期
        if (this.txtGoodsName.Text.Trim() != "")
        {
            // A known goods name reuses its ID; when the lookup returns 0, a new goods entry with
            // an empty spelling is added, and its ID is used only if Add returns a positive value,
            // otherwise GoodsID stays 0.
            Gi.GoodsID = GB.GetGoodsID(this.txtGoodsName.Text.Trim());
            if(Gi.GoodsID==0)
            {
                Goods GoodsNew=new Goods();
                GoodsNew.GoodsName=this.txtGoodsName.Text.Trim();
                GoodsNew.GoodsSpell="";
                int id = GB.Add(GoodsNew);
                if(id>0)
                {
                    Gi.GoodsID = id;
                }
                else{
                    Gi.GoodsID =0;
                }
                
            }
        }
        else{
            Gi.GoodsID =0;
        }
        Gi.GoodsUnit = this.ddldanwei.SelectedValue;//货物单位
        // A blank quantity or price is saved as 0.
        if (this.txtNumber.Text.Trim().Length > 0)
        {
            Gi.Number = Convert.ToDecimal(this.txtNumber.Text.Trim());//入货数量
        }
        else { Gi.Number = 0; }
        if (this.txtPrice.Text.Trim().Length > 0)
        {
            Gi.InPrice = Convert.ToDecimal(this.txtPrice.Text.Trim());//输入单价
        }
        else { Gi.InPrice = 0; }
        Gi.CaiGouID = Convert.ToInt32(this.ddlCaiGouID.SelectedValue);//采购员ID

        Gi.PersonID = Convert.ToInt32(this.ddlJinShouRen.SelectedValue);//经手人ID
        Gi.Remarks = this.txtRemarks.Text.Trim();//备注
        if (this.ddlsupply.SelectedValue != "")
        {
            if (this.ddlMan.SelectedValue != "")
            {
                Gi.SupplyName = this.ddlsupply.SelectedValue;//供货单位
                Gi.ContactMan = this.ddlMan.SelectedValue;//供货人
                // The record is read again so the stock check compares against the saved quantity,
                // and stock is measured at the saved goods ID and price, not the edited ones.
                GoodsIn GiModel = goodsInBus.GetModel(InID);
                if (GiModel != null)
                {
                    //判断库存够不够
                    decimal KuCun=goodsInBus.GetShengYuKuCunByPrice(GiModel.GoodsID, GiModel.InPrice);
                    // A quantity equal to or above the stored one is saved without a stock check;
                    // only a reduction must be covered by the stock left at the stored goods and price.
                    if (Gi.Number >= GiModel.Number)
                    {

                        //修改
                        goodsInBus.Update(Gi);

                        //写日志
                        Log myLog = new Log();
                        // The description holds the user's ID and the record ID; IP, time, page
                        // and user are recorded alongside.
                        myLog.Description = "工号：" + UsersBus.GetUserData.UserID + "修改了食堂入库ID为" + InID.ToString() + "的信息";
                        myLog.IP = WebHelper.GetIPAddress();
                        myLog.LonginTime = DateTime.Now;
                        myLog.Page = WebHelper.GetRawUrl();
                        myLog.UserID = WebHelper.Get_UserID;
                        LogBus.Insert(myLog);
                        // The reload with the same InID is a fresh request, so Page_Load refills
                        // the form from the saved record.
                        this.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('修改成功');window.navigate('GoodsInEdit.aspx?InID=" + InID + "');</script>");

                    }
                    else if (Gi.Number < GiModel.Number)
                    {


                        //判断对应价格的库存够不够
                        if (KuCun >= GiModel.Number - Gi.Number)
                        {
                            //修改
                            goodsInBus.Update(Gi);

                            //写日志
                            Log myLog = new Log();
                            myLog.Description = "工号：" + UsersBus.GetUserData.UserID + "修改了食堂入库ID为" + InID.ToString() + "的信息";
                            myLog.IP = WebHelper.GetIPAddress();
                            myLog.LonginTime = DateTime.Now;
                            myLog.Page = WebHelper.GetRawUrl();
                            myLog.UserID = WebHelper.Get_UserID;
                            LogBus.Insert(myLog);
                            this.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('修改成功');window.navigate('GoodsInEdit.aspx?InID=" + InID + "');</script>");

                        }
                        else
                        {
                            // Example: a saved quantity of 10 and an entered 7 need at least 3
                            // left at the saved price; with only 2 left nothing is saved and this
                            // alert, quoting the saved quantity, is shown.
                            Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('对应价格的库存不足,数量请大于" + GiModel.Number + "!');</script>");

                        }
                    }

                }

            }
            else
            {
                // Nothing is saved when the contact or the supplier is missing.
                Page.ClientScript.RegisterStartupScript(GetType(), "user", "<script>alert('请选择供货人');</script>");

            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "user", "<script>alert('请选择供货单位');</script>");

        }
        }
        else
        {
            // Without permission nothing is read from the form and the page is reloaded with the
            // same InID.
            this.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');window.navigate('GoodsInEdit.aspx?InID=" + InID + "');</script>");
        }
    }
}
