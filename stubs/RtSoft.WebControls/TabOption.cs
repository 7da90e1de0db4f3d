// Stand-in for the vendor's RtSoft.WebControls tab control, which is not to be had: written from
// how the pages use it. TabOptionWebControls shows one TabOptionItem at a time under a row of tab
// names that switch in the browser; SelectIndex is the open tab, kept across post-backs and set
// by the page to open another.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace RtSoft.WebControls
{
    /// <summary>Lets a TabOptionItem tag without runat="server" stand inside the tabs.</summary>
    public class TabOptionBuilder : ControlBuilder
    {
        public override Type GetChildControlType(string tagName, IDictionary attribs)
        {
            return tagName.EndsWith("TabOptionItem", StringComparison.OrdinalIgnoreCase) ? typeof(TabOptionItem) : null;
        }
    }

    [ParseChildren(false), ControlBuilder(typeof(TabOptionBuilder))]
    public class TabOptionWebControls : Control, IPostBackDataHandler
    {
        public int SelectIndex
        {
            get { return ViewState["SelectIndex"] == null ? 0 : (int)ViewState["SelectIndex"]; }
            set { ViewState["SelectIndex"] = value; }
        }

        string IndexField
        {
            get { return UniqueID + "$index"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.RegisterRequiresPostBack(this);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int index;
            if (int.TryParse(postCollection[IndexField], out index))
                SelectIndex = index;
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.ClientScript.RegisterClientScriptBlock(typeof(TabOptionWebControls), "tabs",
                "function rtTab(id, index) {\n" +
                "  for (var i = 0; document.getElementById(id + '_tab' + i); i++) {\n" +
                "    document.getElementById(id + '_tab' + i).style.display = i == index ? '' : 'none';\n" +
                "    document.getElementById(id + '_head' + i).className = i == index ? 'tab tab_on' : 'tab';\n" +
                "  }\n" +
                "  document.getElementById(id + '_index').value = index;\n" +
                "}\n", true);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"tab_box\" id=\"{0}\"><div class=\"tab_head\">", ClientID);
            int index = 0;
            foreach (Control child in Controls)
            {
                TabOptionItem item = child as TabOptionItem;
                if (item == null) continue;
                writer.Write("<span id=\"{0}_head{1}\" class=\"{2}\" onclick=\"rtTab('{0}', {1})\">{3}</span>",
                    ClientID, index, index == SelectIndex ? "tab tab_on" : "tab", HttpUtility.HtmlEncode(item.Tab_Name));
                item.TabIndex = index++;
                item.Shown = item.TabIndex == SelectIndex;
            }
            writer.Write("</div><input type=\"hidden\" id=\"{0}_index\" name=\"{1}\" value=\"{2}\" />", ClientID, IndexField, SelectIndex);
            foreach (Control child in Controls)
            {
                if (child is TabOptionItem)
                    child.RenderControl(writer);
            }
            writer.Write("</div>");
        }
    }

    /// <summary>One tab: its name and its content.</summary>
    [ParseChildren(false)]
    public class TabOptionItem : Control
    {
        public string Tab_Name { get; set; }
        internal int TabIndex;
        internal bool Shown;

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"{0}_tab{1}\" class=\"tab_page\"{2}>", Parent.ClientID, TabIndex, Shown ? "" : " style=\"display:none\"");
            base.Render(writer);
            writer.Write("</div>");
        }
    }
}
