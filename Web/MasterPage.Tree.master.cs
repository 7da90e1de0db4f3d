/*
 * On first load, builds the admin navigation menu and stores it in session, and also offers a
 * helper that turns a tag expression into inline display-name markup text. CreateTree sets up the
 * Tree control through SetTreeStyle. It then takes the root modules granted to the current admin
 * and gives each one child nodes from GetModelChildNote. It keeps only roots that end up with
 * children and writes that list to Session["navList"]. ShowControl is independent of the tree and
 * only builds a string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using fensato_BLL;
using fensato_Model;
using Utility.Expression;
using Utility;

/// <summary>
/// 框架页
/// </summary>
public partial class MasterPage : System.Web.UI.MasterPage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // When the request has no UiType value, the full-screen type is set; any UiType value,
            // even an empty one, leaves MasterType as it is.
            if (Context.Request["UiType"] == null)
                MasterType = MasterPageType.FullScreen;
            // The menu is built only on the first request, so postbacks keep the session list and
            // Tree setup from that load.
            CreateTree();


        }
    }


    /// <summary>
    /// 生成后台菜单树
    /// </summary>
    private void CreateTree()
    {

        Tree.InteractMode = InteractMode.WriteSession;
        Tree.WriteJavaScript = true;

        SetTreeStyle();

        //生成首页导航
        int moduleTagTemp = new B_Admin().NowAdminMobile == 0 ? 0 : 100;
        List<Node> list = new List<Node>();

        // The join keeps only non-deleted root modules (Parent_ID 0) that appear in this admin's
        // grant rows; if a module is granted twice, the join yields that root twice.
        var nodes = (from mb in new B_ModuleBack().GetListArray2(" ModuleTag=" + moduleTagTemp)
                     join mu in new B_Admin_Users().GetListArray2(" Admin_ID = " + ItcmsContext.AdminId) on mb.ModuleBack_ID equals mu.ModuleBack_ID
                     where mb.IsDel == 0 && mb.Parent_ID == 0
                     select mb).ToList();

        nodes.ForEach(model =>
        {
            Node nowNode = new Node();
            nowNode.Title = model.ModuleBack_Name.ToString();
            nowNode.RepeatWhereDropDown = ABCType.Node;
            nowNode.WhereDropDown = ABCType.Node;
            nowNode.Url = "";
            nowNode.ToolTip = model.ModuleBack_Name.ToString();
            // The icon path comes from the module ID, e.g. ID 12 gives images/tree/12.jpg; the
            // same path is used for the open and closed icons.
            nowNode.ImageOpenUrl = string.Format("images/tree/{0}.jpg", model.ModuleBack_ID);
            nowNode.ImageUrl = string.Format("images/tree/{0}.jpg", model.ModuleBack_ID);
            nowNode.ImageToolTip = model.ModuleBack_Name.ToString();
            nowNode.ImageNavigateUrl = "javascript:void(0)";

            //生成子节点
            nowNode.Nodes = GetModelChildNote(model.ModuleBack_ID);
            // A root with no usable children is dropped, so a granted section whose children all
            // lack URLs does not appear.
            if (nowNode.Nodes.Count > 0)
            {
                list.Add(nowNode);
            }
        });

        // Each first load replaces the previous session list instead of merging with it.
        Session["navList"] = list;
    }

    /// <summary>
    /// 管理员权限菜单
    /// </summary>
    /// <param name="PID"></param>
    /// <returns></returns>
    public NodeCollection GetModelChildNote(int PID)
    {
        NodeCollection nodes = new NodeCollection();

        // Reads one level of non-deleted children in SortNum order. Grant filtering happens only
        // for the roots in CreateTree, so every matching child is listed. Children get no nested
        // nodes of their own.
        DataTable model_children = new B_ModuleBack().GetList("IsDel=0 and Parent_ID=" + PID + "  order by SortNum asc").Tables[0];
        if (model_children.Rows.Count > 0)
        {
            foreach (DataRow dr in model_children.Rows)
            {
                int ModuleBack_ID = Convert.ToInt32(dr["ModuleBack_ID"]);
                // Each row is fetched again by ID, and the fresh model is used for the parent
                // check and every node field below.
                ModuleBack model_back = new B_ModuleBack().GetModel(ModuleBack_ID);
                if (PID == model_back.Parent_ID)
                {
                    // Children with an empty or null URL are skipped, because each child node is a
                    // clickable action.
                    if (!string.IsNullOrEmpty(model_back.ModuleBack_Url))
                    {
                        Node node = new Node();
                        node.Title = model_back.ModuleBack_Name;
                        node.RepeatWhereDropDown = ABCType.Action;
                        node.WhereDropDown = ABCType.Action;
                        node.Url = model_back.ModuleBack_Url;
                        node.ToolTip = model_back.ModuleBack_Name.ToString();
                        node.Target = "_self";
                        node.ImageOpenUrl = string.Format("images/tree/{0}.jpg",model_back.ModuleBack_ID);
                        node.ImageUrl = string.Format("images/tree/{0}.jpg",model_back.ModuleBack_ID);

                        node.ImageToolTip = model_back.ModuleBack_Name.ToString();
                        node.ImageNavigateUrl = "javascript:void(0)";
                        node.LevelString = "中立";//空白节点样式显示
                        nodes.Add(node);
                    }
                }
            }
        }

        return nodes;

    }

    /// <summary>
    /// Adds three styles in a fixed order: root, parent, child. Each call appends to
    /// StyleCollection, which is why CreateTree runs only on first load.
    /// </summary>
    private void SetTreeStyle()
    {
        //设置根级节点样式
        Style rootNodeStyle = new Style();
     
        rootNodeStyle.Font.Underline = false;
        rootNodeStyle.ForeColor = System.Drawing.Color.FromArgb(243, 245, 243);
        rootNodeStyle.Font.Size = FontUnit.Point(10);
        Tree.StyleCollection.Add(rootNodeStyle); //设置根节点样式

        //设置父级节点样式
        Style parentNodeStyle = new Style();
        parentNodeStyle.Font.Underline = false;
        parentNodeStyle.ForeColor = System.Drawing.Color.White;
        parentNodeStyle.Font.Size = FontUnit.Point(9);
        Tree.StyleCollection.Add(parentNodeStyle); //设置父级节点样式

        //设置子级节点样式
        Style childNodeStyle = new Style();
        childNodeStyle.Font.Underline = false;
        childNodeStyle.ForeColor = System.Drawing.Color.White;
        childNodeStyle.Font.Size=FontUnit.Point(9);
        Tree.StyleCollection.Add(childNodeStyle); //设置子级节点样式



        Tree.IconSet = IconSet.Beavis;
        // The expand-state cookie name carries the site ID, e.g. SiteId 3 gives
        // TreeViewExpandState3. The same name is written with the value "current" and handed to
        // the Tree.
        CookieTools.SetCookieValue("TreeViewExpandState" + ItcmsContext.SiteId, "current");
        Tree.ExpandStateCookieName = "TreeViewExpandState" + ItcmsContext.SiteId;


    }

    /// <summary>
    /// Reads only tagAttribute[0], so an empty list throws ArgumentOutOfRangeException. The result
    /// is literal text containing server-tag syntax; it is not evaluated here.
    /// </summary>
    public string ShowControl(string group, List<fensato_Model.Xml_Fields> tagAttribute)
    {
        StringBuilder sb = new StringBuilder();

        List<string> list = new List<string>();
        // GetFields with no arguments lists the public fields of Tag_Management, so the check
        // below asks whether the expression names one of those fields.
        FieldInfo[] myfield = new Tag_Management().GetType().GetFields();
        foreach (FieldInfo fi in myfield)
        {
            list.Add(fi.Name);
        }

        int s2;//预置

        // 预置
        if (list.Contains(tagAttribute[0].Expression))
        {
            // The expression name is looked up in Tag_Management.管理区 and the number is placed in
            // the output as an index, e.g. a value of 2 gives
            // <%=BLLMenuManage.GetData()[2].DisplayName%>.
            s2 = (int)Tag_Management.管理区[tagAttribute[0].Expression];
            sb.Append(string.Format(@"<%=BLLMenuManage.GetData()[{0}].DisplayName%>", s2));
        }
        else
        {
            // These fixed expressions each map to one display-name property; any other expression
            // that is not a field name returns an empty string.
            if (tagAttribute[0].Expression == "MemberZxs")
            {
                sb.Append("<%=BLLMenuManage.Model.MenuMemberDisplayName%>");
            }
            else if (tagAttribute[0].Expression == "MemberGwh")
            {
                sb.Append("<%=BLLMenuManage.Model.MenuMemberDisplayName1%>");
            }
            else if (tagAttribute[0].Expression == "MemberZh")
            {
                sb.Append("<%=BLLMenuManage.Model.MenuMemberDisplayName2%>");
            }
            else if (tagAttribute[0].Expression == "MemberRdzk")
            {
                sb.Append("<%=BLLMenuManage.Model.MenuMemberDisplayName3%>");
            }
            else if (tagAttribute[0].Expression == "MemberNews")
            {
                sb.Append("<%=BLLMenuManage.Model.MenuMemberDisplayName4%>");
            }
            else if (tagAttribute[0].Expression == "NetVote")
            {
                sb.Append("<%=BLLMenuManage.Model.MenuNetVoteDisplayName%>");
            }
        }





        return sb.ToString(); ;
    }

}
