/*
 * Provides static factory methods that each construct one of the two personal-panel page handlers
 * with a direct new call. The private constructor keeps the class itself from being instantiated.
 */
namespace __ASP {
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    internal class FastObjectFactory_app_web_aczpzwh_ {

      private FastObjectFactory_app_web_aczpzwh_()
      {
      }

      private static object Create_ASP_module_personpanel_userinfo_aspx() {
            return new ASP.module_personpanel_userinfo_aspx();
      }

      private static object Create_ASP_module_personpanel_updatepwd_aspx() {
            return new ASP.module_personpanel_updatepwd_aspx();
      }
    }
}
