/// <summary>
/// Code-behind for the profile page. On the first GET, Page_Load loads the user by
/// WebHelper.Get_UserID and the department by GetUserData.DepID, fills the labels and the name box,
/// and keeps the user entity in ViewState. A later click on btnAdd reads that entity back, changes
/// only RealName and saves it.
/// </summary>
public class Module_PersonPanel_UserInfo : CheckPage, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.WebControls.Label lblUserID;
    protected System.Web.UI.WebControls.TextBox txtRealName;
    protected System.Web.UI.WebControls.Label lblState;
    protected System.Web.UI.WebControls.Label lblDepartment;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected RtSoft.WebControls.TabOptionItem TabOption1;
    protected RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;
    
    /// <summary>
    /// Hides the inherited Profile with a DefaultProfile cast of the context profile.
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
        // Runs only on a first GET, so on postback the name box keeps what the user typed instead
        // of being reloaded.
        if ((this.IsPostBack == false)) {
            Library.Model.Users entity = Library.BLL.UsersBus.GetObject(Utility.WebHelper.Get_UserID);
            if ((entity != null)) {
                this.txtRealName.Text = entity.RealName;
                // The department id comes from GetUserData, not from the entity just loaded.
                Library.Model.Department department = Library.BLL.DepartmentBus.GetObject(Library.BLL.UsersBus.GetUserData.DepID);
                if ((department != null)) {
                    this.lblDepartment.Text = department.DepName;
                }
                else {
                    // Used when DepartmentBus.GetObject returns null.
                    this.lblDepartment.Text = "未知部门";
                }
                this.lblUserID.Text = entity.UserID;
                if (entity.IsLocked) {
                    this.lblState.Text = "已锁定";
                }
                else {
                    this.lblState.Text = "已激活";
                }
                // Storing the entity in ViewState requires Library.Model.Users to be serializable.
                // It also sends the whole object to the browser and back with each post.
                this.ViewState["TempUser"] = entity;
            }
            else {
                // Reached when no user is found. ViewState["TempUser"] is then never set, and the
                // alert sends the browser back one page.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "user", "<script>alert(\'你请求的数据不存在！\');history.go(-1);</script>");
            }
        }
    }
    
    protected void btnAdd_Click(object sender, System.EventArgs e) {
        // The entry exists only if the first load found the user. Every other field keeps the
        // value loaded on that first GET.
        Library.Model.Users entity = ((Library.Model.Users)(this.ViewState["TempUser"]));
        entity.RealName = this.txtRealName.Text.Trim();
        Library.BLL.UsersBus.Update(entity);
        // The result of Update is not read before this alert is registered. The script key is
        // empty and the type is the page type.
        this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert(\'修改资料成功\');window.navigate(\'UserInfo.aspx\')</script>");
    }
}
