/*
 * Filters product records whose outintype is 0 and shows them with totals. Anonymous users are
 * sent to the login page. On the first load, the supplier and purchaser dropdowns are filled and
 * default dates are set. Each search turns the dropdown and date selections into a SQL condition
 * string, which GetProductList2 uses to return a list table and a totals table. The export buttons
 * write whatever rows the grid currently holds.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DAL;
using Utility;
using Model;

public partial class Module_Statistics_In : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The redirect comes before any binding, so dropdowns are never filled for an anonymous
        // request.
        if (HttpContext.Current.User.Identity.IsAuthenticated == false)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        // Binding only on the first request keeps the user's dropdown choices and dates across
        // postbacks.
        if (!IsPostBack)
        {
            BindPerson();
            BindSupply();
            this.txtStartTime.Text = "2019-01-01";
            this.txtEndTime.Text = "2020-12-01";

        }
    }
    #region 用户列表查询   采购员

    protected void BindPerson()
    {
        dal_UserInfo ddl = new dal_UserInfo();
        ddlCaiGouID.DataSource = ddl.GetInUserList().Tables[0].DefaultView;
        ddlCaiGouID.DataBind();
        // The "0" placeholder item is what ReProBind treats as "no filter" for this list.
        ddlCaiGouID.Items.Insert(0, new ListItem("请选择", "0"));
        // Index 1 is the first real purchaser after the placeholder, so searches start out
        // filtered by that purchaser.
        ddlCaiGouID.SelectedIndex = 1;

    }
    #endregion

    #region 供应单位
    protected void BindSupply()
    {
        dal_Supply ddl = new dal_Supply();
        // Clearing first stops repeated calls from stacking duplicate suppliers and placeholders.
        this.ddlsupply.Items.Clear();
        this.ddlsupply.DataSource = ddl.GetList("");
        this.ddlsupply.DataBind();
        this.ddlsupply.Items.Insert(0, new ListItem("请选择", "0"));
    }
    #endregion

    protected void ddlsupply_SelectedIndexChanged(object sender, EventArgs e)
    {
        dal_UserInfo ddl = new dal_UserInfo();
        // The handler person list depends on the chosen supplier. Choosing the "0" placeholder
        // asks JingShou for id 0.
        ddlMan.DataSource = ddl.JingShou(int.Parse(ddlsupply.SelectedValue)).Tables[0].DefaultView;
        ddlMan.DataBind();
        ddlMan.Items.Insert(0, new ListItem("请选择", "0"));

    }
    #region 采购货品查询
    protected void ReProBind()
    {

        if (ddlCaiGouID.SelectedValue == "0") ddlCaiGouID.SelectedValue = "-1";
        if (ddlJinShouRen.SelectedValue == "0") ddlJinShouRen.SelectedValue = "-1";
        dal_OutInProduct Bind = new dal_OutInProduct();

        #region 公共统计量计算
        // Each filter below adds an "and" clause to this base condition.
        string str = "  info.outintype=0 ";

        #endregion
        #region 公共统计量赋值
        int siJiId;
        // A condition is added only when the value is not "0" and parses as an integer.
        if (this.ddlJinShouRen.SelectedValue.Equals("0") != true && int.TryParse(ddlJinShouRen.SelectedValue, out siJiId))
        {
            str = str + " and in1.SiJiID = " + siJiId;
        }

        int caiGouId;
        if (this.ddlCaiGouID.SelectedValue.Equals("0") != true && int.TryParse(ddlCaiGouID.SelectedValue, out caiGouId))
        {
            str = str + " and in1.CaiGouID = " + caiGouId;
        }


        int personId;
        if (this.ddlMan.SelectedValue.Equals("0") != true && int.TryParse(ddlMan.SelectedValue, out personId))
        {
            str = str + " and info.outintype=0 and info.PersonID = " + personId;
        }


        int supplyId;
        if (this.ddlsupply.SelectedValue.Equals("0") != true && int.TryParse(ddlsupply.SelectedValue, out supplyId))
        {
            str = str + " and in1.SupplyId = " + supplyId;
        }

        DateTime startTime, endTime;
        // If either date fails to parse, no date condition is added at all.
        if (DateTime.TryParse(txtStartTime.Text.Trim(), out startTime) && DateTime.TryParse(txtEndTime.Text.Trim(), out endTime))
        {

            // Style 23 formats addtime as yyyy-MM-dd text, so the string comparison is an
            // inclusive date range. For example, 2019-01-01 to 2020-12-01 keeps rows from both end
            // days.
            string strseqqm = ">='" + startTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "' and convert(varchar(100),in1.addtime,23) <='" + endTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "' ";

            str = str + " and convert(varchar(100),in1.addtime,23) " + strseqqm;

        }
        #endregion
        // The condition string ends at "like". The goods name is passed to GetProductList2 as a
        // separate argument.
        str = str + " and in1.ProductName like ";

        DataSet data = Bind.GetProductList2(str, txtGoodsName.Text.Trim());

        // Table 1 holds the detail rows. The first row of table 0 holds the totals columns 总数 and
        // 总金额.
        this.gvList.DataSource = data.Tables[1].DefaultView;
        this.gvList.DataBind();
        lblZongRuKu.Text = data.Tables[0].Rows[0]["总数"].ToString();
        lblZongMoney.Text = data.Tables[0].Rows[0]["总金额"].ToString();

    }
    #endregion

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        ReProBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search goes back to page 1 before querying again.
        AspNetPager1.CurrentPageIndex = 1;
        ReProBind();
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // Export needs rows in the bound grid; otherwise the browser shows an alert.
        if (this.gvList.Rows.Count == 0)
        {
            ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "alert", "alert('查询数据为0，无法转出EXCEL');", true);
            return;
        }

        Package Package = new Package();
        Product Product = new Product();
        this.WriteGridDataToExcelEX(this.gvList,
                                    filename: "Excel",
                                    package: Package,
                                    product: Product);
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (this.gvList.Rows.Count == 0)
        {
            ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "alert", "alert('查询数据为0，无法转出EXCEL');", true);
            return;
        }

        Package Package = new Package();
        Product Product = new Product();
        // This is the same check and arguments as Button2, but it uses the double-grid Excel
        // writer.
        this.WriteDoubleGridDataToExcel(this.gvList,
                                    filename: "Excel",
                                    package: Package,
                                    product: Product);

    }
}
