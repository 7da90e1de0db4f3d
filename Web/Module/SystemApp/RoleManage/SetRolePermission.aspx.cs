/*
 * Shows every visible function as an indented checkbox tree with a range dropdown per row,
 * pre-checked from the role's stored privileges. On first load initValues fills list with the
 * role's RolePrivilege rows before BindData binds the functions grid. This order matters, because
 * RowDataBound reads list through HasPermission. On save, the client-filled hdSelectValues string
 * is split into code and range pairs, which replace the role's privileges inside a transaction.
 * Success and failure are both logged and announced by an alert that returns to default.aspx.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using Library.Model;
using Library.BLL;

public partial class Module_SystemApp_RoleManage_SetRolePermission : CheckPage
{
    /// <summary>
    /// Filled only on first load, so during a postback it stays empty.
    /// </summary>
    ArrayList list = new ArrayList();

    protected void Page_Load(object sender, EventArgs e)
    {
        // A RoleID of zero or below is rejected on every request, postbacks included.
        if (RID > 0)
        {
            if (!IsPostBack)
            {
                if (UsersBus.CheckPagePermission("S001M003F005"))
                {
                    initValues();
                    BindData();
                }
                else
                {
                    Response.Write("<script>alert('您没有权限操作!');history.back(-1);</script>");
                }
            }
        }
        else
        {
            Response.Write("<script>alert('非法参数!');history.back(-1);</script>");
        }
    }

    protected int RID
    {
        get { return WebHelper.GetIntParam(Request, "RoleID", 0); }
    }

    private void initValues()
    {
        PagerParam PP = new PagerParam();
        // RID is an int, so the filter text holds only its digits.
        PP.Where = string.Format("RoleID = {0}", RID);
        PP.OrderField = "FunctionCode";
        PP.OrderType = Order.Asc;
        int Num = 0;
        list = Library.DataProvider.GetRolePermissionList(PP, out Num);
    }

    /// <summary>
    /// A linear scan where the first matching FunctionCode wins; with no match, Range stays 0,
    /// which preselects option 0 in the dropdown.
    /// </summary>
    protected bool HasPermission(String ModuleNO, out int Range)
    {
        bool returnValue = false;
        Range = 0;

        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                RolePrivilege item = (RolePrivilege)list[i];
                if (ModuleNO.Equals(item.FunctionCode))
                {
                    Range = item.Range;
                    returnValue = true;
                    break;
                }
            }
        }
        return returnValue;
    }

    protected void BindData()
    {
        PagerParam PP = new PagerParam();
        int Num = 0;
        PP.OrderField = "FunctionCode";
        PP.OrderType = Order.Asc;
        PP.PageIndex = 1;
        // Page 1 with a page size of int.MaxValue returns all functions where IsShow=1 in one
        // page.
        PP.PageSize = int.MaxValue;
        PP.Where = "IsShow=1";     
        DataSet datas = FunctionsBus.GetDataList(PP, out Num);       
        GvPermission.DataSource = datas;
        GvPermission.DataBind();
    }

    /// <summary>
    /// Returns the selected attribute only when the stored range equals this option's value.
    /// </summary>
    private string setOption(int range, int value)
    {
        if (range == value)
        {
            return "selected=\"selected\"";
        }
        else
        {
            return "";
        }
    }

    protected void GvPermission_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Literal ltChkBox = (Literal)e.Row.FindControl("ltChkBox");
            Literal ltSelect = (Literal)e.Row.FindControl("ltSelect");
            DataRowView drv = (DataRowView)e.Row.DataItem;
            int FunctionID = Convert.ToInt32(drv["FunctionID"]);

            // The full Functions record is loaded for each row to get its depth, lineage, code and
            // name.
            Functions func = FunctionsBus.GetObject(FunctionID);
            int Range;
            bool HasP = HasPermission(func.FunctionCode, out Range);

            // The indent is repeated func.depth times, e.g. depth 2 gives two copies before "├".
            // The checkbox value is the function code, which the client uses with lineage and
            // onSelectChanged.
            ltChkBox.Text = RepeatString("&nbsp;|&nbsp;&nbsp;", func.depth) + "├" + string.Format("<input type=\"checkbox\" name=\"module\" id=\"chk_{0}\" value=\"{1}\" lineage=\"{2}\" onclick=\"onSelectChanged(this);\" {4} /><label for=\"chk_{0}\">{3}</label>", func.FunctionID, func.FunctionCode, func.lineage, func.FunctionName, HasP ? "checked=\"checked\"" : "");
            // Each dropdown gets the id range_ plus the function code; a stored Range of 1 marks
            // the option with value 1 as selected.
            ltSelect.Text = string.Format("<select name=\"range\" id=\"range_{0}\"><option value=\"0\" " + setOption(0, Range) + ">个人</option><option value=\"1\" " + setOption(1, Range) + ">部门</option><option value=\"2\" " + setOption(2, Range) + ">企业</option></select>", func.FunctionCode);
        }
    }

    /// <summary>
    /// A count of zero or less returns an empty string.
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
        if (!UsersBus.CheckPagePermission("S001M003F005"))
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('您没有权限操作!');history.back(-1);</script>");
            return;
        }
        // Entries are separated by "|", each holding "code,range", e.g. "A01,2|A02,0" yields two
        // privileges; empty entries such as a trailing "|" are dropped.
        string[] postArry = Utils.SplitString(hdSelectValues.Value, "|", StringSplitOptions.RemoveEmptyEntries);
        using (Transaction Tran = new Transaction())
        {
            try
            {
                Tran.Begin();
                // Deleting all of the role's rows first makes the posted list the complete new set
                // rather than an addition.
                RolePrivilegeBus.Delete(RID);
                foreach (string ss in postArry)
                {
                    string[] strArry = Utils.SplitString(ss, ",");

                    RolePrivilege item = new RolePrivilege();
                    item.RoleID = RID;
                    item.FunctionCode = strArry[0];
                    // A missing or non-numeric range throws here, which sends control to the catch
                    // block, where the transaction is rolled back and the exception message is
                    // logged.
                    item.Range = int.Parse(strArry[1]);
                    RolePrivilegeBus.Insert(item);
                }
                Tran.Commit();

                // The log entry is written only after Commit succeeds.
                Log objLog = new Log();
                objLog.Description = "帐号： " + WebHelper.Get_UserID + ",成功设置职位【" + RID + "】权限";
                objLog.IP = WebHelper.GetIPAddress();
                objLog.LonginTime = DateTime.Now;
                objLog.Page = WebHelper.GetRawUrl();
                objLog.UserID = WebHelper.Get_UserID;
                LogBus.Insert(objLog);

                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('职位权限设置成功');window.navigate('default.aspx')</script>");
            }
            catch (Exception ex)
            {
                // On any exception from the delete or insert loop, the transaction is rolled back
                // before the failure is logged.
                Tran.RollBack();

                Log objLog = new Log();
                objLog.Description = "帐号： " + WebHelper.Get_UserID + ",设置职位【" + RID + "】权限失败，原因：" + ex.Message;
                objLog.IP = WebHelper.GetIPAddress();
                objLog.LonginTime = DateTime.Now;
                objLog.Page = WebHelper.GetRawUrl();
                objLog.UserID = WebHelper.Get_UserID;
                LogBus.Insert(objLog);

                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('职位权限设置失败');window.navigate('default.aspx')</script>");
            }
        }
    }   
}
