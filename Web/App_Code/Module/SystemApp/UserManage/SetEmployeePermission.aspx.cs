/*
 * Edits the per-function permissions of the user named by the UserID request parameter. On the
 * first request, initValues caches that user's UserPrivilege rows in list, and then BindData lists
 * every visible function in GvPermission. For each row, RowDataBound asks HasPermission to search
 * that cache, so it can tick the row's checkbox and select its range option. On save, the
 * hdSelectValues string is split into code,range pairs, and the user's privileges are replaced
 * inside a transaction, with a log entry on both success and failure.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Module_SystemApp_UserManage_SetEmployeePermission :CheckPage
{
    protected GridView GvPermission;
    protected HiddenField hdSelectValues;
    protected Button btnSave;
    protected RtSoft.WebControls.TabOptionItem Tab1;
    protected RtSoft.WebControls.TabOptionWebControls Tabs;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing UserID comes back as an empty string and ends in an alert and back-navigation.
        // The permission check and data load run only on the first request, not on postbacks.
        if (UID != "")
        {
            if (!this.IsPostBack)
            {
                if (Library.BLL.UsersBus.CheckPagePermission("S001M001F006"))
                {
                    // Order matters here: list must be filled before binding, because each row's
                    // RowDataBound calls HasPermission against it.
                    initValues();
                    this.BindData();
                }
                else
                {
                    Response.Write("<script>alert('您没有权限操作!');history.back(-1);</script>");
                }
            }
        }
        else
        {
            //非法参数
            Response.Write("<script>alert('非法参数!');history.back(-1);</script>");
        }
    }

    protected string UID
    {
        get { return Utility.WebHelper.GetStringParam(Request, "UserID", ""); }
    }

    //ArrayList
    ArrayList list = new ArrayList();

    /// <summary>
    /// Fills list with the user's privileges ordered by FunctionCode. It is not called on postback,
    /// so list stays empty there.
    /// </summary>
    private void initValues()
    {
       
        Utility.PagerParam param = new Utility.PagerParam();
        // Single quotes are doubled so that a quote in UserID stays inside the SQL string literal,
        // e.g. O'Neil becomes O''Neil.
        param.Where=string.Format("UserID = '{0}'",UID.Replace("'", "''"));
        param.OrderField = "FunctionCode";
        param.OrderType = Utility.Order.Asc;
        int recordCount=0;

        list=Library.DataProvider.GetUserPermissionList(param, out recordCount);
       
    }
    /// <summary>
    /// Scans the cached privileges in order and stops at the first row whose FunctionCode equals
    /// ModuleNO, returning true with that row's Range. With no match or an empty list it returns
    /// false with Range 0, so the row's select then marks option 0.
    /// </summary>
    protected bool HasPermission(string ModuleNO,out int Range)
    {
        bool bln = false;
        Range=0;
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Library.Model.UserPrivilege temp = (Library.Model.UserPrivilege)list[i];

                if (ModuleNO.Equals(temp.FunctionCode))
                {
                    Range = temp.Range;
                    bln = true;
                    break;
                }
            }
        }

        return bln;
    }

    /// <summary>
    /// Binds every function with IsShow=1 in FunctionCode order. PageIndex 1 with PageSize
    /// int.MaxValue puts all rows on a single page.
    /// </summary>
    protected void BindData()
    {
        Utility.PagerParam param = new Utility.PagerParam();
        int recordCount = 0;
        param.OrderField = "FunctionCode";
        param.OrderType =Utility.Order.Asc;
        param.PageIndex = 1;
        param.PageSize = int.MaxValue;
        param.Where = "IsShow=1";

        DataSet ds = Library.BLL.FunctionsBus.GetDataList(param, out recordCount);

        GvPermission.DataSource = ds;
        GvPermission.DataBind();

    }

    /// <summary>
    /// Returns the selected attribute only when value equals range, so at most one of the options
    /// 0, 1 and 2 is marked; a range outside 0 to 2 marks none.
    /// </summary>
    private string setOption(int range, int value)
    {
        if (range == value)
        {
            return "selected=\"selected\"";
        }

        return "";
    }

    protected void GvPermission_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows carry no DataItem, so only data rows are rendered.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Literal ltChkBox = (Literal)(e.Row.FindControl("ltChkBox"));
            Literal ltSelect = (Literal)(e.Row.FindControl("ltSelect"));
            DataRowView drv = (System.Data.DataRowView)e.Row.DataItem;

            int FunctionID= Convert.ToInt32(drv["FunctionID"]);
            // Each row reloads the full Functions object by FunctionID to get its depth, lineage,
            // code and name.
            Library.Model.Functions functions = Library.BLL.FunctionsBus.GetObject(FunctionID);
            int range;
            bool flag = HasPermission(functions.FunctionCode, out range);
            

            // The spacer is repeated depth times before the branch glyph, e.g. depth 2 gives two
            // spacer groups. The checkbox value is the FunctionCode, and the lineage attribute is
            // passed along to the client-side onSelectChanged handler.
            ltChkBox.Text = RepeatString("&nbsp;|&nbsp;&nbsp;",functions.depth) + "├" +
                string.Format("<input type=\"checkbox\" name=\"module\" id=\"chk_{0}\" value=\"{1}\" lineage=\"{2}\" onclick=\"onSelectChanged(this);\" {4} /><label for=\"chk_{0}\">{3}</label>",
                functions.FunctionID, functions.FunctionCode, functions.lineage, functions.FunctionName,flag?"checked=\"checked\"":"");//nbsp是空格
            
            // The select id embeds the FunctionCode, so each row's range field can be paired with
            // its checkbox by code.
            ltSelect.Text = String.Format("<select name=\"range\" id=\"range_{0}\"><option value=\"0\" {1}>个人</option><option value=\"1\" {2}>部门</option><option value=\"2\" {3}>企业</option></select>",
                functions.FunctionCode,setOption(0,range),setOption(1,range),setOption(2,range));
        }
    }


    /// <summary>
    /// Concatenates str count times; a count of zero or less returns an empty string.
    /// </summary>
    protected string RepeatString(string str, int count)
    {
        string returnval = "";

        for (int i = 0; i < count; i++)
        {
            returnval += str;
        }

        return returnval;
    }
    protected void SavePermission(object sender, EventArgs e)
    {
        // The permission check is repeated here because Page_Load checks it only on the first
        // request.
        if (!Library.BLL.UsersBus.CheckPagePermission("S001M001F006"))
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('您没有权限操作!');history.back(-1);</script>");
            return;
        }
        // Entries take the form code,range separated by |, e.g. "F1,0|F2,2" yields two privileges.
        // Empty entries are dropped, so an empty value deletes every privilege and inserts none.
        string[] arr = Utility.Utils.SplitString(this.hdSelectValues.Value, "|", StringSplitOptions.RemoveEmptyEntries);
       
        using (Utility.Transaction tran = new Utility.Transaction())
        {
            try
            {
                tran.Begin();

                //删除用户所有权限
                Library.BLL.UserPrivilegeBus.Delete(UID);

                foreach (string item in arr)
                {
                    string[] info = Utility.Utils.SplitString(item, ",");

                    Library.Model.UserPrivilege model = new Library.Model.UserPrivilege();
                    model.UserID = UID;
                    model.FunctionCode = info[0];
                    // A range that is not an integer, or an entry without a second part, throws
                    // here and lands in the catch block, which rolls back.
                    model.Range =int.Parse(info[1]);

                    Library.BLL.UserPrivilegeBus.Insert(model);
                }
                tran.Commit();

                // This entry is written only after Commit; the catch branch writes its own entry,
                // which includes the exception message.
                Library.Model.Log model2 = new Library.Model.Log();
                model2.Description = "员工【" + UID + "】权限设置成功";
                model2.IP = Utility.WebHelper.GetIPAddress();
                model2.LonginTime = DateTime.Now;
                model2.Page = Utility.WebHelper.GetRawUrl();
                model2.UserID = Utility.WebHelper.Get_UserID;
                Library.BLL.LogBus.Insert(model2);

                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('员工权限设置成功');window.navigate('default.aspx')</script>");
            }
            catch (Exception ex)
            {
                tran.RollBack();

                Library.Model.Log model2 = new Library.Model.Log();
                model2.Description = "员工【" + UID + "】权限设置失败，原因："+ex.Message;
                model2.IP = Utility.WebHelper.GetIPAddress();
                model2.LonginTime = DateTime.Now;
                model2.Page = Utility.WebHelper.GetRawUrl();
                model2.UserID = Utility.WebHelper.Get_UserID;
                Library.BLL.LogBus.Insert(model2);

                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('员工权限设置失败');window.navigate('default.aspx')</script>");
            }

          
        }
    }

}
