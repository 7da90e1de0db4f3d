<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="right" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">

<b><h1>欢迎进入食堂进销存系统</h1></b>
 <table width="100%" border="0" cellspacing="1" cellpadding="3" align="center">
                <tr>
                              <td width="20%" class="table_body">工号：</td>
                    <td class="table_body">[<asp:Label ID="lblUserID" runat="server" style="color:Red" Text=""></asp:Label>]</td>
                </tr>
                 <tr>
                    <td class="table_body">姓名：</td>
                    <td class="table_body"><asp:Label ID="lblRealName" runat="server" Text=""></asp:Label></td>
                </tr>
                 <tr>
                    <td class="table_body">登录时间：</td>
                    <td class="table_body"><asp:Label ID="lblLoginTime" runat="server" Text=""></asp:Label></td>
                </tr>
                <tr>
                    <td class="table_body">登录次数：</td>
                    <td class="table_body"><asp:Label ID="lblLoginCount" runat="server" Text=""></asp:Label></td>
                </tr>
                 <tr>
                    <td class="table_body">所属部门：</td>
                    <td class="table_body"><asp:Label ID="lblDepartment" runat="server" Text=""></asp:Label></td>
                </tr>
                       
            </table>
</asp:Content>
