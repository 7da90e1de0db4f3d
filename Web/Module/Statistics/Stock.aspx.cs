/*
 * Lists goods stock, optionally filtered by name, sorted by KuCunShu in descending order, with a
 * money total in the grid footer. BindData fetches all rows through GoodsBus, copies the sorted
 * rows into a fresh table and binds it. gvList_RowDataBound adds column 6 of each data row to sum1
 * and writes the total when the footer binds.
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

public partial class Module_Statistics_Stock : CheckPage
{
    /// <summary>
    /// Footer running total, starting at zero on each request because the page object is new.
    /// </summary>
    public decimal sum1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Set on every load; the postback script precedes the disable so the click still submits.
        Button2.Attributes.Add("onclick", ClientScript.GetPostBackEventReference(Button2, "Click") + ";this.disabled=true; this.value='正在导出数据...';");   
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        WebUtility.initJavascript();
        BindData();       
        Page.RegisterClientScriptBlock("user", "<script>remove_loading();</script>");
    }

    protected void BindData()
    {
        Goods cst = SelectParam(); //已取出的值是在cst中的
        PagerParam param = new PagerParam();
        param.PageIndex = 1;//当前显示页数，即当前将显示此页的信息
        // Page 1 with an Int32.MaxValue page size returns every matching row at once.
        param.PageSize = Int32.MaxValue;
        int totalCount = 0;
        GoodsBus bll = new GoodsBus();
        DataSet ds = bll.GetDataViewList(cst, param, out totalCount); //此时的totalcount为值类型，即为0
         // The copy into a clone is needed because a DataRow cannot belong to two tables.
         DataRow[] d = ds.Tables[0].Select("", "KuCunShu desc");  
         DataTable dtt = ds.Tables[0].Clone();//复制表结构，为新的dt赋值
         for (int i = 0; i < d.Length; i++) //将排序后的ds列表填入到dt中
         {
             DataRow row = dtt.NewRow();//创建数据行，并为其赋值              
             row.ItemArray = d[i].ItemArray;
             dtt.Rows.Add(row);
         }
        gvList.DataSource = dtt;
        gvList.DataBind();
    }
    protected Library.Model.Goods SelectParam()
    {
        Goods model = new Goods();
        // The check is on the untrimmed text, so a box of spaces sets GoodsName to an empty
        // string.
        if (txtGoodsName.Text != "")
        {
            model.GoodsName = txtGoodsName.Text.Trim();
        }
        return model;
    }
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {          
            DataRowView row = (DataRowView)e.Row.DataItem;
            sum1 += Convert.ToDecimal(row[6]);
        }

        if (e.Row.RowType == DataControlRowType.Footer)
        {
            e.Row.Cells[0].Text = "库存总金额";
            // Zero counts as non-positive: rows of 10.50 and -10.50 total 0.00, which is shown in
            // red.
            if (sum1>0)
            {
                e.Row.Cells[4].Text = "<font color='blue'>" + sum1.ToString("0.00") + "</font>";
            }
            else
            {
                e.Row.Cells[4].Text = "<font color='red'>" + sum1.ToString("0.00") + "</font>";
            }
        } 
    }
    /// <summary>
    /// Export uses the trimmed name box directly, not SelectParam, so an empty name is passed as an
    /// empty string.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        GoodsBus fbus = new GoodsBus();
        fbus.ExportExcelKuCun(txtGoodsName.Text.Trim(), WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
    }
}
