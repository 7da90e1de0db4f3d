<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_SystemApp_RoleManage_Default" CodeFile="Default.aspx.cs" Debug="true" %>

<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<cc1:TabOptionWebControls ID="Tabs" runat="server">
    <cc1:TabOptionItem ID="Tab1" runat="server" Tab_Name="职位管理">
    <asp:GridView ID="gvList" runat="server" Width="100%" AutoGenerateColumns="False"
            OnRowCancelingEdit="gvListRowCancelingEdit" 
            OnRowDeleting="gvListRowDeleting" OnRowEditing="gvListRowEditing" 
            OnRowUpdating="gvListRowUpdating" CssClass="table-box" 
            HeaderStyle-CssClass="table_title" RowStyle-CssClass="row" 
            AlternatingRowStyle-CssClass="altrow">
    <Columns>
        <asp:TemplateField HeaderText="职位名称"><ItemStyle Width="300px" />
                        <ItemTemplate>
                        <asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("RoleID") %>' />
                        <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("RoleName"))) %>
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("RoleID") %>' />
                            <asp:TextBox ID="txtRoleName" runat="server" Text='<%# Eval("RoleName") %>'></asp:TextBox>
                        </EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="创建时间"><ItemTemplate><%# DateTime.Parse(string.Format("{0}",Eval("CreatedTime"))).ToString("yyyy-MM-dd HH:mm:ss")%>
                </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="更新时间"> <ItemTemplate>
                    <%# DateTime.Parse(string.Format("{0}",Eval("UpdateTime"))).ToString("yyyy-MM-dd HH:mm:ss") %>
                </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="人数"> <ItemTemplate>
                    <%#GetUserCount(Convert.ToInt32(Eval("RoleID")))%>
                </ItemTemplate>
        </asp:TemplateField>
        <asp:HyperLinkField HeaderText="编辑职位权限" DataNavigateUrlFields="RoleID" DataNavigateUrlFormatString="SetRolePermission.aspx?RoleID={0}" Text="编辑" />
        <asp:HyperLinkField HeaderText="同步权限到用户" DataNavigateUrlFields="RoleID" DataNavigateUrlFormatString="In-ParseGroup.aspx?RoleID={0}" Text="同步" />
        <asp:HyperLinkField HeaderText="成员" DataNavigateUrlFields="RoleID" DataNavigateUrlFormatString="../UserManage/Default.aspx?RoleID={0}" Text="成员" />
        <asp:CommandField ShowEditButton="True" HeaderText="修改" CausesValidation="false" />
        <asp:CommandField ShowDeleteButton="True" HeaderText="删除" />
        </Columns>
    </asp:GridView></cc1:TabOptionItem>
    <cc1:TabOptionItem ID="Tab2" runat="server" Tab_Name="新建职位">
    <div style="margin:20px;">
    <fieldset class="table-box">
    <table class="query-box">
        <tr>
        <td>职位名称：<asp:TextBox ID="txtRoleName" runat="server"></asp:TextBox>&nbsp;<asp:RequiredFieldValidator 
                            ID="RequiredFieldValidator1" runat="server" 
                            ControlToValidate="txtRoleName" ErrorMessage="职位名称不能为空" ></asp:RequiredFieldValidator></td>
        </tr>
        <tr><td align="center">
    <asp:Button ID="btnInsert" runat="server" Text="添加" CssClass="button_bak" 
            onclick="btnInsert_Click"/></td></tr></table></fieldset></div>
    </cc1:TabOptionItem>
    <cc1:TabOptionItem ID="Tab3" runat="server" Tab_Name="职位查询">
    <div style="margin:20px;">
    <fieldset class="query-box">
    职位名称：
    <asp:TextBox ID="txtRoleNameQuery" runat="server"></asp:TextBox>
                &nbsp;<asp:Button ID="btnSelect" runat="server" Text="查询" CssClass="button_bak" CausesValidation="False"
            onclick="btnSelect_Click" /></fieldset></div>
    </cc1:TabOptionItem>
    </cc1:TabOptionWebControls>
</asp:Content>
