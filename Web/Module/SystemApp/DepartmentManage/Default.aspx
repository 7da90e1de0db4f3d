<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_SystemApp_DepartmentManage_Default" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="rt" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<rt:TabOptionWebControls ID="Tabs" runat="server">
 <rt:TabOptionItem ID="Tab1" runat="server" Tab_Name="部门列表"> 
            <asp:GridView ID="gvList" runat="server" Width="100%" AutoGenerateColumns="False" OnRowUpdating="gvListRowUpdating" OnRowEditing="gvListRowEditing" OnRowCancelingEdit="gvListRowCancelingEdit" OnRowDeleting="gvListRowDeleting">
                <HeaderStyle CssClass="table_title" />
                <RowStyle CssClass="row" />
                <Columns>
                    <asp:TemplateField HeaderText="部门名称">
                        <ItemTemplate>
                         <%# Server.HtmlEncode(Convert.ToString(Eval("DepName"))) %> 
                          <asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("DepID") %>' />                                         
                        </ItemTemplate>
                        <EditItemTemplate>   
                         <asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("DepID") %>' />                     
                        <asp:TextBox ID="DepName" runat="server" Text='<%# Eval("DepName") %>'></asp:TextBox>
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:CommandField HeaderText="操   作" ShowEditButton="True" EditText="修改" UpdateText="保存" CancelText="取消" CausesValidation="False" />
                    <asp:TemplateField ShowHeader="False">
                        <ItemTemplate>
                            <asp:LinkButton ID="LinkButton1" CausesValidation="False" CommandName="Delete" runat="server" Text="删除" OnClientClick="return confirm('确认要删除吗？');"></asp:LinkButton>
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </rt:TabOptionItem>
        <rt:TabOptionItem ID="Tab2" runat="server" Tab_Name="新建">
            <table class="table-box">
             <tr class="row">
                    <td style="width:100px;">部门名称：</td>
                    <td style="height: 27px">
                        <asp:TextBox ID="txtDepartMentName" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>                    
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填" ControlToValidate="txtDepartMentName"></asp:RequiredFieldValidator></td>  
                </tr>
                 <tr class="row">
                    <td colspan="2" align="center">
                       <asp:Button ID="btnInsert" runat="server" Text="添加" CssClass="button_bak" OnClick="btnInsert_Click" />
                    </td>
                </tr>                
            </table>
        </rt:TabOptionItem>        
         <rt:TabOptionItem ID="Tab3" runat="server" Tab_Name="查询">
            <table class="table-box">
               <tr class="row">
                    <td style="height: 27px">部门名称：</td>
                    <td style="height: 27px">
                       <asp:TextBox ID="txtDepNameQuery" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>
                    </td>
                </tr>
                 <tr class="row">
                    <td colspan="2" align="center">
                  <asp:Button ID="btnSelect" runat="server" Text="查询" CssClass="button_bak" CausesValidation="False" OnClick="btnSelect_Click" />
                    </td>
                </tr>    
            </table>
        </rt:TabOptionItem>
 </rt:TabOptionWebControls>
</asp:Content>
