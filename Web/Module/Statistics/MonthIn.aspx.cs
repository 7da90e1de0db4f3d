/*
 * Builds a monthly goods-in report: the first button binds rows from GoodsInBus.GetRuKuListByMonth
 * into gvList and fills two total labels from ZongRuKuAndZongMoneyByMonth. The other two buttons
 * ask GoodsInBus to write Excel exports. Every call uses the same filter: the trimmed goods name,
 * plus the date range only when both date boxes are filled, otherwise two empty strings.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.Model;
using Utility;
using Library.BLL;
public partial class Module_Statistics_MonthIn : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The postback script comes first so the click still submits before the button disables
        // itself; attributes set here are kept in view state for later postbacks.
        if (!IsPostBack)
        {
            Button2.Attributes.Add("onclick", ClientScript.GetPostBackEventReference(Button2, "Click") + ";this.disabled=true; this.value='正在导出数据...';");
            Button3.Attributes.Add("onclick", ClientScript.GetPostBackEventReference(Button3, "Click") + ";this.disabled=true; this.value='正在导出数据...';");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // remove_loading is registered only after BindData returns.
        WebUtility.initJavascript();
        BindData();
        Page.RegisterClientScriptBlock("user", "<script>remove_loading();</script>");
    }

    protected void BindData()
    {
        GoodsInBus fbus = new GoodsInBus();
        DataSet ds;
        // A single filled date box is ignored, because both must be non-empty.
        if (txtEndTime.Text != "" && txtStartTime.Text != "")
        {
             ds = fbus.GetRuKuListByMonth(txtGoodsName.Text.Trim(), txtStartTime.Text, txtEndTime.Text);
        }
        else
        {
             ds = fbus.GetRuKuListByMonth(txtGoodsName.Text.Trim(), "", "");
        }
      
        gvList.DataSource = ds;
        gvList.DataBind();
        string[] str;
        if (txtEndTime.Text != "" && txtStartTime.Text != "")
        {
            str = fbus.ZongRuKuAndZongMoneyByMonth(txtGoodsName.Text.Trim(), txtStartTime.Text, txtEndTime.Text);
        }
        else
        {
            str = fbus.ZongRuKuAndZongMoneyByMonth(txtGoodsName.Text.Trim(), "", "");
        }
        // The totals call must return at least two entries: index 0 feeds lblZongRuKu and index 1
        // feeds lblZongMoney.
        lblZongRuKu.Text = str[0];
        lblZongMoney.Text = str[1];
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        GoodsInBus fbus = new GoodsInBus();
        // Only the export runs; the grid and labels are not rebound by this click.
        if (txtEndTime.Text != "" && txtStartTime.Text != "")
        {
            fbus.ExportExcelRuKuByMonth(txtGoodsName.Text.Trim(), txtStartTime.Text, txtEndTime.Text, WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
        else
        {
            fbus.ExportExcelRuKuByMonth(txtGoodsName.Text.Trim(), "", "", WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        GoodsInBus fbus = new GoodsInBus();
        if (txtEndTime.Text != "" && txtStartTime.Text != "")
        {
            fbus.ExportExcelSupplyRuKuByMonth(txtGoodsName.Text.Trim(), txtStartTime.Text, txtEndTime.Text , WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
        else
        {
            fbus.ExportExcelSupplyRuKuByMonth(txtGoodsName.Text.Trim(), "", "", WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
    }
}
