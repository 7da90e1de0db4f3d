<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Module_SystemApp_Dictionary_Default" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="rt" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<rt:TabOptionWebControls ID="Tabs" runat="server">
 <rt:TabOptionItem ID="Tab1" runat="server" Tab_Name="数据字典列表"> 
            <asp:GridView ID="gvList" runat="server" Width="100%" AutoGenerateColumns="False" OnRowUpdating="gvListRowUpdating" OnRowEditing="gvListRowEditing" OnRowCancelingEdit="gvListRowCancelingEdit">
                <HeaderStyle CssClass="table_title" />
                <RowStyle CssClass="row" />
                <Columns>
                    <asp:TemplateField HeaderText="类别">
                        <ItemTemplate>
                         <font color='blue'><%# Server.HtmlEncode(Convert.ToString(Eval("DropFiled_Name"))) %></font>                                    
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="值">
                        <ItemTemplate>
                         <%# Server.HtmlEncode(Convert.ToString(Eval("DropFiled_Value"))) %> 
                          <asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("DropFiled_ID") %>' />                                         
                        </ItemTemplate>
                        <EditItemTemplate>   
                         <asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("DropFiled_ID") %>' />                     
                        <asp:TextBox ID="DepName" runat="server" Text='<%# Eval("DropFiled_Value") %>'></asp:TextBox>
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:CommandField HeaderText="操   作" ShowEditButton="True" EditText="修改" CausesValidation="False" />
                </Columns>
            </asp:GridView>
        </rt:TabOptionItem>
        <rt:TabOptionItem ID="Tab2" runat="server" Tab_Name="新建">
            <table class="table-box">
             <tr class="row">
                    <td style="width:100px;">类别：</td>
                    <td style="height: 27px">
                        <asp:TextBox ID="txtTypeName" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>                    
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填" ControlToValidate="txtTypeName"></asp:RequiredFieldValidator></td>  
                </tr>
              <tr class="row">
                    <td style="width:100px;">值：</td>
                    <td style="height: 27px">
                        <asp:TextBox ID="txtValueName" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>                    
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ErrorMessage="必填" ControlToValidate="txtValueName"></asp:RequiredFieldValidator></td>  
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
                    <td style="height: 27px">类别：</td>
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
