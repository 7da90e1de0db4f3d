/*
 * Lists log entries one page at a time, filtered by a substring of the user ID and an optional
 * date range. The search button and the pager both rebuild the filter through BindData and rebind
 * the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using System.Data.SqlClient;
using Library.BLL;


public partial class Module_SysMaintenance_SystemLogs : CheckPage
{
    protected GridView gvList;
    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
    protected RtSoft.WebControls.TabOptionItem TabOption1;
    protected TextBox txtName;
    protected TextBox txtStartTime;
    protected TextBox txtEndTime;
    protected Button BtnSelect;
    protected RtSoft.WebControls.TabOptionItem Tab2;
    protected RtSoft.WebControls.TabOptionWebControls Tabs;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
        }
    }

    protected void BtnSelect_Click(object sender, EventArgs e)
    {
        // A new search starts again at page 1, since the old page may lie past the end of the new
        // results.
        AspNetPager1.CurrentPageIndex = 1;
        BindData();
        Tabs.SelectIndex = 0;
    }
    protected void BindData()
    {
        Utility.PagerParam pager = new Utility.PagerParam();
        // Starting with 1=1 lets each condition be appended with "and". The name is tested before
        // trimming, so a name of blanks alone gives '%%' and matches every user.
        string where = "1=1";
        if (txtName.Text.Length != 0)
        {
            where += " and UserID like '%" + txtName.Text.Trim().Replace("'", "''") + "%'";
        }
        if (WebUtility.Dated(txtStartTime.Text, txtEndTime.Text))
        {
            string start = Convert.ToDateTime(txtStartTime.Text).ToString();
            // The end is moved to midnight after the chosen day, so BETWEEN takes in all of that
            // day.
            string end = Convert.ToDateTime(txtEndTime.Text).AddDays(1).ToString();
            where += " and (LonginTime between  '" + start + "' and '" + end + "')";
        }
        pager.Where = where;
        pager.PageIndex = this.AspNetPager1.CurrentPageIndex;
        pager.PageSize = this.AspNetPager1.PageSize;
        int count = 0;
        DataSet ds = LogBus.GetDataList(pager, ref count);
        // The total row count sets how many pages the pager offers.
        this.AspNetPager1.RecordCount = count;
        gvList.DataSource = ds;
        gvList.DataBind();
    }
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
}
