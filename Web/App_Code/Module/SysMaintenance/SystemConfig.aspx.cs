/*
 * Shows the log folder and the Excel output and template paths from appSettings, and writes the
 * edited values back to the same keys when the update button is clicked.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Module_SysMaintenance_SystemConfig : CheckPage
{
    protected TextBox txtErrorLog;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtOutPut;
    protected RequiredFieldValidator RequiredFieldValidator8;
    protected TextBox txtTemplate;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected Button btnUpdate;
    protected RtSoft.WebControls.TabOptionItem TabOption1;
    protected RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Fills the boxes only on the first load, so a postback submits the user's edits rather
        // than the configured values.
        if (!this.Page.IsPostBack)
        {
            this.txtErrorLog.Text = System.Configuration.ConfigurationSettings.AppSettings["LogDir"];
            this.txtOutPut.Text = System.Configuration.ConfigurationSettings.AppSettings["EXCEL_SAVE_PATH"];
            this.txtTemplate.Text = System.Configuration.ConfigurationSettings.AppSettings["EXCEL_TEMPLATE_PATH"];
        }
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // Uses the same three keys that Page_Load reads from.
        System.Configuration.ConfigurationSettings.AppSettings["LogDir"] = this.txtErrorLog.Text;
        System.Configuration.ConfigurationSettings.AppSettings["EXCEL_SAVE_PATH"] = this.txtOutPut.Text;
        System.Configuration.ConfigurationSettings.AppSettings["EXCEL_TEMPLATE_PATH"] = this.txtTemplate.Text;

        // Emits a script that shows an alert and then navigates back to SystemConfig.aspx.
        Response.Write("<script>alert('保存成功!新的配置将在下一次登录中生效');window.navigate('SystemConfig.aspx');</script>");
    }
}
