<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_SysMaintenance_SystemConfig" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
        <cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
                    <cc1:TabOptionItem ID="TabOption1" runat="server" Tab_Name="系统设置">
            <table class="table-box">
                <tr class="row">
                    <td style="width:150px;">错误日志目录：</td>
                    <td>
                        <asp:TextBox ID="txtErrorLog" runat="server" CssClass="text_input" Width="300px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtErrorLog" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td>Excel导出目录：</td>
                    <td>
                        <asp:TextBox ID="txtOutPut" runat="server" CssClass="text_input" Width="300px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtOutPut" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td>Excel模板目录：</td>
                    <td>
                        <asp:TextBox ID="txtTemplate" runat="server" CssClass="text_input" Width="300px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtTemplate" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td colspan="2" align="center">
                        <asp:Button ID="btnUpdate" runat="server" Text="保存" CssClass="button_bak" OnClick="btnUpdate_Click" /></td>
                </tr>
            </table>
                    </cc1:TabOptionItem>
        </cc1:TabOptionWebControls>
</asp:Content>
