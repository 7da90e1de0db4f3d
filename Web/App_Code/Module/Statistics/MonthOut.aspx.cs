/*
 * Lists outbound goods records by month for a goods name and an optional date range. Button1 fills
 * the grid and two total labels through GoodsOutBus, and Button2 has the same class write an Excel
 * export. All three calls pass the date boxes' raw text, and only when both boxes are filled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using Library.BLL;
using Library.Model;
using Utility;

public partial class Module_Statistics_MonthOut : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            // The postback call comes before the button is disabled, so the click still submits
            // once and later clicks are blocked while the export runs.
            Button2.Attributes.Add("onclick", ClientScript.GetPostBackEventReference(Button2, "Click") + ";this.disabled=true; this.value='正在导出数据...';");          
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        //清空进度条
        WebUtility.initJavascript();
        //绑定数据
        BindData();
        //隐藏进度条
        this.Page.RegisterClientScriptBlock("user", "<script>remove_loading();</script>");
    }

    protected void BindData()
    {
        GoodsOutBus cb = new GoodsOutBus();
        DataSet ds;

        // If either date box is empty, both dates are sent as empty strings, so one filled box
        // alone is ignored.
        if (txtEndTime.Text != "" && txtStartTime.Text != "")
        {
            ds = cb.GetChuKuListByMonth(txtGoodsName.Text.Trim(), txtStartTime.Text, txtEndTime.Text);
        }
        else
        {
            ds = cb.GetChuKuListByMonth(txtGoodsName.Text.Trim(),"","");
        }

        gvList.DataSource = ds;
        gvList.DataBind();



        // The totals use the same filter rule as the grid, so the labels always match the query
        // shown; index 0 goes to lblZongChuKu and index 1 to lblZongMoney.
        string[] str;

        if (txtEndTime.Text != "" && txtStartTime.Text != "")
        {
            str = cb.ZongChuKuAndZongMoneyByMonth(txtGoodsName.Text.Trim(), txtStartTime.Text, txtEndTime.Text);
        }
        else
        {
            str = cb.ZongChuKuAndZongMoneyByMonth(txtGoodsName.Text.Trim(), "","");
        }

        lblZongChuKu.Text = str[0];
        lblZongMoney.Text = str[1];
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        //导出出库记录   
        GoodsOutBus cb = new GoodsOutBus();
        // Only the export runs here; the grid and labels are not rebound.
        if (txtEndTime.Text != "" && txtStartTime.Text != "")
        {
            cb.ExportExcelChuKuByMonth(txtGoodsName.Text.Trim(), txtStartTime.Text, txtEndTime.Text, WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
        else
        {
            cb.ExportExcelChuKuByMonth(txtGoodsName.Text.Trim(),"","", WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
    }
}
