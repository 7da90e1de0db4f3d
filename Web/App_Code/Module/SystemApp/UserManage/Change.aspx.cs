/// <summary>
/// Locks or unlocks the user account named by the UserID query parameter, then returns to the user
/// list. This happens only on the first request, and only when UserID is non-empty and UsersBus
/// grants the page permission. TypeID false sets IsLocked=1 and TypeID true sets IsLocked=0. Each
/// change writes one log row and then redirects to default.aspx. A post-back does nothing.
/// </summary>
public class Module_SystemApp_UserManage_Change : global::CheckPage, System.Web.SessionState.IRequiresSessionState
    {
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected global::System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                if (UserID != "")
                {
                    if (Library.BLL.UsersBus.CheckPagePermission("S001M001F005"))
                    {
                        // ToLower makes the match case-insensitive. A TypeID other than true or
                        // false matches neither branch, so nothing is updated, logged or
                        // redirected, and the page simply renders.
                        if (TypeID.ToLower() == "false")
                        {
                            // Doubling each single quote lets an id such as a'b sit inside the
                            // quoted literal of the where clause.
                            Library.BusinessFacade.UpdateTableFields("sys_Users", "IsLocked=1", "UserID='" + UserID.Replace("'", "''") + "'");
                            // The log row's UserID is the acting user from WebHelper.Get_UserID.
                            // The changed account appears only in the description text.
                            Library.Model.Log logModel = new Library.Model.Log();
                            logModel.Description = "禁用员工：【" + UserID + "】成功!";
                            logModel.IP = Utility.WebHelper.GetIPAddress();
                            logModel.LonginTime = System.DateTime.Now;
                            logModel.Page = Utility.WebHelper.GetRawUrl();
                            logModel.UserID = Utility.WebHelper.Get_UserID;
                            Library.BLL.LogBus.Insert(logModel);
                            Response.Redirect("default.aspx");
                        }
                        else if (TypeID.ToLower() == "true")
                        {
                            Library.BusinessFacade.UpdateTableFields("sys_Users", "IsLocked=0", "UserID='" + UserID.Replace("'", "''") + "'");
                            Library.Model.Log logModel = new Library.Model.Log();
                            logModel.Description = "启用员工：【" + UserID + "】成功!";
                            logModel.IP = Utility.WebHelper.GetIPAddress();
                            logModel.LonginTime = System.DateTime.Now;
                            logModel.Page = Utility.WebHelper.GetRawUrl();
                            logModel.UserID = Utility.WebHelper.Get_UserID;
                            Library.BLL.LogBus.Insert(logModel);
                            Response.Redirect("default.aspx");
                        }
                    }
                    else
                    {
                        // On refusal, a startup script shows an alert and steps back in browser
                        // history, leaving the account untouched.
                        ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');history.back(-1);</script>");
                    }
                }
                else
                {
                    // An empty or missing UserID gets the same alert-and-back script, written
                    // straight into the response ahead of the page markup.
                    Response.Write("<script>alert('非法参数!');history.back(-1);</script>");
                }
            }
        }

        public string UserID
        {
            get
            {
                // A missing parameter comes back as the empty string, which is the value Page_Load
                // tests for.
                return Utility.WebHelper.GetStringParam(Request, "UserID", "");
            }
        }

        public string TypeID
        {
            get
            {
                return Utility.WebHelper.GetStringParam(Request, "TypeID", "");
            }
        }

    }
