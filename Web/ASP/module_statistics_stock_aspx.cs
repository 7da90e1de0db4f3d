/*
 * Builds the server-side control tree for a stock statistics page that runs inside a master page.
 * The constructor does one-time static setup of a string resource and file dependencies, which
 * FrameworkInitialize then attaches to each instance before building the tree. The tree nests a
 * tab container, one tab item, a goods-name text box with an autocomplete extender, two buttons
 * and a five-column grid. Each grid column uses a bindable template whose literal control pulls
 * one field from the current data item through Page.Eval. Click and RowDataBound events are wired
 * to handlers inherited from the base page class.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using AjaxControlToolkit;
    
    
    /// <summary>
    /// Page handler for "~/Module/Statistics/Stock.aspx" that derives from Module_Statistics_Stock
    /// and constructs every declared control, assigning each one to the inherited field of the same
    /// name so the base class handlers can use it.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class module_statistics_stock_aspx : Module_Statistics_Stock, IHttpHandler {
        
        /// <summary>
        /// Set to true once the shared string resource and file dependencies are loaded, so later
        /// instances skip that work and reuse the static values below.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Shared string resource read on first construction and handed to each instance in
        /// FrameworkInitialize through SetStringResourcePointer.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped form of the four dependency paths, built once and attached to every instance so
        /// the page is tied to those files.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Runs for every request instance; only the first instance in the app domain fills the
        /// static fields.
        /// </summary>
        public module_statistics_stock_aspx() {
            this.AppRelativeVirtualPath = "~/Module/Statistics/Stock.aspx";
            // The static fields are set before __initialized becomes true, so a later instance
            // never sees the flag set while the fields are still null.
            if ((ASP.module_statistics_stock_aspx.__initialized == false)) {
                ASP.module_statistics_stock_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                // The page itself, its master page and both code files are listed, so the page
                // depends on all four.
                dependencies = new string[4];
                dependencies[0] = "~/Module/Statistics/Stock.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/Module/Statistics/Stock.aspx.cs";
                ASP.module_statistics_stock_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.module_statistics_stock_aspx.__initialized = true;
            }
            // The timeout is in seconds and is set per instance on every construction, not only in
            // the one-time block above.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// The ScriptManager provides the client script support that the autocomplete extender
        /// needs, and it gets no skin applied.
        /// </summary>
        private global::System.Web.UI.ScriptManager __BuildControlScriptManager1() {
            global::System.Web.UI.ScriptManager __ctrl;
            __ctrl = new global::System.Web.UI.ScriptManager();
            this.ScriptManager1 = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ID = "ScriptManager1";
            return __ctrl;
        }

        /// <summary>
        /// Text box for the goods-name search term, which the autocomplete extender below targets
        /// by its ID.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtGoodsName() {
            global::System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtGoodsName = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtGoodsName";
            return __ctrl;
        }

        /// <summary>
        /// Attaches suggestion lookup to the text box by calling GetGoodsList on AutoComplete.asmx,
        /// a relative service path.
        /// </summary>
        private global::AjaxControlToolkit.AutoCompleteExtender __BuildControlAutoCompleteExtender2() {
            global::AjaxControlToolkit.AutoCompleteExtender __ctrl;
            __ctrl = new global::AjaxControlToolkit.AutoCompleteExtender();
            this.AutoCompleteExtender2 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "AutoCompleteExtender2";
            __ctrl.Enabled = true;
            __ctrl.ServicePath = "AutoComplete.asmx";
            __ctrl.ServiceMethod = "GetGoodsList";
            __ctrl.TargetControlID = "txtGoodsName";
            // A single typed character is enough to start a lookup, the client waits 500 ms
            // between requests, and at most 10 suggestions are requested.
            __ctrl.MinimumPrefixLength = 1;
            __ctrl.CompletionInterval = 500;
            __ctrl.CompletionSetCount = 10;
            return __ctrl;
        }

        /// <summary>
        /// First button, whose click posts back to Button1_Click in the base class.
        /// </summary>
        private global::System.Web.UI.WebControls.Button __BuildControlButton1() {
            global::System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Button();
            this.Button1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "Button1";
            __ctrl.Text = "查询";
            // The handler is attached while the tree is built, so it fires during the postback
            // event stage of any request the button triggers.
            __ctrl.Click += new global::System.EventHandler(this.Button1_Click);
            return __ctrl;
        }

        /// <summary>
        /// Second button, whose click posts back to Button2_Click in the base class.
        /// </summary>
        private global::System.Web.UI.WebControls.Button __BuildControlButton2() {
            global::System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Button();
            this.Button2 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "Button2";
            __ctrl.Text = "导出";
            __ctrl.Click += new global::System.EventHandler(this.Button2_Click);
            return __ctrl;
        }

        /// <summary>
        /// Gives the grid header row the table_title CSS class.
        /// </summary>
        private void __BuildControl__control2(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.CssClass = "table_title";
        }

        /// <summary>
        /// Gives ordinary grid data rows the row CSS class.
        /// </summary>
        private void __BuildControl__control3(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.CssClass = "row";
        }

        /// <summary>
        /// The (1, 1) arguments reserve one static-string slot and one data-bound slot, and the
        /// DataBinding handler fills data slot 0.
        /// </summary>
        private global::System.Web.UI.DataBoundLiteralControl __BuildControl__control7() {
            global::System.Web.UI.DataBoundLiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.DataBoundLiteralControl(1, 1);
            __ctrl.TemplateControl = this;
            __ctrl.DataBinding += new System.EventHandler(this.__DataBind__control7);
            return __ctrl;
        }

        /// <summary>
        /// Writes the GoodsName value of the current data item into slot 0; Convert.ToString turns
        /// a null or DBNull value into an empty string.
        /// </summary>
        public void __DataBind__control7(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(target.BindingContainer));
            target.SetDataBoundString(0, System.Convert.ToString(this.Eval("GoodsName"), System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Template build method that the grid calls once for each data row, adding a fresh literal
        /// control to that row's cell so each row binds its own value.
        /// </summary>
        private void __BuildControl__control6(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.DataBoundLiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control7();
            global::System.Web.UI.IParserAccessor __parser;
            __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
        }

        /// <summary>
        /// Column that shows GoodsName and is the first column of the grid.
        /// </summary>
        private global::System.Web.UI.WebControls.TemplateField __BuildControl__control5() {
            global::System.Web.UI.WebControls.TemplateField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.TemplateField();
            // The extract argument is null, so this template only displays values and gives no
            // two-way binding values back.
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control6), null);
            __ctrl.HeaderText = "货品名称";
            return __ctrl;
        }

        private global::System.Web.UI.DataBoundLiteralControl __BuildControl__control10() {
            global::System.Web.UI.DataBoundLiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.DataBoundLiteralControl(1, 1);
            __ctrl.TemplateControl = this;
            __ctrl.DataBinding += new System.EventHandler(this.__DataBind__control10);
            return __ctrl;
        }

        /// <summary>
        /// Writes RuKuShu using the current culture, so a value of 1234.5 renders as "1234.5" under
        /// a dot-decimal culture and "1234,5" under a comma-decimal culture.
        /// </summary>
        public void __DataBind__control10(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(target.BindingContainer));
            target.SetDataBoundString(0, System.Convert.ToString(this.Eval("RuKuShu"), System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Builds the per-row content of the RuKuShu column.
        /// </summary>
        private void __BuildControl__control9(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.DataBoundLiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control10();
            global::System.Web.UI.IParserAccessor __parser;
            __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
        }

        /// <summary>
        /// Second column, bound to RuKuShu.
        /// </summary>
        private global::System.Web.UI.WebControls.TemplateField __BuildControl__control8() {
            global::System.Web.UI.WebControls.TemplateField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.TemplateField();
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control9), null);
            __ctrl.HeaderText = "总入库数";
            return __ctrl;
        }

        private global::System.Web.UI.DataBoundLiteralControl __BuildControl__control13() {
            global::System.Web.UI.DataBoundLiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.DataBoundLiteralControl(1, 1);
            __ctrl.TemplateControl = this;
            __ctrl.DataBinding += new System.EventHandler(this.__DataBind__control13);
            return __ctrl;
        }

        /// <summary>
        /// Writes ChuKuShu with current-culture formatting; an empty or null field renders as an
        /// empty cell.
        /// </summary>
        public void __DataBind__control13(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(target.BindingContainer));
            target.SetDataBoundString(0, System.Convert.ToString(this.Eval("ChuKuShu"), System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Builds the per-row content of the ChuKuShu column.
        /// </summary>
        private void __BuildControl__control12(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.DataBoundLiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control13();
            global::System.Web.UI.IParserAccessor __parser;
            __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
        }

        /// <summary>
        /// Third column, bound to ChuKuShu.
        /// </summary>
        private global::System.Web.UI.WebControls.TemplateField __BuildControl__control11() {
            global::System.Web.UI.WebControls.TemplateField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.TemplateField();
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control12), null);
            __ctrl.HeaderText = "总出库数";
            return __ctrl;
        }

        private global::System.Web.UI.DataBoundLiteralControl __BuildControl__control16() {
            global::System.Web.UI.DataBoundLiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.DataBoundLiteralControl(1, 1);
            __ctrl.TemplateControl = this;
            __ctrl.DataBinding += new System.EventHandler(this.__DataBind__control16);
            return __ctrl;
        }

        /// <summary>
        /// Writes KuCunShu with current-culture formatting into the row's literal.
        /// </summary>
        public void __DataBind__control16(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(target.BindingContainer));
            target.SetDataBoundString(0, System.Convert.ToString(this.Eval("KuCunShu"), System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Builds the per-row content of the KuCunShu column.
        /// </summary>
        private void __BuildControl__control15(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.DataBoundLiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control16();
            global::System.Web.UI.IParserAccessor __parser;
            __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
        }

        /// <summary>
        /// Fourth column, bound to KuCunShu.
        /// </summary>
        private global::System.Web.UI.WebControls.TemplateField __BuildControl__control14() {
            global::System.Web.UI.WebControls.TemplateField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.TemplateField();
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control15), null);
            __ctrl.HeaderText = "库存数";
            return __ctrl;
        }

        private global::System.Web.UI.DataBoundLiteralControl __BuildControl__control19() {
            global::System.Web.UI.DataBoundLiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.DataBoundLiteralControl(1, 1);
            __ctrl.TemplateControl = this;
            __ctrl.DataBinding += new System.EventHandler(this.__DataBind__control19);
            return __ctrl;
        }

        /// <summary>
        /// Writes ShengYuMoney with current-culture formatting, so decimal separators and digits
        /// follow the request thread's culture.
        /// </summary>
        public void __DataBind__control19(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(target.BindingContainer));
            target.SetDataBoundString(0, System.Convert.ToString(this.Eval("ShengYuMoney"), System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Builds the per-row content of the ShengYuMoney column.
        /// </summary>
        private void __BuildControl__control18(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.DataBoundLiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control19();
            global::System.Web.UI.IParserAccessor __parser;
            __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
        }

        /// <summary>
        /// Fifth and last column, bound to ShengYuMoney.
        /// </summary>
        private global::System.Web.UI.WebControls.TemplateField __BuildControl__control17() {
            global::System.Web.UI.WebControls.TemplateField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.TemplateField();
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control18), null);
            __ctrl.HeaderText = "库存金额";
            return __ctrl;
        }

        /// <summary>
        /// The order of the Add calls fixes the column order, so cell indexes 0 to 4 map to
        /// GoodsName, RuKuShu, ChuKuShu, KuCunShu and ShengYuMoney; any code that reads cells by
        /// index depends on this order.
        /// </summary>
        private void __BuildControl__control4(global::System.Web.UI.WebControls.DataControlFieldCollection __ctrl) {
            global::System.Web.UI.WebControls.TemplateField __ctrl1;
            __ctrl1 = this.__BuildControl__control5();
            __ctrl.Add(__ctrl1);
            global::System.Web.UI.WebControls.TemplateField __ctrl2;
            __ctrl2 = this.__BuildControl__control8();
            __ctrl.Add(__ctrl2);
            global::System.Web.UI.WebControls.TemplateField __ctrl3;
            __ctrl3 = this.__BuildControl__control11();
            __ctrl.Add(__ctrl3);
            global::System.Web.UI.WebControls.TemplateField __ctrl4;
            __ctrl4 = this.__BuildControl__control14();
            __ctrl.Add(__ctrl4);
            global::System.Web.UI.WebControls.TemplateField __ctrl5;
            __ctrl5 = this.__BuildControl__control17();
            __ctrl.Add(__ctrl5);
        }

        /// <summary>
        /// Result grid filling the full width, with only the five template columns defined above.
        /// </summary>
        private global::System.Web.UI.WebControls.GridView __BuildControlgvList() {
            global::System.Web.UI.WebControls.GridView __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.GridView();
            this.gvList = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "gvList";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            // With column generation off, fields in the data source that no column names are not
            // shown.
            __ctrl.AutoGenerateColumns = false;
            // With view state off, the rows are not restored on postback, so the grid shows
            // nothing after a postback unless it is bound again in that request.
            __ctrl.EnableViewState = false;
            // No column sets footer text or a footer template, so the bold red footer cells stay
            // empty unless the RowDataBound handler writes into them.
            __ctrl.ShowFooter = true;
            __ctrl.FooterStyle.Font.Bold = true;
            __ctrl.FooterStyle.ForeColor = System.Drawing.Color.Red;
            this.__BuildControl__control2(__ctrl.HeaderStyle);
            this.__BuildControl__control3(__ctrl.RowStyle);
            this.__BuildControl__control4(__ctrl.Columns);
            // gvList_RowDataBound runs for every row the grid creates during binding, including
            // the header and footer rows, after that row's templates have been bound.
            __ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.gvList_RowDataBound);
            return __ctrl;
        }

        /// <summary>
        /// The single tab item that holds the search form and the grid; its children render in the
        /// order they are added here.
        /// </summary>
        private global::RtSoft.WebControls.TabOptionItem __BuildControlTabOption1() {
            global::RtSoft.WebControls.TabOptionItem __ctrl;
            __ctrl = new global::RtSoft.WebControls.TabOptionItem();
            this.TabOption1 = __ctrl;
            __ctrl.ID = "TabOption1";
            __ctrl.Tab_Name = "库存查询";
            global::System.Web.UI.IParserAccessor __parser;
            __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            // Markup literals are placed between the controls so the text box, extender and
            // buttons render inside one table cell of the search form.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            <table class=\"table-box\">\r\n                <tr class=\"row\">\r\n                    <td>\r\n                        货品名称：</td>\r\n                    <td>\r\n                     "));
            global::System.Web.UI.WebControls.TextBox __ctrl1;
            __ctrl1 = this.__BuildControltxtGoodsName();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" <font color=\'red\'><b>货品名称可以拼音联想</b></font> \r\n             "));
            global::AjaxControlToolkit.AutoCompleteExtender __ctrl2;
            // The extender is added after the text box in the same container, so its
            // TargetControlID finds txtGoodsName in the same naming scope.
            __ctrl2 = this.__BuildControlAutoCompleteExtender2();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" &nbsp;\r\n                        "));
            global::System.Web.UI.WebControls.Button __ctrl3;
            __ctrl3 = this.__BuildControlButton1();
            __parser.AddParsedSubObject(__ctrl3);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            global::System.Web.UI.WebControls.Button __ctrl4;
            __ctrl4 = this.__BuildControlButton2();
            __parser.AddParsedSubObject(__ctrl4);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                </tr>              \r\n            </table>                     \r\n             "));
            global::System.Web.UI.WebControls.GridView __ctrl5;
            // The grid is added after the search table, so it renders below the form.
            __ctrl5 = this.__BuildControlgvList();
            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("  \r\n           \r\n            "));
            return __ctrl;
        }

        /// <summary>
        /// Tab container control whose only child is TabOption1, with whitespace literals around
        /// it.
        /// </summary>
        private global::RtSoft.WebControls.TabOptionWebControls __BuildControlTabOptionWebControls1() {
            global::RtSoft.WebControls.TabOptionWebControls __ctrl;
            __ctrl = new global::RtSoft.WebControls.TabOptionWebControls();
            this.TabOptionWebControls1 = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ID = "TabOptionWebControls1";
            global::System.Web.UI.IParserAccessor __parser;
            __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            global::RtSoft.WebControls.TabOptionItem __ctrl1;
            __ctrl1 = this.__BuildControlTabOption1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            "));
            return __ctrl;
        }

        /// <summary>
        /// Builds the content for ContentPlaceHolder1 and is called when the master page creates
        /// that placeholder.
        /// </summary>
        private void __BuildControlContent1(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor __parser;
            __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            global::System.Web.UI.ScriptManager __ctrl1;
            // The ScriptManager is added before the tab container, so it comes ahead of the
            // autocomplete extender in the control tree.
            __ctrl1 = this.__BuildControlScriptManager1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            global::RtSoft.WebControls.TabOptionWebControls __ctrl2;
            __ctrl2 = this.__BuildControlTabOptionWebControls1();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("     \r\n      \r\n          \r\n              \r\n"));
        }

        /// <summary>
        /// Sets the page properties, culture and content template; the controls inside the content
        /// are not built yet at this point.
        /// </summary>
        private void __BuildControlTree(module_statistics_stock_aspx __ctrl) {
            // The master page path must be set here, before the master page is loaded, because
            // setting it later in the page lifecycle is not allowed.
            __ctrl.MasterPageFile = "~/MasterPage.master";
            __ctrl.Title = "Untitled Page";
            // With event validation off, posted values and postback event arguments are not
            // checked against values registered at render time.
            __ctrl.EnableEventValidation = false;
            // Culture is set up before any data binding, so the Convert.ToString calls in the
            // binding handlers use the culture chosen here.
            this.InitializeCulture();
            // The template is only registered here; the master page creates it inside its
            // ContentPlaceHolder1.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            global::System.Web.UI.IParserAccessor __parser;
            __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }

        /// <summary>
        /// Runs once per instance before the lifecycle starts. The string resource pointer is set
        /// before the tree is built, and the dependencies are attached after.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.module_statistics_stock_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.module_statistics_stock_aspx.__fileDependencies);
            // Turns on validation of request input, so reading form, query string or cookie values
            // later checks them for dangerous content.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant that the framework uses as this page type's hash code, so it
        /// must stay the same between requests.
        /// </summary>
        public override int GetTypeHashCode() {
            return -1967973505;
        }

        /// <summary>
        /// Delegates the whole request to the Page pipeline, which runs init, load, postback
        /// events, binding and rendering on the tree built above.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
