/*
 * Lists outbound goods records in a paged grid, filtered by goods name, date range and three
 * drop-down lists. It can also export the same filtered set to Excel. Page_Load fills the lists
 * once. SelectParam turns their choices into a GoodsOut model. BindData passes that model, the
 * name and the dates to GoodsOutBus for the page of rows and the two totals, and Button2_Click
 * sends the same filters to the export.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.BLL;
using Library.Model;
using Utility;

public partial class Module_Statistics_Out : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            // Binding runs only on first load. Rebinding on postback would replace the items and
            // reset the choices the user posted.
            LingYongIDBind();
            JinShouRenBind();           
            DepartmentIDBind();
            Button2.Attributes.Add("onclick", ClientScript.GetPostBackEventReference(Button2,"Click") + ";this.disabled=true; this.value='正在导出数据...';");
        }
    }
    
    /// <summary>
    /// 绑定领用人数据
    /// </summary>
    protected void LingYongIDBind()
    {
        this.ddlLingYongID.DataTextField = "UR";
        this.ddlLingYongID.DataValueField = "UID";       

        this.ddlLingYongID.DataSource = UsersBus.GetDataList();       
        this.ddlLingYongID.DataBind();
        // The placeholder goes in after DataBind, because binding replaces the items. SelectParam
        // matches it by its text, so the text must stay identical.
        this.ddlLingYongID.Items.Insert(0, new ListItem("请选择", "0"));
    }

    /// <summary>
    /// 绑定部门数据
    /// </summary>
    protected void DepartmentIDBind()
    {
        int total = 0;

        this.ddlDepartmentID.DataTextField = "DepName";
        this.ddlDepartmentID.DataValueField = "DepID";

        // A new PagerParam is passed and the total it returns is not read; the list only needs the
        // rows.
        this.ddlDepartmentID.DataSource = DepartmentBus.GetDataList(new PagerParam(), out total);
        this.ddlDepartmentID.DataBind();
        this.ddlDepartmentID.Items.Insert(0, new ListItem("请选择", "0"));

    }

    /// <summary>
    /// 绑定经手人数据
    /// </summary>
    protected void JinShouRenBind()
    {
        this.ddlJinShouRen.DataTextField = "UR";
        this.ddlJinShouRen.DataValueField = "UID";

       
        this.ddlJinShouRen.DataSource = UsersBus.GetDataList();       
        this.ddlJinShouRen.DataBind();
        // The placeholder has the value "0". SelectParam turns it into a 0 filter value.
        this.ddlJinShouRen.Items.Insert(0, new ListItem("请选择", "0"));

    }
    protected void Button3_Click(object sender, EventArgs e)
    {      
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        //导出出库记录
        Library.Model.GoodsOut sModel = SelectParam();
        GoodsOutBus cb = new GoodsOutBus();
        if (WebUtility.Dated(txtStartTime.Text, txtEndTime.Text))
        {
            // The export uses the same filter model, date rule and one-day end shift as BindData,
            // so the file matches the grid's query.
            cb.ExportExcelChuKu(sModel, txtGoodsName.Text.Trim(), Convert.ToDateTime(txtStartTime.Text).ToString(), Convert.ToDateTime(txtEndTime.Text).AddDays(+1).ToString(), WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
        }
        else
        {
            cb.ExportExcelChuKu(sModel, txtGoodsName.Text.Trim(),"","", WebUtility.EXCEL_SAVE_PATH, WebUtility.EXCEL_TEMPLATE_PATH);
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

    /// <summary>
    /// 分页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // BindData reads the pager's current index, so the pager must already hold the new page
        // when this runs.
        BindData();
    }
    protected void BindData()
    {
        PagerParam param = new PagerParam();
        // The index and size ask the business layer for one page only. Its total, written back
        // through ref, covers all matches, so the pager can size its page links.
        param.PageIndex = AspNetPager1.CurrentPageIndex;
        param.PageSize = AspNetPager1.PageSize;

        int total = 0;

        Library.Model.GoodsOut sModel = SelectParam();
        GoodsOutBus cb = new GoodsOutBus();
        DataSet ds;

        // A date range is used only when both ends hold a date; otherwise both are sent empty and
        // no date range is passed on.
        if (WebUtility.Dated(txtStartTime.Text, txtEndTime.Text))
        {
            // The end date is moved one day later so records during the end day are included: an
            // end of 2024-03-10 becomes 2024-03-11 00:00.
            ds = cb.GetDataViewList(sModel, txtGoodsName.Text.Trim(), Convert.ToDateTime(txtStartTime.Text).ToString(), Convert.ToDateTime(txtEndTime.Text).AddDays(+1).ToString(), param, ref total);
        }
        else
        {
            ds = cb.GetDataViewList(sModel, txtGoodsName.Text.Trim(), "","" , param, ref total);
        }

        // RecordCount is set before the grid binds, so the pager shows the count for the current
        // filter.
        AspNetPager1.RecordCount = total;
        this.gvList.DataSource = ds;
        this.gvList.DataBind();



        //---------------------计算总出库数和总金额--------------------------------
        string[] s;

        if (WebUtility.Dated(txtStartTime.Text, txtEndTime.Text))
        {
            // The totals call gets the same model, name and shifted dates as the grid, but not the
            // paging parameter.
            s = cb.ZongChuKuAndZongMoney(sModel, txtGoodsName.Text.Trim(), Convert.ToDateTime(txtStartTime.Text).ToString(), Convert.ToDateTime(txtEndTime.Text).AddDays(+1).ToString());
        }
        else
        {
            s = cb.ZongChuKuAndZongMoney(sModel, txtGoodsName.Text.Trim(),"", "");
        }

        lblZongChuKu.Text = s[0];
        lblZongMoney.Text = s[1];

    }
    /// <summary>
    /// 查询所点击的参数
    /// </summary>
    /// <returns></returns>
    protected Library.Model.GoodsOut   SelectParam()
    {
        Library.Model.GoodsOut model = new  Library.Model.GoodsOut();
        // Each list is matched on the placeholder text. A real choice gives its numeric value, for
        // example a department with DepID 3 sets DepartmentID to 3. The placeholder gives 0.
        if (this.ddlLingYongID.SelectedItem.Text != "请选择")
        {
            model.LingYongID = Convert.ToInt32(this.ddlLingYongID.SelectedItem.Value);
        }
        else
        {
            model.LingYongID = 0;
        }

        if (this.ddlDepartmentID.SelectedItem.Text != "请选择")
        {
            model.DepartmentID = Convert.ToInt32(this.ddlDepartmentID.SelectedItem.Value);
        }
        else
        {
            model.DepartmentID = 0;
        }

        if (this.ddlJinShouRen.SelectedItem.Text != "请选择")
        {
            // The ddlJinShouRen choice is stored in PersonID, not in a field named after the list.
            model.PersonID = Convert.ToInt32(this.ddlJinShouRen.SelectedItem.Value);
        }
        else
        {
            model.PersonID = 0;
        }
    
        return model;
    }

}
