/*
 * Declares the handler for the user-change page and a factory whose static methods build handlers
 * for pages of the same user-management module. The handler's constructor fills shared static
 * state once per process: a string resource and the wrapped list of the page's own files.
 * FrameworkInitialize later hands that state to the base page, so construction must come first.
 * Each factory method returns a fresh handler for one page.
 */
namespace ASP
{
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class module_systemapp_usermanage_change_aspx : global::Module_SystemApp_UserManage_Change, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup and is set only after both shared values are stored.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        public module_systemapp_usermanage_change_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Module/SystemApp/UserManage/Change.aspx";
            // Only the first instance does this setup, and every later instance reuses the stored
            // static values.
            if ((global::ASP.module_systemapp_usermanage_change_aspx.@__initialized == false)) {
                global::ASP.module_systemapp_usermanage_change_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/Module/SystemApp/UserManage/Change.aspx";
                dependencies[1] = "~/Module/SystemApp/UserManage/Change.aspx.cs";
                global::ASP.module_systemapp_usermanage_change_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.module_systemapp_usermanage_change_aspx.@__initialized = true;
            }
            // This runs for every instance, and ScriptTimeout is measured in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        private void @__BuildControlTree(global::ASP.module_systemapp_usermanage_change_aspx @__ctrl) {
            this.InitializeCulture();
        }
        
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points the base page at the string resource read in the constructor, starting at
            // offset zero.
            base.SetStringResourcePointer(global::ASP.module_systemapp_usermanage_change_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Registers the markup file and its code file as the page's file dependencies.
            this.AddWrappedFileDependencies(global::ASP.module_systemapp_usermanage_change_aspx.@__fileDependencies);
            // Turns on request validation, so form, query and cookie values are checked when they
            // are read.
            this.Request.ValidateInput();
        }
        
        public override int GetTypeHashCode() {
            return 5381;
        }
        
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    using System.Security.Cryptography;
    
    
    internal class FastObjectFactory_app_web__gurdswi {
        
        /// <summary>
        /// The constructor is private, so the class is used only through its static methods.
        /// </summary>
        private FastObjectFactory_app_web__gurdswi() {
        }
        
        /// <summary>
        /// Each Create method builds a new page instance with no arguments and returns it typed as
        /// object.
        /// </summary>
        private static object Create_ASP_module_systemapp_usermanage_default_aspx() {
            return new ASP.module_systemapp_usermanage_default_aspx();
        }
        
        private static object Create_ASP_module_systemapp_usermanage_userview_aspx() {
            return new ASP.module_systemapp_usermanage_userview_aspx();
        }
        
        private static object Create_ASP_module_systemapp_usermanage_setemployeepermission_aspx() {
            return new ASP.module_systemapp_usermanage_setemployeepermission_aspx();
        }
        
        private static object Create_ASP_module_systemapp_usermanage_delete_aspx() {
            return new ASP.module_systemapp_usermanage_delete_aspx();
        }
        
        private static object Create_ASP_module_systemapp_usermanage_useredit_aspx() {
            return new ASP.module_systemapp_usermanage_useredit_aspx();
        }
        
        private static object Create_ASP_module_systemapp_usermanage_change_aspx() {
            return new ASP.module_systemapp_usermanage_change_aspx();
        }
    }
}
