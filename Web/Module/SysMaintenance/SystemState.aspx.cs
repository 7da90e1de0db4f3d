/*
 * Formats the time since the system started, read from Environment.TickCount, as a Chinese
 * days/hours/minutes/seconds string for the page.
 */
using System;
using System.Web.UI;
using System.Web.Profile;
public partial class Module_SysMaintenance_SystemState : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Converts the millisecond count to whole seconds, then subtracts the larger units to get each
    /// smaller one; for example, 90061000 ms gives 1天1小时1分钟1秒.
    /// </summary>
    protected string GetServerRunTime()
    {
        int iServerDays = System.Environment.TickCount / 1000 / 60 / 60 / 24;//天
        int iServerHours = (System.Environment.TickCount/1000- iServerDays * 60 * 60 * 24) / 60 / 60;//小时
        int iServerMinutes = (System.Environment.TickCount / 1000 - (iServerDays * 60 * 60 * 24) - (iServerHours * 60 * 60)) / 60;//分钟
        int iServerSeconds = System.Environment.TickCount / 1000 - ((iServerDays * 60 * 60 * 24) + (iServerHours * 60 * 60) + (iServerMinutes * 60)); //秒
        return string.Format("{0}天{1}小时{2}分钟{3}秒", iServerDays, iServerHours, iServerMinutes, iServerSeconds);
    }
}
