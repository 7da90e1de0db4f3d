/*
 * Drives the UserManage pages through SiteClient as different signed-in users and checks both the
 * rendered HTML and the database rows behind it. Each test builds its own users, roles and
 * departments through TestData and the business classes. It posts forms by control name with
 * Fields and Click, then reads sys_UserPrivilege back through Privileges to compare granted codes
 * and ranges. The cases cover how the permission range narrows the user list, the search filters,
 * adding, viewing, editing, locking and deleting users, the permission editor, and where
 * signed-out or unpermitted visitors end up.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Library.BLL;
using Library.Common;
using Library.Model;
using Xunit;

namespace Tests
{
    /// <summary>Module/SystemApp/UserManage: list, search, add, view, edit, delete, lock, permissions.</summary>
    public class UserManageTests
    {
        const string Page = "Module/SystemApp/UserManage/";

        /// <summary>
        /// Returns each privilege as "code,range", sorted by code, so a test can compare the whole
        /// set with one array, e.g. {"S002M001,1","S003M001,1"}.
        /// </summary>
        static string[] Privileges(string userId)
        {
            return DbHelper.ToList<UserPrivilege>(DbHelper.Query("SELECT * FROM sys_UserPrivilege WHERE UserID=@p0 ORDER BY FunctionCode", userId).Tables[0])
                .Select(p => p.FunctionCode + "," + p.Range).ToArray();
        }

        [Fact]
        public void ListFollowsThePermissionRange()
        {
            Department dep = new Department { DepName = TestData.Name("部门") };
            dep.DepID = DepartmentBus.Insert(dep);
            Users self = TestData.User(), colleague = TestData.User(), other = TestData.User();
            // Puts self and colleague in one new department while other stays outside it, so
            // ranges 0 and 1 produce different lists.
            self.DepID = colleague.DepID = dep.DepID;
            UsersBus.Update(self);
            UsersBus.Update(colleague);

            // With range 0 on S001M001 the list holds only the signed-in user. Range 1 widens it
            // to the department but still not to other users, and the admin sees everyone.
            TestData.Grant(self.UserID, "S001M001", 0);
            string list = SiteClient.SignIn(self.UserID, "pw").Get(Page + "Default.aspx");
            Assert.Contains(self.UserID, list);
            Assert.DoesNotContain(colleague.UserID, list);

            // Removes the range-0 grant first so that only the range-1 grant remains.
            UserPrivilegeBus.Delete(self.UserID);
            TestData.Grant(self.UserID, "S001M001", 1);
            list = SiteClient.SignIn(self.UserID, "pw").Get(Page + "Default.aspx");
            Assert.Contains(colleague.UserID, list);
            Assert.DoesNotContain(other.UserID, list);

            list = SiteClient.SignIn("admin", "admin").Get(Page + "Default.aspx");
            Assert.Contains(other.UserID, list);
        }

        [Fact]
        public void SearchByIdNameAndDepartment()
        {
            Users a = TestData.User(), b = TestData.User();
            Department dep = new Department { DepName = TestData.Name("部门") };
            b.DepID = DepartmentBus.Insert(dep);
            UsersBus.Update(b);
            SiteClient admin = SiteClient.Admin(Page + "Default.aspx");
            // Each later search blanks the field set by the one before, so only one filter applies
            // at a time.
            admin.Click("BnSelect", admin.Fields("txtUName", a.UserID));
            Assert.Contains(a.UserID, admin.Html);
            Assert.DoesNotContain(b.UserID, admin.Html);
            admin.Click("BnSelect", admin.Fields("txtUName", "", "txtURealName", b.RealName));
            Assert.Contains(b.UserID, admin.Html);
            Assert.DoesNotContain(a.UserID, admin.Html);
            // The ddlGroupName value is a department ID, so this filters by b's new department,
            // which a is not in.
            admin.Click("BnSelect", admin.Fields("txtURealName", "", "ddlGroupName", b.DepID.ToString()));
            Assert.Contains(b.UserID, admin.Html);
            Assert.DoesNotContain(a.UserID, admin.Html);
        }

        [Fact]
        public void AddCopiesTheRolePrivilegesAndRefusesDuplicatesAndEmptyFields()
        {
            Roles role = TestData.Role("S002M001", "S003M001");
            string id = TestData.Name("new");
            SiteClient admin = SiteClient.Admin(Page + "Default.aspx");
            // Confirms the form carries client-side required-field validation, which covers the
            // empty-field case.
            Assert.Contains("Page_Validators", admin.Html);
            Assert.Contains("RequiredFieldValidator1", admin.Html);
            admin.Click("btnAdd", admin.Fields("txtUserName", id, "txtRealName", "新用户", "txtPassword", "p1", "ddlDepartment", "1", "ddlRole", role.RoleID.ToString()));
            Assert.Contains("添加用户成功", admin.Html);
            // The new user receives a copy of the role's privileges, each at range 1. The stored
            // password differs from the typed one, yet signing in with the typed one still reaches
            // the page containing right.aspx.
            Assert.Equal(new[] { "S002M001,1", "S003M001,1" }, Privileges(id));
            Assert.NotEqual("p1", UsersBus.GetObject(id).Password);
            Assert.Contains("right.aspx", SiteClient.SignIn(id, "p1").Html);

            admin.Get(Page + "Default.aspx");
            // A second add with the same ID shows the duplicate message and leaves the first
            // user's real name unchanged.
            admin.Click("btnAdd", admin.Fields("txtUserName", id, "txtRealName", "又一个", "txtPassword", "p1", "ddlDepartment", "1", "ddlRole", role.RoleID.ToString()));
            Assert.Contains("您输入的工号已存在", admin.Html);
            Assert.Equal("新用户", UsersBus.GetObject(id).RealName);
        }

        [Fact]
        public void ViewEditDeleteAndLock()
        {
            Roles role = TestData.Role("S002M002");
            Users user = TestData.User(false, "S002M001");
            SiteClient admin = SiteClient.Admin(Page + "UserView.aspx?UserID=" + user.UserID);
            Assert.Contains(user.RealName, admin.Html);
            Assert.Contains("一般用户", admin.Html);

            admin.Get(Page + "UserEdit.aspx?UserID=" + user.UserID);
            admin.Click("btnUpdate", admin.Fields("txtRealName", "改名", "txtPassword", "ignored", "ddlRole", role.RoleID.ToString()));
            Assert.Contains("成功", admin.Html);
            Users edited = UsersBus.GetObject(user.UserID);
            Assert.Equal("改名", edited.RealName);
            Assert.Equal(user.Password, edited.Password);
            Assert.Equal(new[] { "S002M002,1" }, Privileges(user.UserID));
            admin.Get(Page + "UserEdit.aspx?UserID=" + user.UserID);
            admin.Click("btnUpdate", admin.Fields("txtPassword", "pw2", "CheckBox1", "on"));
            Assert.NotEqual("pw2", UsersBus.GetObject(user.UserID).Password);
            // The stored value is not the plain text, but CheckPassword accepts "pw2" against it.
            Assert.True(UsersBus.CheckPassword(UsersBus.GetObject(user.UserID).Password, "pw2"));
            foreach (string[] list in new[] { new[] { "ddlDepartment", "请选择部门" }, new[] { "ddlRole", "请选择职位" } })
            {
                admin.Get(Page + "UserEdit.aspx?UserID=" + user.UserID);
                admin.Click("btnUpdate", admin.Fields(list[0], Regex.Match(admin.Html, "<option[^>]*value=\"([^\"]*)\">" + list[1] + "<").Groups[1].Value));
                Assert.Contains("alert('" + list[1] + "')", admin.Html);
            }
            Assert.Equal(role.RoleID, UsersBus.GetObject(user.UserID).RoleID);

            // TypeID=False locks the user and TypeID=True unlocks them.
            admin.Get(Page + "Change.aspx?UserID=" + user.UserID + "&TypeID=False");
            Assert.True(UsersBus.GetObject(user.UserID).IsLocked);
            admin.Get(Page + "Change.aspx?UserID=" + user.UserID + "&TypeID=True");
            Assert.False(UsersBus.GetObject(user.UserID).IsLocked);

            // Delete redirects to default.aspx and removes both the user and their
            // sys_UserPrivilege rows.
            admin.Get(Page + "Delete.aspx?UserID=" + user.UserID);
            Assert.EndsWith("/default.aspx", admin.Url.AbsolutePath.ToLower());
            Assert.Null(UsersBus.GetObject(user.UserID));
            Assert.Empty(Privileges(user.UserID));
        }

        [Fact]
        public void DeleteAndLockWithoutTheirCodesAlertAndChangeNothing()
        {
            Users user = TestData.User();
            // The signed-in user holds only S001 and S001M001. With those codes, each page alerts
            // and goes back when given parameters, and without parameters it alerts about them
            // instead, leaving the target user present and unlocked.
            SiteClient client = SiteClient.SignIn(TestData.User(false, "S001", "S001M001").UserID, "pw");
            foreach (string page in new[] { "Delete.aspx", "Change.aspx" })
            {
                client.Get(Page + page + "?TypeID=False&UserID=" + user.UserID);
                Assert.Contains("<script>alert('你没有权限操作');history.back(-1);</script>", client.Html);
                client.Get(Page + page);
                Assert.Contains("alert('非法参数!')", client.Html);
            }
            Users after = UsersBus.GetObject(user.UserID);
            Assert.NotNull(after);
            Assert.False(after.IsLocked);
        }

        [Fact]
        public void SetAUsersPermissions()
        {
            Users user = TestData.User(false, "S002M001");
            SiteClient admin = SiteClient.Admin(Page + "SetEmployeePermission.aspx?UserID=" + user.UserID);
            // The user's existing grant renders as a checked box whose lineage attribute places
            // S002M001 under S002.
            Assert.Contains("lineage=\"S002.S002M001\" onclick=\"onSelectChanged(this);\" checked=\"checked\"", admin.Html);
            // hdSelectValues holds "code,range" pairs, each followed by a bar. The saved rows
            // match the pairs exactly and replace the earlier grant.
            admin.Click("btnSave", admin.Fields("hdSelectValues", "S003,2|S003M002,1|"));
            Assert.Contains("员工权限设置成功", admin.Html);
            Assert.Equal(new[] { "S003,2", "S003M002,1" }, Privileges(user.UserID));
            SiteClient clerk = SiteClient.SignIn(TestData.User(false, "S001", "S001M001").UserID, "pw");
            clerk.Get(Page + "SetEmployeePermission.aspx?UserID=" + user.UserID);
            // A user with only S001 and S001M001 posting the same form gets an alert, and the
            // previous privileges stay.
            clerk.Click("btnSave", clerk.Fields("hdSelectValues", "S001,2|"));
            Assert.Contains("alert('您没有权限操作!')", clerk.Html);
            Assert.Equal(new[] { "S003,2", "S003M002,1" }, Privileges(user.UserID));
            // The left menu follows the new grants: it shows one link and omits another.
            string menu = SiteClient.SignIn(user.UserID, "pw").Get("left.aspx");
            Assert.Contains("Module/Statistics/Out.aspx", menu);
            Assert.DoesNotContain("Module/PersonPanel/UpdatePwd.aspx", menu);
        }

        [Fact]
        public void PagesSendTheUnpermittedToWrongAndTheAnonymousToLogin()
        {
            Users user = TestData.User(false, "S002M001");
            SiteClient client = SiteClient.SignIn(user.UserID, "pw");
            client.Get(Page + "Default.aspx");
            // Holding only S002M001 is not enough for this page, so the user is sent to
            // wrong.aspx, while a client that never signed in is sent to Login.aspx.
            Assert.EndsWith("/wrong.aspx", client.Url.AbsolutePath);
            SiteClient anonymous = new SiteClient();
            anonymous.Get(Page + "Default.aspx");
            Assert.EndsWith("/Login.aspx", anonymous.Url.AbsolutePath);
        }
    }
}
