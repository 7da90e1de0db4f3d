/*
 * Lists goods in-and-out records for the goods name typed in the text box, with surrounding spaces
 * trimmed, in a paged grid, and exports the same filter to Excel. The search, paging and export
 * handlers each call the business layer again with the current text.
 */
using System;
using System.Web.UI.WebControls;
using Library.BLL;
using System.Collections;
public partial class Module_Statistics_InAndOut : CheckPage
{
    public decimal sum1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs the postback for Button2 before disabling it and changing its label, so the button
        // can't be clicked again while the page posts back.
        Button2.Attributes.Add("onclick", ClientScript.GetPostBackEventReference(Button2, "Click") + ";this.disabled=true; this.value='正在导出数据...';");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        WebUtility.initJavascript();//初始化
        BindData();
        this.Page.RegisterClientScriptBlock("user", "<script>remove_loading();</script>");
    }

    protected void BindData()
    {      
        Library.BLL.GoodsBus GB = new Library.BLL.GoodsBus();       
        ArrayList arr = GB.GetOutInDataStream(txtGoodsName.Text.Trim());

        //绑定列表
        gvList.DataSource = arr;
        gvList.DataBind();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Library.BLL.GoodsBus GB = new Library.BLL.GoodsBus();
        GB.ExportExcelKuCunChuRu(txtGoodsName.Text.Trim(), WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
    }

    protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            gvList.PageIndex = e.NewPageIndex;
            // The query runs again with the current text box value, so paging reflects any edited
            // filter.
            BindData();//重新绑定数据
        }
        catch { }
    }
}
