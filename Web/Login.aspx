<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Login.aspx.cs" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>食堂进销存系统 - 登录</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <table class="table-box" style="width:360px;margin:100px auto;">
        <tr><td colspan="2" class="table_title">食堂进销存系统</td></tr>
        <tr class="row">
            <td>用户名：</td>
            <td><asp:TextBox ID="txtUserName" runat="server" CssClass="text_input"></asp:TextBox></td>
        </tr>
        <tr class="row">
            <td>密　码：</td>
            <td><asp:TextBox ID="txtPassword" runat="server" CssClass="text_input" TextMode="Password"></asp:TextBox></td>
        </tr>
        <tr class="row">
            <td colspan="2" align="center">
                <asp:ImageButton ID="btnSubmit" runat="server" ImageUrl="images/login.gif" AlternateText="登录" ToolTip="登录" CssClass="button_bak" Width="64" Height="24" OnClick="btnSubmit_Click" /><br />
                <asp:Label ID="lblError" runat="server"></asp:Label>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
