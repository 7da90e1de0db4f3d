<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_BasicInfo_GoodsEdit" Title="修改货品" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <cc1:TabOptionItem ID="TabOption1" runat="server" Tab_Name="修改货品">
            <table class="table-box">
                <tr class="row">
                    <td>
                        货品名称：</td>
                    <td>
                    <asp:TextBox ID="txtName" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填" ControlToValidate="txtName"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td style="height: 26px">
                        拼音简称：</td>
                    <td style="height: 26px">
                     <asp:TextBox ID="txtPinYing" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPinYing" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
                </tr>
              <tr class="row">
                    <td style="height: 26px">
                        </td>
                    <td style="height: 26px">
                     <asp:Label ID="lblMes" runat="server" ForeColor="Red"></asp:Label></td>
                </tr>
                <tr class="row">
                    <td colspan="2" align="center">
                        <asp:Button ID="btnUpdate" runat="server" Text="修改" CssClass="button_bak" OnClick="btnUpdate_Click" />&nbsp;
                    </td>
                </tr>
            </table>
            </cc1:TabOptionItem>
            </cc1:TabOptionWebControls>
              
</asp:Content>
