/*
 * Runs the system maintenance pages through a signed-in SiteClient and checks their effects beyond
 * the page itself: the server state text, the login log list and its search, the settings that
 * steer where exports go, and database backup and restore with their folder check. Settings and
 * backups change state the whole site shares. The settings case therefore puts the export folder
 * back in a finally block, and the backup case works in folders with names of its own.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Library.BLL;
using Library.Common;
using Library.Model;
using Xunit;

namespace Tests
{
    /// <summary>System maintenance: state, logs, settings, backup and restore.</summary>
    public class MaintenanceTests
    {
        const string Page = "Module/SysMaintenance/";

        [Fact]
        public void StateShowsTheServer()
        {
            SiteClient admin = SiteClient.SignIn("admin", "admin");
            // Tags and runs of whitespace collapse to one space, so each label and its value read
            // as "label： value " whatever markup sits between them.
            string text = Regex.Replace(admin.Get(Page + "SystemState.aspx"), "(<[^>]*>|\\s)+", " ");
            Assert.Matches("服务器IP： \\d+\\.\\d+\\.\\d+\\.\\d+ ", text);
            Assert.Contains("服务器名： " + Environment.MachineName + " ", text);
            Assert.Contains("操作系统： " + Environment.OSVersion, text);
            Assert.Matches("站点物理路径： \\S*/Web/ ", text);
            Assert.Matches("系统已运行了： \\d+天\\d+小时\\d+分钟\\d+秒", text);
            Assert.Matches("ASP.NET所占内存： [\\d.,]+M", text);
        }

        [Fact]
        public void LogsListNewestFirstAndSearchByUserAndDates()
        {
            // Ten filler rows by admin, older than the sign-ins below, make the list long enough
            // to have a next page.
            for (int i = 0; i < 10; i++)
                LogBus.Insert(new Log { UserID = "admin", Description = "翻页", IP = "", LonginTime = DateTime.Now, Page = "" });
            Users user = TestData.User();
            SiteClient.SignIn(user.UserID, "pw");
            SiteClient admin = SiteClient.Admin(Page + "SystemLogs.aspx");
            // The admin sign-in inside SiteClient.Admin comes after the user's, so newest first
            // puts admin's entry above the user's.
            Assert.Matches("帐号： admin,登录成功[\\s\\S]*帐号： " + user.UserID + ",登录成功", admin.Html);
            admin.PostBackLink("下一页");
            // Searching after moving to the next page must still find the user's single row.
            admin.Click("BtnSelect", admin.Fields("txtName", user.UserID));
            Assert.Contains("总数据1条", admin.Text);
            Assert.Contains("帐号： " + user.UserID + ",登录成功", admin.Html);
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // The name from the earlier search stays in the form, so today's range narrows that
            // same search to 1. Without it, the admin rows written today would count too.
            admin.Click("BtnSelect", admin.Fields("txtStartTime", today, "txtEndTime", today));
            Assert.Contains("总数据1条", admin.Text);
            admin.Click("BtnSelect", admin.Fields("txtStartTime", "2020-01-01", "txtEndTime", "2020-12-31"));
            Assert.Contains("总数据0条", admin.Text);
        }

        [Fact]
        public void SettingsShowWebConfigAndASaveMovesTheExports()
        {
            // A folder of its own under the temp path. It ends in a slash, like the defaults shown
            // below.
            string folder = Path.Combine(Path.GetTempPath(), TestData.Name("excel")) + "/";
            SiteClient admin = SiteClient.Admin(Page + "SystemConfig.aspx");
            Assert.Contains("value=\"~/Excel/Out/\"", admin.Html);
            Assert.Contains("value=\"~/Excel/Template/\"", admin.Html);
            try
            {
                admin.Click("btnUpdate", admin.Fields("txtOutPut", folder));
                Assert.Contains("保存成功", admin.Html);
                admin.Get("Module/Statistics/Stock.aspx");
                admin.Click("Button2");
                Assert.Contains("<Workbook", admin.Html);
                // Exactly one KuCun export lands in the new folder, which shows the stock page
                // reads the saved setting.
                Assert.Single(Directory.GetFiles(folder, "KuCun*.xls"));
            }
            finally
            {
                // The default folder is written back even when a check fails, because the setting
                // outlives this case.
                admin.Get(Page + "SystemConfig.aspx");
                admin.Click("btnUpdate", admin.Fields("txtOutPut", "~/Excel/Out/"));
            }
        }

        [Fact]
        public void BackupAndRestoreGiveBackTheSameRows()
        {
            string outside = Path.Combine(Path.GetTempPath(), TestData.Name("backup"));
            string before = TestData.Name("备份前"), after = TestData.Name("备份后");
            new GoodsBus().Add(new Goods { GoodsName = before, GoodsSpell = "" });
            SiteClient admin = SiteClient.SignIn("admin", "admin");
            // Snapshot of every user's ID, password and login count in ID order, taken before the
            // backup so it can be compared after the restore.
            string users = Convert.ToString(DbHelper.Scalar("SELECT GROUP_CONCAT(UserID, Password, LoginTimes ORDER BY ID) FROM sys_Users"));
            admin.Get(Page + "SystemBackup.aspx");
            // The backup folder shown by default is the allowed root, and a subfolder of it is
            // accepted.
            string folder = Path.Combine(admin.FormFields()[admin.Name("txtbeifeng")], TestData.Name("backup"));
            admin.Click("btnBeiFeng", admin.Fields("txtbeifeng", outside));
            Assert.Contains("路径必须在备份目录", admin.Html);
            Assert.False(Directory.Exists(outside));
            admin.Click("btnBeiFeng", admin.Fields("txtbeifeng", folder));
            // Path of the written file, read from the success message up to the next tag.
            string file = Regex.Match(admin.Html, "备份成功,备份文件保存在([^<]*)<").Groups[1].Value;
            Assert.StartsWith(folder, file);
            Assert.True(File.Exists(file));

            new GoodsBus().Add(new Goods { GoodsName = after, GoodsSpell = "" });
            // An exact copy outside the backup folder is still refused, so the check is on the
            // path, not the content.
            File.Copy(file, outside + ".sql");
            admin.Click("btnHuanYuan", admin.Fields("txthuanyuan", outside + ".sql"));
            Assert.Contains("路径必须在备份目录", admin.Html);
            Assert.True(new GoodsBus().Exists(after));
            admin.Click("btnHuanYuan", admin.Fields("txthuanyuan", file));
            Assert.Contains("数据库还原成功", admin.Html);
            Assert.True(new GoodsBus().Exists(before));
            // The row added after the backup is gone and the earlier one is back. Users, login
            // counts included, match the snapshot.
            Assert.False(new GoodsBus().Exists(after));
            Assert.Equal(users, Convert.ToString(DbHelper.Scalar("SELECT GROUP_CONCAT(UserID, Password, LoginTimes ORDER BY ID) FROM sys_Users")));

            admin.Click("btnHuanYuan", admin.Fields("txthuanyuan", file + ".missing"));
            Assert.Contains("文件" + file + ".missing不存在", admin.Html);
        }
    }
}
