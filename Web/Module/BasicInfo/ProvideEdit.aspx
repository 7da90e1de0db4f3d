<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="ProvideEdit.aspx.cs" Inherits="Module_BasicInfo_ProvideEdit" Title="修改供货商" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <cc1:TabOptionItem ID="TabOption1" runat="server" Tab_Name="修改供货商">
            <table class="table-box">
                <tr class="row">
                    <td>
                        供货单位：</td>
                    <td>
                    <asp:TextBox ID="txtProvideUnit" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填" ControlToValidate="txtProvideUnit"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td style="height: 26px">
                        供货人：</td>
                    <td style="height: 26px">
                     <asp:TextBox ID="txtProvideName" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtProvideName" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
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
