<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="UserEdit.aspx.cs" Inherits="Module_SystemApp_UserManage_UserEdit" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
  <cc1:TabOptionWebControls ID="Tabs" runat="server">
    <cc1:TabOptionItem ID="Tab1" runat="server" Tab_Name="修改员工资料">
   <table class="table-box">
            <tr class="row">
                <td>
                    工号：
                </td>
                <td>
                   <asp:TextBox ID="txtUserName" runat="server" CssClass="text_input" ReadOnly="true" Width="180px"></asp:TextBox></td>
            </tr>
            <tr class="row">
                <td>
                    姓名：
                </td>
                <td>
                    <asp:TextBox ID="txtRealName" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtRealName" ErrorMessage=" 必填"></asp:RequiredFieldValidator></td>
            </tr>
            <tr class="row">
                <td>
                    密码：
                </td>
                <td>
                  <asp:TextBox ID="txtPassword" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>
                    <asp:CheckBox ID="CheckBox1" runat="server" Text="修改密码" /></td>
            </tr>         
            <tr class="row">
                <td>
                    所属部门:
                </td>
                <td>
                    <asp:DropDownList ID="ddlDepartment" runat="server" Width="110px">
                    </asp:DropDownList>
                </td>
            </tr>
            <tr class="row">
                <td>
                    职位：
                </td>
                <td>
                    <asp:DropDownList ID="ddlRole" runat="server" Width="110px">
                    </asp:DropDownList>
                </td>
            </tr>
            <tr class="row">
                <td>
                    用户类型：
                </td>
                <td>
                   <asp:DropDownList ID="ddlType" runat="server" Width="110px">
                       <asp:ListItem Value="0">一般用户</asp:ListItem>
                       <asp:ListItem Value="1">超级管理员</asp:ListItem>
                   </asp:DropDownList></td>
            </tr>    
              <tr class="row">
                <td>
                    当前状态：
                </td>
                <td>
                   <asp:DropDownList ID="ddlState" runat="server" Width="110px">
                       <asp:ListItem Value="0">启用</asp:ListItem>
                       <asp:ListItem Value="1">锁定</asp:ListItem>
                   </asp:DropDownList></td>
            </tr>          
            <tr class="row">
                <td colspan="2" align="center">
                    <asp:Button ID="btnUpdate" runat="server" CssClass="button_bak" Text="修改" OnClick="btnUpdate_Click" />
                     <input type="button" value="返 回"  class="button_bak" onclick="Javascrpit:history.go(-1);"/>
                </td>
            </tr>
        </table>
    </cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
