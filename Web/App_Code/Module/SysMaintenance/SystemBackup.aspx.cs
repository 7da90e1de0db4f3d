/*
 * Backs up the database into a configured folder and restores it from a file there, both through
 * DataProtectBus. Page_Load fills both path boxes from appSettings on first load. Each button
 * handler first passes its path through InBackupFolder, which writes its own rejection message to
 * Label1, and only then calls DataBackup or DataRestore.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Library.BLL;

public class Module_SysMaintenance_SystemBackup : CheckPage
{
    protected TextBox txtbeifeng;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Button btnBeiFeng;
    protected TextBox txthuanyuan;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected Button btnHuanYuan;
    protected Label Label1;
    protected RtSoft.WebControls.TabOptionItem TabOption1;
    protected RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so a postback keeps the paths the user typed instead of
        // resetting them.
        if (!this.Page.IsPostBack)
        {
            this.txtbeifeng.Text = System.Configuration.ConfigurationSettings.AppSettings["DataBeiFeng"];
            this.txthuanyuan.Text = System.Configuration.ConfigurationSettings.AppSettings["DataHuanYuan"];
        }
    }
    /// <summary>Whether the path lies in the backup folder (appSettings DataBeiFeng), the only place backups are written to and restored from.</summary>
    bool InBackupFolder(string path)
    {
        string folder = Path.GetFullPath(System.Configuration.ConfigurationSettings.AppSettings["DataBeiFeng"]).TrimEnd('/') + "/";
        // Both sides become full paths ending in one '/' and are compared ordinally as prefixes.
        // The empty check comes first because GetFullPath throws on an empty string.
        if (path != "" && (Path.GetFullPath(path).TrimEnd('/') + "/").StartsWith(folder, StringComparison.Ordinal))
            return true;
        Label1.Text = "路径必须在备份目录" + folder + "之内";
        return false;
    }
    protected void btnBeiFeng_Click(object sender, EventArgs e)
    {
        // The check runs before any directory is created, so a rejected path leaves the disk
        // untouched.
        if (!InBackupFolder(txtbeifeng.Text.Trim()))
            return;
        DataProtectBus dbus = new DataProtectBus();
        if (Directory.Exists(txtbeifeng.Text.Trim()))
        {
            string filename = "";
            // filename is passed by ref so DataBackup can set it, and the label reports whatever
            // it holds afterwards.
            dbus.DataBackup(txtbeifeng.Text.Trim(), ref filename);
            Label1.Text = "备份成功,备份文件保存在" + filename + "";
        }
        else
        {
            // Both branches make the same backup call; this branch only creates the missing folder
            // first.
            Directory.CreateDirectory(txtbeifeng.Text.Trim());
            string filename = "";
            dbus.DataBackup(txtbeifeng.Text.Trim(), ref filename);
            Label1.Text = "备份成功,备份文件保存在" + filename + "";
        }

    }
    protected void btnHuanYuan_Click(object sender, EventArgs e)
    {
        if (!InBackupFolder(txthuanyuan.Text.Trim()))
            return;
        DataProtectBus dbus = new DataProtectBus();
        // The restore runs only for an existing file inside the backup folder; otherwise the label
        // names the path that was not found.
        if (File.Exists(txthuanyuan.Text.Trim()))
        {
            dbus.DataRestore(txthuanyuan.Text.Trim());
            Label1.Text = "数据库还原成功";
        }
        else
        {
            Label1.Text = "文件" + txthuanyuan.Text.Trim() + "不存在";
        }

    }
}
