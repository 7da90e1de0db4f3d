<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Module_SystemApp_ModuleManage_Default" Title="Untitled Page" %>

<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>

<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">

     <cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <cc1:TabOptionItem ID="TabOption1" Tab_Name="菜单列表" runat="server">
       <asp:GridView ID="gvList" SkinID="gvSkin" CssClass="table-box" runat="server" AutoGenerateColumns="False"
                    OnRowUpdating="gvListRowUpdating" OnRowDeleting="gvListRowDeleting"
                    OnRowEditing="gvListRowEditing" OnRowCancelingEdit="gvListRowCancelingEdit">
                    <HeaderStyle CssClass="table_title" />
                    <RowStyle CssClass="row" />
                    <Columns>
                        <asp:TemplateField HeaderText="模块编号">
                             <ItemTemplate>
                            <a href="?ParentID=<%#Eval("FunctionID")%>" title="管理子类"><%# Server.HtmlEncode(Convert.ToString(Eval("FunctionCode")))%></a>
                        </ItemTemplate>
                        </asp:TemplateField>
                         <asp:TemplateField HeaderText="模块名称">
                            <ItemTemplate>
                            <%# Server.HtmlEncode(Convert.ToString(Eval("FunctionName"))) %>
                             <asp:HiddenField ID="hfID" runat="server" Value='<%#Eval("FunctionID") %>' />
                        </ItemTemplate>
                            <EditItemTemplate>
                            <asp:TextBox ID="txtModelName" runat="server" Text='<%#Eval("FunctionName") %>'></asp:TextBox>
                             <asp:HiddenField ID="hfID" runat="server" Value='<%#Eval("FunctionID") %>' />   
                        </EditItemTemplate>
                         </asp:TemplateField>
                        <asp:TemplateField HeaderText="模块路径">
                            <ItemTemplate>
                            <%# Server.HtmlEncode(Convert.ToString(Eval("Url")))%>
                        </ItemTemplate>

                            <EditItemTemplate>
                            <asp:TextBox ID="txtUrlName" runat="server" Text='<%#Eval("Url")%>' Width="260px"></asp:TextBox>
                        </EditItemTemplate>
                        </asp:TemplateField>
                       <asp:TemplateField HeaderText="类型">
                            <ItemTemplate>
                        <%# Convert.ToBoolean(Eval("IsSystem"))==true?"功能" : "菜单" %>
                        </ItemTemplate>
                            <EditItemTemplate>
                            <asp:DropDownList ID="ddlIsFunction" runat="server">
                                   <asp:ListItem Text="菜单" Value="0"></asp:ListItem>
                                   <asp:ListItem Text="功能" Value="1"></asp:ListItem>
                                 </asp:DropDownList>
                        </EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="是否显示">
                            <ItemTemplate>
                        <%# Convert.ToBoolean(Eval("IsShow"))==true?"<font color='green'>显示</font>" : "关闭" %>
                        </ItemTemplate>
                            <EditItemTemplate>
                            <asp:DropDownList ID="ddlIsShow" runat="server">
                                   <asp:ListItem Text="关闭" Value="0"></asp:ListItem>
                                   <asp:ListItem Text="显示" Value="1"></asp:ListItem>
                                 </asp:DropDownList>
                        </EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="排序">
                            <ItemTemplate>
                            <%#Eval("OrderID")%>
                        </ItemTemplate>
                            <EditItemTemplate>
                            <asp:TextBox ID="txtOrderID" runat="server" Width="50px" Text='<%#Eval("OrderID")%>'></asp:TextBox>
                        </EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="管理子类" FooterStyle-HorizontalAlign="Center">
                        <ItemTemplate>
                            <a href="?ParentID=<%#Eval("FunctionID") %>&MenuName=<%# HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(Convert.ToString(Eval("FunctionName")))) %>">管理子类</a>                            
                        </ItemTemplate>
                    </asp:TemplateField>
                    
                        <asp:CommandField EditText="修改"  UpdateText="保存"  CancelText="取消"  ShowCancelButton="True" ShowEditButton="True" CausesValidation="false" />
                     <asp:TemplateField ShowHeader="False">
                            <ItemTemplate>
                    <asp:LinkButton ID="LinkButton1" CausesValidation="False" CommandName="Delete" runat="server"
                                    Text="删除" OnClientClick="return confirm('确认要删除吗？');"></asp:LinkButton>
                    </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
        </cc1:TabOptionItem>
        <cc1:TabOptionItem ID="TabOption3" Tab_Name="新建模块" runat="server">
            <table class="table-box">
                <tr class="row">
                    <td>父模块：</td>
                    <td>[<asp:Label ID="lb_ParentName" runat="server" style="color:Red">顶级</asp:Label>]</td>
                </tr>
                <tr class="row">
                    <td>模块名：</td>
                    <td>
                    <asp:TextBox ID="txtFunName" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填"
                            ControlToValidate="txtFunName"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td style="height: 26px">功能代码：</td>
                    <td style="height: 26px">
                     <asp:TextBox ID="txtFunCode" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFunCode"
                            ErrorMessage="必填"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td>链接：</td>
                    <td>
                    <asp:TextBox ID="txtUrl" runat="server"  CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                    </td>
                </tr>
                <tr class="row">
                    <td>类型：</td>
                    <td>
                        <asp:DropDownList ID="ddlType" runat="server">
                            <asp:ListItem Text="菜单" Value="0"></asp:ListItem>
                            <asp:ListItem Text="功能" Value="1"></asp:ListItem>
                        </asp:DropDownList></td>
                </tr>
                 <tr class="row">
                    <td>是否显示：</td>
                    <td>
                        <asp:DropDownList ID="ddlIsShow" runat="server" Width="54px">
                            <asp:ListItem Text="是" Value="1"></asp:ListItem>
                            <asp:ListItem Text="否" Value="0"></asp:ListItem>
                        </asp:DropDownList></td>
                </tr>
               
                <tr class="row">
                    <td colspan="2" align="center">
                        <asp:Button ID="btnAdd" runat="server" Text="添加" CssClass="button_bak" OnClick="btnAdd_Click" />
                        <input type="reset" id="reset" class="button_bak" value="重置" />
                    </td>
                </tr>
            </table>
        </cc1:TabOptionItem>
    </cc1:TabOptionWebControls>

</asp:Content>
