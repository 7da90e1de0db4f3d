<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="SystemState.aspx.cs" Inherits="Module_SysMaintenance_SystemState" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
        <cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
                    <cc1:TabOptionItem ID="TabOption1" runat="server" Tab_Name="系统状态">
           <table width="100%" border="0" cellspacing="1" cellpadding="3" align="center">
   <tr>
            <td width="20%" class="table_body">
                服务器IP：
            </td>
           <td class="table_body">
                <%=Utility.Utils.GetServerIp %>
            </td>
        </tr>
        <tr>
            <td class="table_body">服务器名：</td>
            <td class="table_body">
            <%=Utility.Utils.GetServerName %></td>
        </tr>
        <tr>
            <td class="table_body">操作系统：</td>
            <td class="table_body">
            <%=Utility.Utils.GetServerOS %></td>
        </tr>
        <tr>
            <td class="table_body">站点物理路径：</td>
            <td class="table_body">
            <%=Utility.Utils.PhysicalPath %></td>
        </tr>
        <tr>
            <td class="table_body">
                系统已运行了：
            </td>
            <td class="table_body">
                <%=GetServerRunTime() %>
            </td>
        </tr>
        <tr>
            <td class="table_body">
                操作系统所在文件夹：
            </td>
            <td class="table_body">
                <%=System.Environment.SystemDirectory.ToString() %>
            </td>
        </tr>
        <tr>
            <td class="table_body">
                脚本超时时间：
            </td>
            <td class="table_body">
                <%=Server.ScriptTimeout.ToString() %> 秒
            </td>
        </tr>
        <tr>
            <td class="table_body">
                .NET版本：
            </td>
           <td class="table_body">
                <%=System.Environment.Version.Major + "." + System.Environment.Version.Minor + "." + System.Environment.Version.Build + "." + System.Environment.Version.Revision %>
            </td>
        </tr>
        <tr>
           <td class="table_body">
                ASP.NET所占内存：
            </td>
           <td class="table_body">
                <%=(System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1048576.0).ToString("N2") %>M
            </td>
        </tr>
        <tr>
            <td class="table_body">
                ASP.NET所占CPU：
            </td>
           <td class="table_body">
                <%=System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime.TotalSeconds.ToString("N0") %>%
            </td>
        </tr>
        </table>
                    </cc1:TabOptionItem>
        </cc1:TabOptionWebControls>

</asp:Content>
