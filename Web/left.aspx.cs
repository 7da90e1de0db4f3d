/*
 * Builds the left navigation menu for signed-in users and sends anonymous users to the login page.
 * First-level entries are loaded and bound to a repeater. As each entry binds, its child entries
 * are fetched, filtered and bound to a nested repeater. A first-level entry is hidden when its
 * filtered child list is empty.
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
using Library;

public partial class left : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (User.Identity.IsAuthenticated)
            {
                BindMenu();
            }
            else
                Response.Redirect("~/Login.aspx");
        }
    }

    /// <summary>
    /// 获取一级菜单
    /// </summary>
    private void BindMenu()
    {
        Utility.PagerParam pagerParam = new Utility.PagerParam();
        pagerParam.OrderField = "OrderID";
        pagerParam.OrderType = Utility.Order.desc;
        // The first level is non-system, visible rows with ParentID 0, sorted by OrderID in
        // descending order.
        pagerParam.Where = "IsSystem=0 and IsShow=1 and ParentID=0";
        int totalCount = 0;
        System.Data.DataSet dataSet = Library.BLL.FunctionsBus.GetDataList(pagerParam, out totalCount);
        LeftMenu.DataSource = dataSet;
        LeftMenu.DataBind();
    }

    /// <summary>
    /// 绑定菜单(二级)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void LeftMenu_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows carry no data item, so only item and alternating rows
        // are processed.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView drv = (DataRowView)e.Item.DataItem;
            // The current entry's FunctionID becomes the ParentID filter for its children; for
            // example, FunctionID 5 yields "IsSystem=0 and IsShow=1 and ParentID=5".
            int productTypeID = Convert.ToInt32(drv["FunctionID"]);

            Utility.PagerParam pagerParam = new Utility.PagerParam();
            pagerParam.OrderField = "OrderID";
            pagerParam.OrderType = Utility.Order.desc;
            pagerParam.Where = string.Format("IsSystem=0 and IsShow=1 and ParentID={0}", productTypeID);
            int totalCount = 0;

            System.Collections.ArrayList arrList = BusinessFacade.GetPermissionMenu(pagerParam, out totalCount);
            // The list is changed in place before its count is checked below.
            BusinessFacade.Remove_MenuNoPermission(arrList);
            if (arrList.Count > 0)//说明当前二级菜单下有权限，则显示二级菜单
            {
                Repeater repSecondLevel = (Repeater)e.Item.FindControl("LeftMenu_Sub");
                repSecondLevel.DataSource = arrList;
                repSecondLevel.DataBind();
            }
            else//否则隐藏一级菜单
            {
                // A first-level entry with no remaining children is hidden entirely.
                e.Item.Visible = false;
            }
        }
    }
}
