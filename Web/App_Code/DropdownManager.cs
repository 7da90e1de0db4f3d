using System.Web.UI.WebControls;
using Library.Common;

/// <summary>Fills the pages' lists from the dictionary (sys_DropDownFiled).</summary>
public static class DropdownManager
{
    /// <summary>The values of one kind, with no "please choose" item.</summary>
    public static void BindNoChoose(DropDownList list, string kind)
    {
        list.DataSource = DbHelper.Query("SELECT DropFiled_Value FROM sys_DropDownFiled WHERE DropFiled_Name=@p0 ORDER BY DropFiled_ID", kind);
        list.DataTextField = "DropFiled_Value";
        list.DataValueField = "DropFiled_Value";
        list.DataBind();
    }
}
