<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_SystemApp_UserManage_UserView" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
  <cc1:TabOptionWebControls ID="Tabs" runat="server">
    <cc1:TabOptionItem ID="Tab1" runat="server" Tab_Name="查看员工资料">
   <table class="table-box">
            <tr class="row"><td>工号：</td><td><asp:Label ID="lblUserID" runat="server"></asp:Label></td></tr>
            <tr class="row"><td>姓名：</td><td><asp:Label ID="lblRealName" runat="server"></asp:Label></td></tr>
            <tr class="row"><td>所属部门：</td><td><asp:Label ID="lblDep" runat="server"></asp:Label></td></tr>
            <tr class="row"><td>职位：</td><td><asp:Label ID="lblRole" runat="server"></asp:Label></td></tr>
            <tr class="row"><td>用户类型：</td><td><asp:Label ID="lblType" runat="server"></asp:Label></td></tr>
            <tr class="row"><td>当前状态：</td><td><asp:Label ID="lblState" runat="server"></asp:Label></td></tr>
            <tr class="row"><td>最后登录时间：</td><td><asp:Label ID="lblLoginTime" runat="server"></asp:Label></td></tr>
            <tr class="row"><td>登录次数：</td><td><asp:Label ID="lblTimes" runat="server"></asp:Label></td></tr>
            <tr class="row">
                <td colspan="2" align="center">
                     <input type="button" value="返 回"  class="button_bak" onclick="history.go(-1);"/>
                </td>
            </tr>
        </table>
    </cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
