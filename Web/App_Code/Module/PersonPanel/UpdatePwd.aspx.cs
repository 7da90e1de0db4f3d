/// <summary>
/// Code-behind for the password change. btnUpdate_Click checks the typed old password against the
/// stored one through UsersBus.CheckPassword. Only on a match does it hash the confirmation text,
/// store it for the signed-in name and clear that user's cached info. Every outcome ends in a
/// script alert that reloads UpdatePwd.aspx.
/// </summary>
public class Module_PersonPanel_UpdatePwd : CheckPage, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.WebControls.TextBox txtOldPwd;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.TextBox txtNewPwd;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected System.Web.UI.WebControls.TextBox txtAgainPwd;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
    protected System.Web.UI.WebControls.Button btnUpdate;
    protected RtSoft.WebControls.TabOptionItem TabOption1;
    protected RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;
    
    /// <summary>
    /// Hides the inherited Profile and casts the context profile to DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Returns the strongly typed System.Web.HttpApplication for the Page.
    /// </summary>
    protected System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
    }
    
    protected void btnUpdate_Click(object sender, System.EventArgs e) {
        // Both values are trimmed; the stored password from UsersBus.GetUserData comes first and
        // the typed one second. On a mismatch the alert is registered and the method returns
        // before anything is written.
        if (!Library.BLL.UsersBus.CheckPassword(Library.BLL.UsersBus.GetUserData.Password.Trim(), this.txtOldPwd.Text.Trim())) {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "user", "<script>alert(\'原始密码有误，修改失败！\');window.location=\'UpdatePwd.aspx\';</script>");
            return;
        }
        // The confirmation box is the one hashed; CompareValidator2 requires it to equal
        // txtNewPwd. Trimming means " abc " is stored as the hash of "abc". The row is chosen by
        // User.Identity.Name.
        int count = Library.BLL.UsersBus.UpdatePwd(this.User.Identity.Name, Library.BLL.UsersBus.HashPassword(this.txtAgainPwd.Text.Trim()));
        // For a user named "u1" the removed key is "wt-UserInfo-u1". It is removed whatever the
        // update count is.
        Utility.CacheHelper.Remove(string.Format("wt-UserInfo-{0}", this.User.Identity.Name));
        // count is the value UpdatePwd returned; any value above zero is reported as success. All
        // three alerts use the key "user", so at most one is registered per request.
        if ((count > 0)) {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "user", "<script>alert(\'密码修改成功！\');window.location=\'UpdatePwd.aspx\';</script>");
        }
        else {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "user", "<script>alert(\'密码修改失败！\');window.location=\'UpdatePwd.aspx\';</script>");
        }
    }
}
