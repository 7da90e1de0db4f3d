/*
 * Builds the password-change page on top of Module_PersonPanel_UpdatePwd. The constructor records,
 * once per type, the files the page depends on. FrameworkInitialize then attaches
 * MasterPage.master and registers a template for ContentPlaceHolder1. When the master page
 * instantiates that template, a tab container is built. Its single tab holds a table of three
 * password boxes, their validators and the update button, mixed with literal HTML in the order
 * they render. Each builder assigns its control to the base-class field of the same name before
 * adding it, so btnUpdate_Click reads these exact instances.
 */
namespace ASP {
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class module_personpanel_updatepwd_aspx : Module_PersonPanel_UpdatePwd, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of this page type, so the dependency list below is built only
        /// by the first constructor to see it false.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency object computed once in the constructor and reused by every
        /// FrameworkInitialize call through AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        public module_personpanel_updatepwd_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Module/PersonPanel/UpdatePwd.aspx";
            if ((ASP.module_personpanel_updatepwd_aspx.@__initialized == false)) {
                // The four entries are the markup, the master page and its code file, and this
                // page's code file; a change to any of them invalidates the compiled page.
                dependencies = new string[4];
                dependencies[0] = "~/Module/PersonPanel/UpdatePwd.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/Module/PersonPanel/UpdatePwd.aspx.cs";
                ASP.module_personpanel_updatepwd_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.module_personpanel_updatepwd_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so this gives the request a very long
            // execution limit; it is reset on every construction, not just the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Password mode keeps the typed text from being echoed back into the rendered page.
        /// MaxLength 80 becomes a maxlength attribute in the browser only; the server does not
        /// enforce it.
        /// </summary>
        private System.Web.UI.WebControls.TextBox @__BuildControltxtOldPwd() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtOldPwd = @__ctrl;
            // The stylesheet skin is applied before the explicit properties below, so CssClass,
            // Width and the rest override anything the theme sets.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "text_input";
            @__ctrl.ID = "txtOldPwd";
            @__ctrl.MaxLength = 80;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(180D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            return @__ctrl;
        }
        
        /// <summary>
        /// ControlToValidate is matched by ID at run time, so "txtOldPwd" here must stay identical
        /// to the ID given in the text box builder; renaming one side breaks the lookup.
        /// </summary>
        private System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlRequiredFieldValidator1() {
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            this.RequiredFieldValidator1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RequiredFieldValidator1";
            @__ctrl.ErrorMessage = "请输入原密码";
            @__ctrl.ControlToValidate = "txtOldPwd";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.TextBox @__BuildControltxtNewPwd() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtNewPwd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "text_input";
            @__ctrl.ID = "txtNewPwd";
            @__ctrl.MaxLength = 80;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(180D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern as RequiredFieldValidator1, bound by ID to the new-password box.
        /// </summary>
        private System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlRequiredFieldValidator2() {
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            this.RequiredFieldValidator2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RequiredFieldValidator2";
            @__ctrl.ErrorMessage = "请输入新密码";
            @__ctrl.ControlToValidate = "txtNewPwd";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.TextBox @__BuildControltxtAgainPwd() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtAgainPwd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "text_input";
            @__ctrl.ID = "txtAgainPwd";
            @__ctrl.MaxLength = 80;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(180D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            return @__ctrl;
        }
        
        /// <summary>
        /// Dynamic display makes this validator take no space unless it fires, so it can share a
        /// cell with CompareValidator2 without leaving a gap.
        /// </summary>
        private System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlRequiredFieldValidator3() {
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            this.RequiredFieldValidator3 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RequiredFieldValidator3";
            @__ctrl.ControlToValidate = "txtAgainPwd";
            @__ctrl.ErrorMessage = "确认密码不能为空";
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(12D, System.Web.UI.WebControls.UnitType.Pixel));
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.Dynamic;
            return @__ctrl;
        }
        
        /// <summary>
        /// With the default Equal operator and String type, the check is exact, case-sensitive
        /// string equality against txtNewPwd. A CompareValidator passes when its own box is empty,
        /// which is why RequiredFieldValidator3 guards the same box.
        /// </summary>
        private System.Web.UI.WebControls.CompareValidator @__BuildControlCompareValidator2() {
            System.Web.UI.WebControls.CompareValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CompareValidator();
            this.CompareValidator2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CompareValidator2";
            @__ctrl.ControlToCompare = "txtNewPwd";
            @__ctrl.ControlToValidate = "txtAgainPwd";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.Dynamic;
            @__ctrl.ErrorMessage = "确认密码与新密码不一致";
            return @__ctrl;
        }
        
        /// <summary>
        /// The button validates by default, so the validators above run in the browser before the
        /// post reaches btnUpdate_Click.
        /// </summary>
        private System.Web.UI.WebControls.Button @__BuildControlbtnUpdate() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnUpdate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnUpdate";
            @__ctrl.Text = "修改";
            @__ctrl.CssClass = "button_bak";
            // Wires the click to the base-class handler; the handler name must exist with an
            // EventHandler signature on Module_PersonPanel_UpdatePwd.
            @__ctrl.Click += new System.EventHandler(btnUpdate_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// All child controls are built first, which fills the page fields, and then handed to the
        /// tab with AddParsedSubObject. The order of those calls, not the order of building,
        /// decides where each control appears in the rendered table.
        /// </summary>
        private RtSoft.WebControls.TabOptionItem @__BuildControlTabOption1() {
            RtSoft.WebControls.TabOptionItem @__ctrl;
            @__ctrl = new RtSoft.WebControls.TabOptionItem();
            this.TabOption1 = @__ctrl;
            @__ctrl.ID = "TabOption1";
            @__ctrl.Tab_Name = "修改密码";
            System.Web.UI.WebControls.TextBox @__ctrl1;
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl2;
            System.Web.UI.WebControls.TextBox @__ctrl3;
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl4;
            System.Web.UI.WebControls.TextBox @__ctrl5;
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl6;
            System.Web.UI.WebControls.CompareValidator @__ctrl7;
            System.Web.UI.WebControls.Button @__ctrl8;
            @__ctrl1 = this.__BuildControltxtOldPwd();
            @__ctrl2 = this.__BuildControlRequiredFieldValidator1();
            @__ctrl3 = this.__BuildControltxtNewPwd();
            @__ctrl4 = this.__BuildControlRequiredFieldValidator2();
            @__ctrl5 = this.__BuildControltxtAgainPwd();
            @__ctrl6 = this.__BuildControlRequiredFieldValidator3();
            @__ctrl7 = this.__BuildControlCompareValidator2();
            @__ctrl8 = this.__BuildControlbtnUpdate();
            // The tab receives its children through IParserAccessor, the same path markup parsing
            // uses, so it can treat literals and controls as its own content.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Opens the table and the first row; the rows that follow are original password, new
            // password and confirmation, each with its validators in the same cell.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n          <table class=\"table-box\">                \r\n                <tr class=\"row\">\r\n                    <td style=\"height: 28px\">原始密码：</td>\r\n                    <td style=\"height: 28px\">\r\n                    "));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                </tr>\r\n                <tr class=\"row\">\r\n                    <td style=\"height: 26px\">新密码：</td>\r\n                    <td style=\"height: 26px\">\r\n                     "));
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                </tr>\r\n                <tr class=\"row\">\r\n                    <td>确认密码：</td>\r\n                    <td>\r\n                    "));
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            @__parser.AddParsedSubObject(@__ctrl6);
            // Added directly after RequiredFieldValidator3 with no literal between them, so both
            // messages render side by side in the confirmation cell.
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </td>\r\n                </tr>             \r\n                <tr class=\"row\">\r\n                    <td colspan=\"2\" align=\"center\" style=\"height: 28px\">\r\n                        "));
            @__parser.AddParsedSubObject(@__ctrl8);
            // The trailing literal closes the table, so the button must be added before it to land
            // inside the last row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }
        
        /// <summary>
        /// The container's TemplateControl is set to this page so it resolves against the page
        /// rather than the master page.
        /// </summary>
        private RtSoft.WebControls.TabOptionWebControls @__BuildControlTabOptionWebControls1() {
            RtSoft.WebControls.TabOptionWebControls @__ctrl;
            @__ctrl = new RtSoft.WebControls.TabOptionWebControls();
            this.TabOptionWebControls1 = @__ctrl;
            // Points the container at this page, which is where the btnUpdate_Click handler wired
            // inside it lives.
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
        /// Run by the CompiledTemplateBuilder when the master page fills ContentPlaceHolder1. The
        /// argument is the placeholder's container, so these controls become its children rather
        /// than the page's.
        /// </summary>
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            RtSoft.WebControls.TabOptionWebControls @__ctrl1;
            @__ctrl1 = this.__BuildControlTabOptionWebControls1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// MasterPageFile must be set this early, because the framework rejects changes to it after
        /// PreInit. The only direct child added to the page is a literal; everything visible
        /// arrives through the content template.
        /// </summary>
        private void @__BuildControlTree(module_personpanel_updatepwd_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            @__ctrl.Title = "Untitled Page";
            this.InitializeCulture();
            // The key must match a ContentPlaceHolder ID in MasterPage.master, otherwise the
            // framework throws when it binds the content.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Runs before any page event. The order matters: the tree and master page come first, then
        /// the file dependencies. ValidateInput comes last, so later reads of form, query or cookie
        /// values that contain markup-like input throw an HttpRequestValidationException.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.module_personpanel_updatepwd_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value the framework uses to identify this page type, for example when it
        /// checks view state posted back to this page.
        /// </summary>
        public override int GetTypeHashCode() {
            return -1919810751;
        }
        
        /// <summary>
        /// The IHttpHandler entry point; it adds nothing and runs the standard page life cycle in
        /// the base class.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
