/// <summary>
/// On a first, non-postback request, an authenticated user sees their ID, real name, last login
/// time, login count and department name in five labels, with the department looked up by the
/// user's DepID; an unauthenticated visitor is redirected to the login page instead.
/// </summary>
public class right : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.WebControls.Label lblUserID;
    
    protected System.Web.UI.WebControls.Label lblRealName;
    
    protected System.Web.UI.WebControls.Label lblLoginTime;
    
    protected System.Web.UI.WebControls.Label lblLoginCount;
    
    protected System.Web.UI.WebControls.Label lblDepartment;
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // Postbacks skip all of this, so the labels are set only on the page's first request.
        if ((this.IsPostBack != true)) {
            if (User.Identity.IsAuthenticated) {
                this.lblUserID.Text = Library.BLL.UsersBus.GetUserData.UserID;
                this.lblRealName.Text = Library.BLL.UsersBus.GetUserData.RealName;
                this.lblLoginTime.Text = Library.BLL.UsersBus.GetUserData.LastLoginTime.ToString();
                this.lblLoginCount.Text = Library.BLL.UsersBus.GetUserData.LoginTimes.ToString();
                // A null result means no department matched DepID.
                Library.Model.Department myDep = Library.BLL.DepartmentBus.GetObject(Library.BLL.UsersBus.GetUserData.DepID);
                if ((myDep != null)) {
                    this.lblDepartment.Text = myDep.DepName;
                }
                else {
                    // Fallback text saying the department is unknown.
                    this.lblDepartment.Text = "未知部门";
                }
            }
            else {
                // The leading "~" resolves the path against the application root.
                Response.Redirect("~/Login.aspx");
            }
        }
    }
}
