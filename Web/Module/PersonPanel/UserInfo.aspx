<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_PersonPanel_UserInfo" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <cc1:TabOptionItem ID="TabOption1" Tab_Name="修改资料" runat="server">
          <table class="table-box">
                <tr class="row">
                    <td>工号：</td>
                    <td>[<asp:Label ID="lblUserID" runat="server" Text=""></asp:Label>]</td>
                </tr>
                <tr class="row">
                    <td>姓名：</td>
                    <td>
                    <asp:TextBox ID="txtRealName" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>
                 </td>
                </tr>                         
                <tr class="row">
                    <td>当前状态：</td>
                    <td>
                    <asp:Label ID="lblState" runat="server"></asp:Label>
                   </td>
                </tr>
                 <tr class="row">
                    <td>所属部门：</td>
                    <td>
                        <asp:Label ID="lblDepartment" runat="server"></asp:Label>
                    </td>
                </tr>                     
                <tr class="row">
                    <td colspan="2" align="center">
                        <asp:Button ID="btnAdd" runat="server" Text="修改" CssClass="button_bak" OnClick="btnAdd_Click" />&nbsp;
                    </td>
                </tr>
            </table>
        </cc1:TabOptionItem>
 </cc1:TabOptionWebControls>
</asp:Content>
