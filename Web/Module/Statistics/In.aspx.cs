/*
 * Fills buyer, handler and supplier lists once, then on search, paging or a supplier change asks
 * GoodsInBus for one page of rows plus overall totals. SelectParam turns the list choices into a
 * GoodsIn filter that BindData and both export handlers pass on, together with the trimmed goods
 * name and a date range. A range is sent only when both date boxes parse, and its end is moved one
 * day later. Choosing a supplier reloads its contact list before rebinding.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library;
using Library.BLL;
using Library.Model;
using Utility;

public partial class Module_Statistics_In : CheckPage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CaiGouBind();
            JinShouRenBind();
            SupplyBind();
            // The inline script posts back first and only then disables the button and changes its
            // caption, so a second click cannot start another export during the first.
            Button2.Attributes.Add("onclick", Page.ClientScript.GetPostBackEventReference(Button2, "Click") + ";this.disabled=true; this.value='正在导出数据...';");
            Button3.Attributes.Add("onclick", Page.ClientScript.GetPostBackEventReference(Button3, "Click") + ";this.disabled=true; this.value='正在导出数据...';");
        }
    }

    protected void CaiGouBind()
    {
        ddlCaiGouID.DataTextField = "UR";
        ddlCaiGouID.DataValueField = "UID";
        ddlCaiGouID.DataSource = UsersBus.GetDataList();
        ddlCaiGouID.DataBind();
        // The placeholder has value "0", but SelectParam checks its text, not its value, and maps
        // it to CaiGouID 0.
        ddlCaiGouID.Items.Insert(0, new ListItem("请选择", "0"));
    }


    protected void JinShouRenBind()
    {
        ddlJinShouRen.DataTextField = "UR";
        ddlJinShouRen.DataValueField = "UID";
        ddlJinShouRen.DataSource = UsersBus.GetDataList();
        ddlJinShouRen.DataBind();
        ddlJinShouRen.Items.Insert(0, new ListItem("请选择", "0"));
    }

    protected void SupplyBind()
    {
        ProviderBus ProsBus = new ProviderBus();

        ddlsupply.DataTextField = "ProvideUnit";
        // Value and text are both the unit name, so the name itself is what reaches the filter and
        // the contact query.
        ddlsupply.DataValueField = "ProvideUnit";
        ddlsupply.DataSource = ProsBus.GetList();
        ddlsupply.DataBind();
        // The empty value marks "no supplier"; SelectParam tests for it.
        ddlsupply.Items.Insert(0, new ListItem("请选择供货单位", ""));

        // Until a supplier is chosen, the contact list holds only this placeholder.
        ddlMan.Items.Insert(0, new ListItem("请选择供货人", ""));
    }

    protected void ddlsupply_SelectedIndexChanged(object sender, EventArgs e)
    {
        ProviderBus ProBus = new ProviderBus();
        PagerParam page = new PagerParam();
        // Doubling apostrophes keeps the name inside the SQL literal: A'B becomes 'A''B'.
        page.Where = "ProvideUnit='" + ddlsupply.SelectedValue.Replace("'", "''") + "'";

        ddlMan.DataTextField = "ProvideName";
        ddlMan.DataValueField = "ProvideName";

        int totalCount = 0;
        ddlMan.DataSource = ProBus.GetDataList(page, ref totalCount);
        ddlMan.DataBind();
        ddlMan.Items.Insert(0, new ListItem("请选择供货人", ""));

        // The grid refreshes at once; the pager keeps its current page index.
        BindData();
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // The loading note is written and flushed before the query; the script registered after
        // BindData hides it.
        WebUtility.initJavascript();
        BindData();
        this.Page.RegisterClientScriptBlock("user", "<script>remove_loading();</script>");
    }

    protected void BindData()
    {
        PagerParam page = new PagerParam();
        page.PageIndex = AspNetPager1.CurrentPageIndex;
        page.PageSize = AspNetPager1.PageSize;
        int totalCount = 0;

        GoodsIn goodsIn = SelectParam();
        GoodsInBus gib = new GoodsInBus();
        DataSet ds;

        if (WebUtility.Dated(txtStartTime.Text, txtEndTime.Text))            //如果选择时间范围
        {
            // The end date becomes midnight of the next day, formatted by ToString in the current
            // culture; a date D is sent as D plus one day.
            ds = gib.GetDataViewList(goodsIn, txtGoodsName.Text.Trim(), Convert.ToDateTime(txtStartTime.Text).ToString(), Convert.ToDateTime(txtEndTime.Text).AddDays(1).ToString(), page, ref totalCount);
        }
        else
        {
            ds = gib.GetDataViewList(goodsIn, txtGoodsName.Text.Trim(), "", "", page, ref totalCount);
        }

        // The pager's page count comes from totalCount, which the call fills.
        AspNetPager1.RecordCount = totalCount;
        gvList.DataSource = ds;
        gvList.DataBind();


        string[] result;

        if (WebUtility.Dated(txtStartTime.Text, txtEndTime.Text))
        {
            // The totals use the same filter and range as the list, but no pager.
            result = gib.ZongRuKuAndZongMoney(goodsIn, txtGoodsName.Text.Trim(), Convert.ToDateTime(txtStartTime.Text).ToString(), Convert.ToDateTime(txtEndTime.Text).AddDays(1).ToString());
        }
        else
        {
            result = gib.ZongRuKuAndZongMoney(goodsIn, txtGoodsName.Text.Trim(), "", "");
        }
        // The result must hold at least two elements, or this throws.
        lblZongRuKu.Text = result[0];
        lblZongMoney.Text = result[1];
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        GoodsIn goodsIn = SelectParam();
        GoodsInBus gib = new GoodsInBus();

        if (WebUtility.Dated(txtStartTime.Text, txtEndTime.Text))            //如果选择时间范围
        {
            // Exports go to the folder from EXCEL_SAVE_PATH, using templates from
            // EXCEL_TEMPLATE_PATH; the date rule matches BindData.
            gib.ExportExcelRuKu(goodsIn, txtGoodsName.Text.Trim(), Convert.ToDateTime(txtStartTime.Text).ToString(), Convert.ToDateTime(txtEndTime.Text).AddDays(1).ToString(), WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
        else
        {
            gib.ExportExcelRuKu(goodsIn, txtGoodsName.Text.Trim(), "", "", WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
    }

    protected GoodsIn SelectParam()
    {
        GoodsIn goodsIn = new GoodsIn();

        if (ddlsupply.SelectedItem.Value != "")
        {
            goodsIn.SupplyName = ddlsupply.SelectedItem.Value;
        }
        else
        {
            // With no supplier chosen, the placeholder caption itself is sent as SupplyName.
            goodsIn.SupplyName = "请选择供货单位";
        }

        if (ddlsupply.SelectedItem.Value != "")
        {
            // This branch depends on the supplier list; if the contact placeholder is still
            // selected, ContactMan gets its empty value.
            goodsIn.ContactMan = ddlMan.SelectedItem.Value;
        }
        else
        {
            goodsIn.ContactMan = "请选择供货人";
        }

        if (ddlCaiGouID.SelectedItem.Text != "请选择")
        {
            // The text check lets real items through, and Convert.ToInt32 then parses their UID
            // value.
            goodsIn.CaiGouID = Convert.ToInt32(ddlCaiGouID.SelectedItem.Value);
        }
        else
        {
            goodsIn.CaiGouID = 0;
        }
        if (ddlJinShouRen.SelectedItem.Text != "请选择")
        {
            goodsIn.PersonID = Convert.ToInt32(ddlJinShouRen.SelectedItem.Value);
        }
        else
        {
            goodsIn.PersonID = 0;
        }

        return goodsIn;
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        GoodsIn goodsIn = SelectParam();
        GoodsInBus gib = new GoodsInBus();

        if (WebUtility.Dated(txtStartTime.Text, txtEndTime.Text))            //如果选择时间范围
        {
            // This export differs from Button2's only in calling the by-supply method.
            gib.ExportExcelRuKuBySupply(goodsIn, txtGoodsName.Text.Trim(), Convert.ToDateTime(txtStartTime.Text).ToString(), Convert.ToDateTime(txtEndTime.Text).AddDays(1).ToString(), WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
        else
        {
            gib.ExportExcelRuKuBySupply(goodsIn, txtGoodsName.Text.Trim(), "", "", WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
    }
}
