<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="Stock.aspx.cs" Inherits="Module_Statistics_Stock" Title="Untitled Page" EnableEventValidation="false" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc2" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<cc2:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <cc2:TabOptionItem ID="TabOption1" runat="server" Tab_Name="库存查询">
            <table class="table-box">
                <tr class="row">
                    <td>
                        货品名称：</td>
                    <td>
                     <asp:TextBox ID="txtGoodsName" runat="server"></asp:TextBox> <font color='red'><b>货品名称可以拼音联想</b></font> 
             <cc1:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" Enabled="True" ServicePath="AutoComplete.asmx" ServiceMethod="GetGoodsList" TargetControlID="txtGoodsName" MinimumPrefixLength="1" CompletionInterval="500" CompletionSetCount="10">
             </cc1:AutoCompleteExtender> &nbsp;
                        <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
                        <asp:Button ID="Button2" runat="server" Text="导出" OnClick="Button2_Click" /></td>
                </tr>              
            </table>                     
             <asp:GridView ID="gvList" runat="server" Width="100%" AutoGenerateColumns="False" EnableViewState="False" ShowFooter="True" OnRowDataBound="gvList_RowDataBound">
                 <FooterStyle Font-Bold="True" ForeColor="Red" />
                 <HeaderStyle CssClass="table_title" />
                 <RowStyle CssClass="row" />
                 <Columns>
                     <asp:TemplateField HeaderText="货品名称">
                         <ItemTemplate><%# Eval("GoodsName") %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="总入库数">
                         <ItemTemplate><%# Eval("RuKuShu") %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="总出库数">
                         <ItemTemplate><%# Eval("ChuKuShu") %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="库存数">
                         <ItemTemplate><%# Eval("KuCunShu") %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="库存金额">
                         <ItemTemplate><%# Eval("ShengYuMoney") %></ItemTemplate>
                     </asp:TemplateField>
                 </Columns>
             </asp:GridView>  
            </cc2:TabOptionItem>
            </cc2:TabOptionWebControls>     
</asp:Content>
