// Stand-in for the AspNetPager control (Wuqi.Webdiyer), which is not to be had here: written from
// how the pages use it. It keeps CurrentPageIndex (1-based), PageSize and RecordCount, renders the
// first/previous/numbered/next/last links, the page box and the custom info with %PageCount%,
// %CurrentPageIndex% and %RecordCount% filled in; a click posts back, moves the page and raises
// PageChanged.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public enum PageIndexBoxType { TextBox, DropDownList }
    public enum ShowPageIndexBox { Never, Auto, Always }
    public enum PagingButtonLayoutType { None, UnorderedList, Span }
    public enum PagingButtonPosition { Beginning, End, Center, Fixed }
    public enum ShowCustomInfoSection { Never, Left, Right }
    public enum LayoutType { Div, Table }

    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public event EventHandler PageChanged;

        int Get(string key, int value)
        {
            return ViewState[key] == null ? value : (int)ViewState[key];
        }

        public int CurrentPageIndex
        {
            get { return Math.Max(1, Math.Min(Get("CurrentPageIndex", 1), PageCount)); }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int PageSize
        {
            get { return Get("PageSize", 10); }
            set { ViewState["PageSize"] = value; }
        }

        public int RecordCount
        {
            get { return Get("RecordCount", 0); }
            set { ViewState["RecordCount"] = value; }
        }

        public int NumericButtonCount
        {
            get { return Get("NumericButtonCount", 10); }
            set { ViewState["NumericButtonCount"] = value; }
        }

        public int PageCount
        {
            get { return Math.Max(1, (RecordCount + PageSize - 1) / PageSize); }
        }

        public string FirstPageText { get; set; } = "&lt;&lt;";
        public string PrevPageText { get; set; } = "&lt;";
        public string NextPageText { get; set; } = "&gt;";
        public string LastPageText { get; set; } = "&gt;&gt;";
        public string SubmitButtonText { get; set; } = "Go";
        public string TextBeforePageIndexBox { get; set; }
        public string TextAfterPageIndexBox { get; set; }
        public string CustomInfoHTML { get; set; } = "%CurrentPageIndex%/%PageCount%";
        public string CurrentPageButtonClass { get; set; }
        public bool AlwaysShow { get; set; }
        /// <summary>
        /// In this stub PageIndexBoxType is stored but never read, so the page box is always a text
        /// box. The real pager renders a drop-down list when it is set to DropDownList.
        /// </summary>
        public PageIndexBoxType PageIndexBoxType { get; set; }
        public ShowPageIndexBox ShowPageIndexBox { get; set; } = ShowPageIndexBox.Auto;
        public PagingButtonLayoutType PagingButtonLayoutType { get; set; }
        public PagingButtonPosition CurrentPageButtonPosition { get; set; }
        public ShowCustomInfoSection ShowCustomInfoSection { get; set; }
        /// <summary>
        /// LayoutType and CustomInfoTextAlign are also never read here, so the stub always writes
        /// div markup. The real pager lays itself out as a table for LayoutType.Table.
        /// </summary>
        public LayoutType LayoutType { get; set; }
        public HorizontalAlign CustomInfoTextAlign { get; set; }
        public HorizontalAlign HorizontalAlign { get; set; }

        public void RaisePostBackEvent(string eventArgument)
        {
            int page;
            if (!int.TryParse(eventArgument, out page))
                return;
            CurrentPageIndex = Math.Max(1, Math.Min(page, PageCount));
            if (PageChanged != null)
                PageChanged(this, EventArgs.Empty);
        }

        void Link(HtmlTextWriter writer, string text, int page, bool enabled)
        {
            string item = PagingButtonLayoutType == PagingButtonLayoutType.UnorderedList ? "li" : "span";
            bool current = page == CurrentPageIndex && text == page.ToString();
            writer.Write("<{0}>", item);
            if (!enabled || current)
                writer.Write("<span{0}>{1}</span>", current && CurrentPageButtonClass != null ? " class=\"" + CurrentPageButtonClass + "\"" : "", text);
            else
                writer.Write("<a href=\"{0}\">{1}</a>", HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString())), text);
            writer.Write("</{0}> ", item);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!AlwaysShow && PageCount <= 1)
                return;
            writer.Write("<div id=\"{0}\" class=\"{1}\" style=\"width:{2}\">", ClientID, CssClass, Width.IsEmpty ? "auto" : Width.ToString());
            if (ShowCustomInfoSection != ShowCustomInfoSection.Never)
            {
                writer.Write("<div class=\"pager_info\" style=\"float:{0}\">{1}</div>", ShowCustomInfoSection == ShowCustomInfoSection.Right ? "right" : "left",
                    (CustomInfoHTML ?? "").Replace("%PageCount%", PageCount.ToString()).Replace("%CurrentPageIndex%", CurrentPageIndex.ToString())
                        .Replace("%RecordCount%", RecordCount.ToString()).Replace("%PageSize%", PageSize.ToString()));
            }
            writer.Write("<div class=\"pager_links\" style=\"text-align:{0}\">", HorizontalAlign == HorizontalAlign.NotSet ? "right" : HorizontalAlign.ToString().ToLower());
            writer.Write(PagingButtonLayoutType == PagingButtonLayoutType.UnorderedList ? "<ul>" : "");
            int first = Math.Max(1, Math.Min(CurrentPageIndex - NumericButtonCount / 2, PageCount - NumericButtonCount + 1));
            if (CurrentPageButtonPosition == PagingButtonPosition.Beginning)
                first = Math.Max(1, Math.Min(CurrentPageIndex, PageCount - NumericButtonCount + 1));
            Link(writer, FirstPageText, 1, CurrentPageIndex > 1);
            Link(writer, PrevPageText, CurrentPageIndex - 1, CurrentPageIndex > 1);
            for (int i = first; i < first + NumericButtonCount && i <= PageCount; i++)
                Link(writer, i.ToString(), i, true);
            Link(writer, NextPageText, CurrentPageIndex + 1, CurrentPageIndex < PageCount);
            Link(writer, LastPageText, PageCount, CurrentPageIndex < PageCount);
            writer.Write(PagingButtonLayoutType == PagingButtonLayoutType.UnorderedList ? "</ul>" : "");
            if (ShowPageIndexBox == ShowPageIndexBox.Always || (ShowPageIndexBox == ShowPageIndexBox.Auto && PageCount > NumericButtonCount))
            {
                string box = ClientID + "_input";
                writer.Write("{0}<input type=\"text\" id=\"{1}\" size=\"3\" value=\"{2}\" />{3}", TextBeforePageIndexBox, box, CurrentPageIndex, TextAfterPageIndexBox);
                writer.Write("<input type=\"button\" value=\"{0}\" onclick=\"{1}\" />", HttpUtility.HtmlAttributeEncode(SubmitButtonText),
                    HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "").Replace("''", "document.getElementById('" + box + "').value")));
            }
            writer.Write("</div></div>");
        }
    }
}
