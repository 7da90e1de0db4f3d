/*
 * Builds the profile page on top of Module_PersonPanel_UserInfo. The construction and
 * initialization sequence is the same as the password page: dependencies are recorded once, the
 * master page is attached, and a template fills ContentPlaceHolder1. The single tab shows a
 * read-only user ID, an editable real-name box, state and department labels, and a button wired to
 * btnAdd_Click. The labels start empty here; the base class fills them, and the text box, on the
 * first request.
 */
namespace ASP {
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class module_personpanel_userinfo_aspx : Module_PersonPanel_UserInfo, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared across instances; guards the one-time dependency setup in the constructor.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Dependency object built once and attached to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        public module_personpanel_userinfo_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Module/PersonPanel/UserInfo.aspx";
            if ((ASP.module_personpanel_userinfo_aspx.@__initialized == false)) {
                dependencies = new string[4];
                dependencies[0] = "~/Module/PersonPanel/UserInfo.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/Module/PersonPanel/UserInfo.aspx.cs";
                ASP.module_personpanel_userinfo_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.module_personpanel_userinfo_aspx.@__initialized = true;
            }
            // Seconds, applied on every construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Rendered in red between square brackets supplied by the surrounding literals. Its empty
        /// text is replaced in Page_Load only on a first request where the user is found.
        /// </summary>
        private System.Web.UI.WebControls.Label @__BuildControllblUserID() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblUserID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblUserID";
            @__ctrl.Attributes["style"] = "color:Red";
            @__ctrl.Text = "";
            return @__ctrl;
        }

        /// <summary>
        /// A plain text box, unlike the password page. Its value on postback is what btnAdd_Click
        /// trims and saves; MaxLength 80 is enforced only in the browser.
        /// </summary>
        private System.Web.UI.WebControls.TextBox @__BuildControltxtRealName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtRealName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "text_input";
            @__ctrl.ID = "txtRealName";
            @__ctrl.MaxLength = 80;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(180D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Left without text here; Page_Load writes the locked or active state.
        /// </summary>
        private System.Web.UI.WebControls.Label @__BuildControllblState() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblState = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblState";
            return @__ctrl;
        }
        
        /// <summary>
        /// Filled by Page_Load with the department name, or with a fallback text when no department
        /// is found.
        /// </summary>
        private System.Web.UI.WebControls.Label @__BuildControllblDepartment() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDepartment = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDepartment";
            return @__ctrl;
        }
        
        /// <summary>
        /// No validators exist on this page, so every click posts straight to btnAdd_Click.
        /// </summary>
        private System.Web.UI.WebControls.Button @__BuildControlbtnAdd() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAdd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAdd";
            @__ctrl.Text = "修改";
            @__ctrl.CssClass = "button_bak";
            @__ctrl.Click += new System.EventHandler(btnAdd_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// The rows are, in order, job number, name, current state and department, followed by the
        /// button row. As on the password page, controls are built first and positioned by the
        /// order of the AddParsedSubObject calls.
        /// </summary>
        private RtSoft.WebControls.TabOptionItem @__BuildControlTabOption1() {
            RtSoft.WebControls.TabOptionItem @__ctrl;
            @__ctrl = new RtSoft.WebControls.TabOptionItem();
            this.TabOption1 = @__ctrl;
            @__ctrl.ID = "TabOption1";
            @__ctrl.Tab_Name = "修改资料";
            System.Web.UI.WebControls.Label @__ctrl1;
            System.Web.UI.WebControls.TextBox @__ctrl2;
            System.Web.UI.WebControls.Label @__ctrl3;
            System.Web.UI.WebControls.Label @__ctrl4;
            System.Web.UI.WebControls.Button @__ctrl5;
            @__ctrl1 = this.__BuildControllblUserID();
            @__ctrl2 = this.__BuildControltxtRealName();
            @__ctrl3 = this.__BuildControllblState();
            @__ctrl4 = this.__BuildControllblDepartment();
            @__ctrl5 = this.__BuildControlbtnAdd();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Ends with an opening bracket that wraps lblUserID together with the closing bracket
            // in the next literal.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n          <table class=\"table-box\">\r\n                <tr class=\"row\">\r\n                    <td>工号：</td>\r\n                    <td>["));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("]</td>\r\n                </tr>\r\n                <tr class=\"row\">\r\n                    <td>姓名：</td>\r\n                    <td>\r\n                    "));
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                 </td>\r\n                </tr>                         \r\n                <tr class=\"row\">\r\n                    <td>当前状态：</td>\r\n                    <td>\r\n                    "));
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                   </td>\r\n                </tr>\r\n                 <tr class=\"row\">\r\n                    <td>所属部门：</td>\r\n                    <td>\r\n                        "));
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </td>\r\n                </tr>                     \r\n                <tr class=\"row\">\r\n                    <td colspan=\"2\" align=\"center\">\r\n                        "));
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }
        
        private RtSoft.WebControls.TabOptionWebControls @__BuildControlTabOptionWebControls1() {
            RtSoft.WebControls.TabOptionWebControls @__ctrl;
            @__ctrl = new RtSoft.WebControls.TabOptionWebControls();
            this.TabOptionWebControls1 = @__ctrl;
            // Set to this page so the container and the btnAdd_Click wiring inside it resolve
            // against the page.
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "TabOptionWebControls1";
            RtSoft.WebControls.TabOptionItem @__ctrl1;
            @__ctrl1 = this.__BuildControlTabOption1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n "));
            return @__ctrl;
        }
        
        /// <summary>
        /// The container is built before the leading literal is added, yet the literal still
        /// renders first, because only the AddParsedSubObject order sets position.
        /// </summary>
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            RtSoft.WebControls.TabOptionWebControls @__ctrl1;
            @__ctrl1 = this.__BuildControlTabOptionWebControls1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n "));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        private void @__BuildControlTree(module_personpanel_userinfo_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            @__ctrl.Title = "Untitled Page";
            this.InitializeCulture();
            // The key must match the placeholder ID in MasterPage.master.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Same required order as the password page: tree, dependencies, then request validation.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.module_personpanel_userinfo_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed per-type identifier used by the framework, for example in view state checks.
        /// </summary>
        public override int GetTypeHashCode() {
            return -1694538075;
        }
        
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
