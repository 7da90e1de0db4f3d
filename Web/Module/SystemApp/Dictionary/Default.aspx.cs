/*
 * Lists dictionary entries, each a name/value pair, in a grid and lets users filter, add and edit
 * them. Every handler that changes the grid's data or mode ends by calling BindData, which builds
 * a filter from the query box and reloads the grid through DropDownFiledBus. Insert and update
 * first check a page permission code and reject an existing name/value pair, then report the
 * outcome with a client-side alert, usually followed by navigating back to default.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Utility;
using Library.Model;
using Library.BLL;

public partial class Module_SystemApp_Dictionary_Default : CheckPage
{
    /// <summary>
    /// The grid is bound only on the first request; on postbacks each event handler rebinds after
    /// changing the filter or edit state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
        }
    }

    protected void BindData()
    {
        PagerParam pp = new Utility.PagerParam();
        string strWhere = "";
        if (this.txtDepNameQuery.Text.Trim().Length > 0)
        {
           // Single quotes are doubled, so typing O'Neil yields DropFiled_Name like '%O''Neil%';
           // an empty box leaves Where empty.
           strWhere += string.Format("DropFiled_Name like '%{0}%'", this.txtDepNameQuery.Text.Trim().Replace("'", "''"));
        }
        pp.Where = strWhere;
        int recordCount = 0;
        DataSet ds = Library.BLL.DropDownFiledBus.GetDataList(pp, ref recordCount);
        this.gvList.DataSource = ds;
        this.gvList.DataBind();
    }

    protected void btnInsert_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M004F001"))
        {
            DropDownFiled dropDownFiled = new DropDownFiled();
            dropDownFiled.DropFiled_Name = this.txtTypeName.Text.Trim();
            dropDownFiled.DropFiled_Value = this.txtValueName.Text.Trim();
            // The check uses the trimmed name and value together, so the same value under a
            // different name is accepted.
            if (!DropDownFiledBus.CheckDropDownFiledExist(dropDownFiled.DropFiled_Name, dropDownFiled.DropFiled_Value))
            {
                // Any result above zero is reported as success.
                if (DropDownFiledBus.Insert(dropDownFiled) > 0)
                {
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加成功');window.navigate('default.aspx')</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加失败');window.navigate('default.aspx');</script>");
                }
            }
            else
            {
                 ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('您输入的数据已存在，请检查后重新输入');</script>");
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>");
        }
    }

    protected void btnSelect_Click(object sender, EventArgs e)
    {
        this.BindData();
        // Returns the tab control to its first tab after the search has rebound the grid.
        Tabs.SelectIndex = 0;
    }

    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {
        // Setting EditIndex and then rebinding renders that row with its edit template; -1 returns
        // every row to read-only.
        this.gvList.EditIndex = e.NewEditIndex;
        BindData();
    }

    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        this.gvList.EditIndex = -1;
        BindData();
    }

    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        if (UsersBus.CheckPagePermission("S001M004F002"))
        {
            int index = e.RowIndex;
            // hfID in the edited row holds the record key, and the DepName text box holds the new
            // value.
            HiddenField hfID = (HiddenField)this.gvList.Rows[index].FindControl("hfID");
            TextBox tbDepName = (TextBox)this.gvList.Rows[index].FindControl("DepName");
            DropDownFiled temp = DropDownFiledBus.GetObject(Convert.ToInt32(hfID.Value));
            if (temp != null)
            {
                // If the lookup returns null, the record already held in ViewState is the one
                // edited below.
                ViewState["TempDep"] = temp;
            }
            DropDownFiled dropDownFiled = (DropDownFiled)ViewState["TempDep"];
            // Only the value changes and the stored name is kept, so the check below compares the
            // new value against entries of the same name.
            dropDownFiled.DropFiled_Value = tbDepName.Text.Trim();
            if (!DropDownFiledBus.CheckDropDownFiledExist(dropDownFiled.DropFiled_Name, dropDownFiled.DropFiled_Value))
            {
                DropDownFiledBus.Update(dropDownFiled);
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script> alert('修改成功!');window.navigate('default.aspx');</script>");
            }
            else
            {
                // Both outcomes navigate to default.aspx, and that fresh request shows the grid
                // with no row in edit mode.
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script> alert('修改失败!');window.navigate('default.aspx');</script>");
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>");
        }
    }
}
