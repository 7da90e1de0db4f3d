<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_PersonPanel_UpdatePwd" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <cc1:TabOptionItem ID="TabOption1" Tab_Name="修改密码" runat="server">
          <table class="table-box">                
                <tr class="row">
                    <td style="height: 28px">原始密码：</td>
                    <td style="height: 28px">
                    <asp:TextBox ID="txtOldPwd" runat="server" CssClass="text_input" Width="180px" TextMode="Password"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="请输入原密码" ControlToValidate="txtOldPwd"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td style="height: 26px">新密码：</td>
                    <td style="height: 26px">
                     <asp:TextBox ID="txtNewPwd" runat="server" CssClass="text_input" Width="180px" TextMode="Password"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ErrorMessage="请输入新密码" ControlToValidate="txtNewPwd"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td>确认密码：</td>
                    <td>
                    <asp:TextBox ID="txtAgainPwd" runat="server" CssClass="text_input" Width="180px" TextMode="Password"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtAgainPwd" ErrorMessage="确认密码不能为空" Display="Dynamic"></asp:RequiredFieldValidator><asp:CompareValidator ID="CompareValidator2" runat="server" ControlToCompare="txtNewPwd" ControlToValidate="txtAgainPwd" Display="Dynamic" ErrorMessage="确认密码与新密码不一致"></asp:CompareValidator>
                    </td>
                </tr>             
                <tr class="row">
                    <td colspan="2" align="center" style="height: 28px">
                        <asp:Button ID="btnUpdate" runat="server" Text="修改" CssClass="button_bak" OnClick="btnUpdate_Click" />&nbsp;
                    </td>
                </tr>
            </table>
        </cc1:TabOptionItem>
 </cc1:TabOptionWebControls>
</asp:Content>
