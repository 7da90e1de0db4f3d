/*
 * Signs in through the real Login.aspx with SiteClient and checks the shell around every module.
 * That covers the refusal messages, the auth and name cookies, the login log row, the frameset,
 * the left menu trimmed to the user's grants, the welcome page counts, and sign-out shutting the
 * frameset. Users come from TestData under fresh names, so their log rows and login counts start
 * empty.
 */
using System.Collections.Generic;
using System.Data;
using Library.Common;
using Library.Model;
using Xunit;

namespace Tests
{
    /// <summary>The site shell: sign in, the menu, the welcome page, sign out, wrong.aspx.</summary>
    public class ShellTests
    {
        [Fact]
        public void SignInRefusesUnknownNameWrongPasswordAndLockedUser()
        {
            Assert.Contains("用户名不存在", SiteClient.SignIn(TestData.Name("nobody"), "x").Text);
            Users user = TestData.User();
            Assert.Contains("密码错误", SiteClient.SignIn(user.UserID, "wrong").Text);
            Users locked = TestData.User(true);
            SiteClient client = SiteClient.SignIn(locked.UserID, "pw");
            Assert.Contains("用户已被管理员锁定", client.Text);
            // A locked user is refused without any auth cookie being issued.
            Assert.Null(client.Cookie(".CANTEENAUTH"));
        }

        [Fact]
        public void SignInSetsCookieWritesLogAndOpensFrameset()
        {
            Users user = TestData.User();
            SiteClient client = SiteClient.SignIn(user.UserID, "pw");
            Assert.EndsWith("/Default.aspx", client.Url.AbsolutePath);
            Assert.Contains("left.aspx", client.Html);
            Assert.Contains("right.aspx", client.Html);
            Assert.NotNull(client.Cookie(".CANTEENAUTH"));
            // MyName holds the plain user ID alongside the auth cookie.
            Assert.Equal(user.UserID, client.Cookie("MyName"));
            DataTable log = DbHelper.Query("SELECT * FROM sys_Log WHERE UserID=@p0 AND Description LIKE '%登录成功%'", user.UserID).Tables[0];
            // A fresh user has exactly one success row after one sign-in.
            Assert.Equal(1, log.Rows.Count);

            client.Get("Login.aspx");
            // On returning to the login page, the name box is filled with the ID that signed in
            // last.
            Assert.Contains("value=\"" + user.UserID + "\"", client.Html);
        }

        [Fact]
        public void MenuShowsOnlyEntriesTheUserMayOpen()
        {
            SiteClient admin = SiteClient.SignIn("admin", "admin");
            string menu = admin.Get("left.aspx");
            // Admin sees all six top groups.
            foreach (string top in new[] { "系统管理", "个人面板", "统计查询", "进销存管理", "基础资料", "系统维护" })
                Assert.Contains(top, menu);
            Assert.Contains("Module/SystemApp/UserManage/Default.aspx", menu);
            Assert.Contains("Module/SysMaintenance/SystemBackup.aspx", menu);
            // Links open in the frameset's main frame.
            Assert.Contains("target=\"main\"", menu);

            // A user granted S002M001 alone gets the personal panel with just that page, and no
            // system management group.
            Users user = TestData.User(false, "S002M001");
            menu = SiteClient.SignIn(user.UserID, "pw").Get("left.aspx");
            Assert.Contains("个人面板", menu);
            Assert.Contains("Module/PersonPanel/UpdatePwd.aspx", menu);
            Assert.DoesNotContain("Module/PersonPanel/UserInfo.aspx", menu);
            Assert.DoesNotContain("系统管理", menu);
        }

        [Fact]
        public void WelcomePageShowsTheSignedInUser()
        {
            Users user = TestData.User();
            // The first sign-in only raises the count, so the welcome page after the second shows
            // 2.
            SiteClient.SignIn(user.UserID, "pw");
            SiteClient client = SiteClient.SignIn(user.UserID, "pw");
            string text = client.Get("right.aspx");
            Assert.Contains("lblUserID\" style=\"color:Red\">" + user.UserID + "<", text);
            Assert.Contains(user.RealName, text);
            Assert.Contains("lblLoginCount\">2<", text);
            Assert.Contains("食堂", client.Text);
            // The last login time renders with slashes and an unpadded month and day.
            Assert.Matches("lblLoginTime\">\\d{4}/\\d{1,2}/\\d{1,2} ", text);
        }

        [Fact]
        public void SignOutReturnsToLoginAndLocksTheFrameset()
        {
            SiteClient client = SiteClient.SignIn("admin", "admin");
            client.Get("LoginOut.aspx");
            Assert.EndsWith("/Login.aspx", client.Url.AbsolutePath);
            // After sign-out, both the frameset and the menu frame send the user back to
            // Login.aspx.
            client.Get("Default.aspx");
            Assert.EndsWith("/Login.aspx", client.Url.AbsolutePath);
            client.Get("left.aspx");
            Assert.EndsWith("/Login.aspx", client.Url.AbsolutePath);
        }

        [Fact]
        public void WrongPageShowsItsMessage()
        {
            Assert.Contains("您无权限查看此页", SiteClient.SignIn("admin", "admin").Get("wrong.aspx"));
        }
    }
}
