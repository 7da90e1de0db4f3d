<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_SysMaintenance_SystemBackup" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
        <cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
                    <cc1:TabOptionItem ID="TabOption1" runat="server" Tab_Name="数据备份与还原">
            <table class="table-box">
                <tr class="row">
                    <td style="width:150px;">备份目录：</td>
                    <td>
                        <asp:TextBox ID="txtbeifeng" runat="server" CssClass="text_input" Width="300px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtbeifeng" ErrorMessage="必填" ValidationGroup="beifeng"></asp:RequiredFieldValidator>
                        <asp:Button ID="btnBeiFeng" runat="server" Text="备份" CssClass="button_bak" OnClick="btnBeiFeng_Click" ValidationGroup="beifeng" /></td>
                </tr>
                <tr class="row">
                    <td>还原文件：</td>
                    <td>
                        <asp:TextBox ID="txthuanyuan" runat="server" CssClass="text_input" Width="300px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txthuanyuan" ErrorMessage="必填" ValidationGroup="huanyuan"></asp:RequiredFieldValidator>
                        <asp:Button ID="btnHuanYuan" runat="server" Text="还原" CssClass="button_bak" OnClick="btnHuanYuan_Click" ValidationGroup="huanyuan" OnClientClick="return confirm('还原将以备份文件中的数据替换现有数据，确认吗？');" /></td>
                </tr>
                <tr class="row">
                    <td colspan="2"><asp:Label ID="Label1" runat="server" ForeColor="Red"></asp:Label></td>
                </tr>
            </table>
                    </cc1:TabOptionItem>
        </cc1:TabOptionWebControls>
</asp:Content>
