<%@ Page Language="C#" AutoEventWireup="true" CodeFile="left.aspx.cs" Inherits="left" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>菜单</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
    <asp:Repeater ID="LeftMenu" runat="server" OnItemDataBound="LeftMenu_ItemDataBound">
        <ItemTemplate>
            <div class="table_title"><%# Server.HtmlEncode(Convert.ToString(Eval("FunctionName"))) %></div>
            <asp:Repeater ID="LeftMenu_Sub" runat="server">
                <ItemTemplate>
                    <div class="row"><a href="<%# Eval("Url") %>" target="main"><%# Server.HtmlEncode(Convert.ToString(Eval("FunctionName"))) %></a></div>
                </ItemTemplate>
            </asp:Repeater>
        </ItemTemplate>
    </asp:Repeater>
    <div class="row"><a href="LoginOut.aspx" target="_top">退出系统</a></div>
    </form>
</body>
</html>
