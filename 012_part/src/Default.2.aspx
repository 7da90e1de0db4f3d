<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Module_SystemApp_RoleManage_Default" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<cc1:TabOptionWebControls ID="Tabs" runat="server">
 <cc1:TabOptionItem ID="Tab1" runat="server" Tab_Name="职位列表"> 
            <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="False" CssClass="table-box" EnableViewState="true"
                OnRowDeleting="gvListRowDeleting" OnRowEditing="gvListRowEditing"
                OnRowCancelingEdit="gvListRowCancelingEdit" OnRowUpdating="gvListRowUpdating">
                <HeaderStyle CssClass="table_title" />
                <RowStyle CssClass="row" />
                <Columns>
                    <asp:TemplateField HeaderText="职位名称">
                        <ItemTemplate>
                        <asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("RoleID") %>' />
                        <a href='SetRolePermission.aspx?RoleID=<%# Eval("RoleID") %>'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("RoleName"))) %></a>
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("RoleID") %>' />
                            <asp:TextBox ID="txtRoleName" runat="server" Text='<%# Eval("RoleName") %>'></asp:TextBox>
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="人员数">
                        <ItemTemplate><%# GetUserCount((int)Eval("RoleID")) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:CommandField EditText="修改" UpdateText="保存" CancelText="取消" ShowCancelButton="true" ShowEditButton="true" CausesValidation="false" />
                    <asp:TemplateField ShowHeader="False">
                    <ItemTemplate>
                    <asp:LinkButton ID="LinkButton1" runat="server" CausesValidation="false" CommandName="Delete" Text="删除" OnClientClick="return confirm('确认要删除吗？');"></asp:LinkButton>
                    </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate><a href="In-ParseGroup.aspx?RoleID=<%# Eval("RoleID") %>" title="点击同步更新该职位下所有用户">权限同步</a></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </cc1:TabOptionItem>
        <cc1:TabOptionItem ID="Tab2" runat="server" Tab_Name="新建">
            <table class="table-box">
                <tr class="row">
                    <td>职位名称：</td>
                    <td>
                        <asp:TextBox ID="txtRoleName" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填" ControlToValidate="txtRoleName"></asp:RequiredFieldValidator>
                        
                    </td>  
                </tr>
                 <tr class="row">
                    <td colspan="2" align="center">
                       <asp:Button ID="btnInsert" runat="server" Text="添加" CssClass="button_bak" OnClick="btnInsert_Click" />
                    </td>
                </tr>             
            </table>
        </cc1:TabOptionItem>        
         <cc1:TabOptionItem ID="Tab3" runat="server" Tab_Name="查询">
            <table class="table-box">
                 <tr class="row">
                    <td >职位名称：</td>
                    <td >
                       <asp:TextBox ID="txtRoleNameQuery" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                       
                    </td>
                </tr>
                 <tr class="row">
                    <td colspan="2" align="center">
                    <asp:Button ID="btnSelect" runat="server" Text="确定" CssClass="button_bak" CausesValidation="false" OnClick="btnSelect_Click" />
                    </td>
                </tr>   
            </table>
        </cc1:TabOptionItem>
 </cc1:TabOptionWebControls>
</asp:Content>
