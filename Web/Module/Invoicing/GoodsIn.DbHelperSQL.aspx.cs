/*
 * Receives goods into stock. On the first request it fills the buyer, deliverer, supplier and unit
 * drop-downs and shows the GoodsIn rows for the session's kind in a paged grid. Adding a row reads
 * the form, gets a new key from GetInID, runs a parameterized insert and then redraws the list.
 * Choosing a supplier refills ddlMan with the rows linked to it. The list query, the supplier
 * query and the insert all put session values straight into their SQL text, so those values must
 * be set before the page runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

public partial class Module_Invoicing_GoodsIn : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The lists are filled only on the first request, because on a postback view state keeps
        // their items and selections and refilling them would reset what the user chose.
        if (!IsPostBack)
        {
            BindDdlCaigou();
            BindDdlSupply();
            bindddlDanwei();
            ShowList();
        }
    }

    private void ShowList()
    {
        // Session["SelectCom"] is added as raw SQL after the inkind condition, so it must be empty
        // or a fragment that starts with a keyword such as "and". The left join keeps rows with no
        // matching Person, and their PersonName is null.
        string sql = @"select	a.InID,a.GoodsName,a.AddTime,a.CaiGouName,b.PersonName,a.Number,a.InPrice
			from GoodsIn as a
				left join (select PersonID,PersonName from Person) as b on a.JinShouRen=b.PersonID
			where(1=1) and inkind=" + Session["comkind"] + "  " + Session["SelectCom"] + " order by AddTime desc,InID desc";
        PagedDataSource objPds;

        DataTable p = DbHelperSQL.GetDataTable(sql);

        // The whole result goes under one cache key shared by the whole application, replacing
        // what any earlier request stored there.
        HttpContext.Current.Cache.Remove("LiuShui1");
        HttpContext.Current.Cache.Insert("LiuShui1", p);



        objPds = new PagedDataSource();
        objPds.DataSource = ((DataTable)HttpContext.Current.Cache["LiuShui1"]).DefaultView;
        objPds.AllowPaging = AspNetPager1.NumericButtonCount > 0;
        objPds.PageSize = AspNetPager1.PageSize;
        // AspNetPager counts pages from 1 and PagedDataSource counts from 0, so pager page 3
        // becomes index 2 and starts at row 2*PageSize.
        objPds.CurrentPageIndex = AspNetPager1.CurrentPageIndex - 1;
        // RecordCount is the total number of rows, not the rows on this page, so the pager can
        // draw every page button.
        AspNetPager1.RecordCount = p.Rows.Count;

        gvList.DataSource = objPds;
        gvList.DataBind();
    }

    protected void btnAdd_Click(object sender, EventArgs e) //添加
    {
        String InID;
        GetInID obj = new GetInID();
        InID = obj.GetMaxInID("GoodsIn");
        float zongwan;
        float danjia = 0;
        zongwan = float.Parse(txtNumber.Text) * float.Parse(txtPrice.Text);
        // InPrice stays 0 when the quantity is 0; otherwise it is the entered price, so 5 units at
        // 2.5 store 2.5.
        if (float.Parse(txtNumber.Text) != 0)
        {
            danjia = float.Parse(txtPrice.Text);
        }

        // ddlJinShouRen has no placeholder item, so its value is empty only when the list holds no
        // people.
        if (ddlJinShouRen.SelectedValue == "")
        {
            Response.Write("<script>alert('请选择送货人！');</script>");
            return;
        }
        

        String str = "";
        str += "insert into GoodsIn(InID,GoodsName,GoodsDanwei,AddTime,Number,InPrice,CaiGouName,JinShouRen,inkind,supply,gyId) ";
        str += "values(";
        str += "@InID";
        str += ",@GoodsName";
        str += ",@GoodsDanwei";
        str += ",@AddTime";
        str += ",@Number";
        str += ",@InPrice";
        str += ",@CaiGouName";
        str += ",@JinShouRen";
        // inkind takes the same session value that ShowList filters on, so the new row shows up in
        // the refreshed list.
        str += "," + Session["comkind"] + "";
        str += ",@supply";
        str += ",@gyId";
        str += ")";
        SqlParameter[] parameters = {
            new SqlParameter("@InID", InID),
            new SqlParameter("@GoodsName", txtGoodsName.Text),
            new SqlParameter("@GoodsDanwei", ddldanwei.SelectedValue),
            new SqlParameter("@AddTime", txtAddTime.Text),
            new SqlParameter("@Number", txtNumber.Text),
            new SqlParameter("@InPrice", danjia),
            new SqlParameter("@CaiGouName", ddlCaiGouID.SelectedItem.Text),
            new SqlParameter("@JinShouRen", ddlJinShouRen.SelectedValue),
            new SqlParameter("@supply", ddlsupply.SelectedValue),
            new SqlParameter("@gyId", ddlMan.SelectedValue)
        };
        // The insert counts as a success only when exactly one row was affected.
        if (DbHelperSQL.ExecuteSql(str, parameters) == 1)
        {
            lblMes.Text = "添加成功";
        }
        else
        {
            lblMes.Text = "添加失败";
        }

        ShowList();
    }

    public void BindDdlCaigou()
    {
        ddlCaiGouID.Items.Clear();
        // The insert stores this list's selected text rather than its value.
        ddlCaiGouID.Items.Add(new ListItem("【请选择采购员；】", "0"));
        String sql = "SELECT PersonName,PersonID FROM Person where RoleRec='caigou' order by PersonID ";
        DataTable dt = DbHelperSQL.GetDataTable(sql);
        foreach (DataRow row in dt.Rows)
        {
            ddlCaiGouID.Items.Add(new ListItem(row["PersonName"].ToString(), row["PersonID"].ToString()));
            // The same people also go into ddlJinShouRen, which is never cleared here and has no
            // placeholder, so its first person is selected by default.
            ddlJinShouRen.Items.Add(new ListItem(row["PersonName"].ToString(), row["PersonID"].ToString()));
        }
    }

    public void BindDdlSupply()//供应商
    {
        ddlsupply.Items.Clear();
        // The empty value makes the TryParse in ddlsupply_SelectedIndexChanged fail, which leaves
        // ddlMan with only its placeholder.
        ddlsupply.Items.Add(new ListItem("【请选择供应商】", ""));
        String sql = "SELECT ComID,ComName FROM Supply where pid=0 and comKind=" + Session["comkind"] + " " + Session["Selectcom"] + "";
        DataTable dt = DbHelperSQL.GetDataTable(sql);
        foreach (DataRow row in dt.Rows)
        {
            ddlsupply.Items.Add(new ListItem(row["ComName"].ToString(), row["ComID"].ToString()));

        }
    }

    public void bindddlDanwei() //选择单位
    {
        ddldanwei.Items.Clear();
        ddldanwei.Items.Add(new ListItem("【请选择单位】", "0"));

        // The query joins dictionary types to their entries and keeps only the 'ShangpinDanwei'
        // type. Name is shown in the list and CODE is saved as GoodsDanwei.
        String sql = "SELECT Name,CODE FROM DICTYPE,DICTDATA WHERE TYPECODE=TYPE and TYPECODE='ShangpinDanwei'";
        DataTable dt = DbHelperSQL.GetDataTable(sql);
        foreach (DataRow row in dt.Rows)
        {
            ddldanwei.Items.Add(new ListItem(row["Name"].ToString(), row["CODE"].ToString()));
        }
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e) //分页
    {
        // Each page change runs the query again and replaces the cached table.
        ShowList();
    }
    protected void ddlsupply_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlMan.Items.Clear();
        ddlMan.Items.Add(new ListItem("【请选择供应商】", ""));
        int supplyId;
        if (!int.TryParse(ddlsupply.SelectedValue, out supplyId))
        {
            return;
        }
        // Rows with pid=1 point at their parent supplier through gyId, and the ComID of the chosen
        // row is saved as @gyId when a row is added.
        String sql = "SELECT ComID,ComName FROM Supply where pid=1 and gyId=" + supplyId + "";
        DataTable dt = DbHelperSQL.GetDataTable(sql);
        foreach (DataRow row in dt.Rows)
        {
            ddlMan.Items.Add(new ListItem(row["ComName"].ToString(), row["ComID"].ToString()));

        }
    }
}
