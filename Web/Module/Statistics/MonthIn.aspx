<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="MonthIn.aspx.cs" Inherits="Module_Statistics_MonthIn" Title="Untitled Page" EnableEventValidation="false" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc2" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script language="javascript" src="../../My97DatePicker/WdatePicker.js" type="text/javascript"></script>
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<cc2:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <cc2:TabOptionItem ID="TabOption1" Tab_Name="按月份入库查询">
            <table class="table-box">
             <tr class="row">
                    <td>
                        货品名称：</td>
                    <td>
                    <asp:TextBox ID="txtGoodsName" runat="server" CssClass="text_input" Width="149px"></asp:TextBox> <font color='red'><b>货品名称可以拼音联想</b></font> 
                    </td>
                    <cc1:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" Enabled="True"
                        ServicePath="AutoComplete.asmx" ServiceMethod="GetGoodsList" TargetControlID="txtGoodsName"
                        MinimumPrefixLength="1" CompletionInterval="500" CompletionSetCount="10">
                    </cc1:AutoCompleteExtender>
                </tr>
                <tr class="row">
                    <td>
                    </td>
                    <td>
                    <asp:TextBox ID="txtStartTime" runat="server" CssClass="Wdate" Width="100px" onFocus="WdatePicker({dateFmt:'yyyy-MM',maxDate:'#F{$dp.$D(\'ctl00_ContentPlaceHolder1_txtEndTime\')||\'2020-10-01\'}'})"></asp:TextBox>--<asp:TextBox ID="txtEndTime" runat="server" CssClass="Wdate" Width="100px" onFocus="WdatePicker({dateFmt:'yyyy-MM',minDate:'#F{$dp.$D(\'ctl00_ContentPlaceHolder1_txtStartTime\')||\'2020-10-01\'}'})"></asp:TextBox>
                    </td>
                </tr>
                <tr class="row">
                    <td colspan="2">
                        <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
                        <asp:Button ID="Button2" runat="server" Text="导出" OnClick="Button2_Click" />
                       <asp:Button ID="Button3" runat="server" Text="按供货单位导出" OnClick="Button3_Click" /></td>
                </tr>       
            </table>    
            总入库数：<asp:Label ID="lblZongRuKu" runat="server"></asp:Label>  汇总价格：    <asp:Label ID="lblZongMoney" runat="server"></asp:Label>            
             <asp:GridView ID="gvList" runat="server" Width="100%" AutoGenerateColumns="False" EnableViewState="False" ShowFooter="True">
                <FooterStyle Font-Bold="True" ForeColor="Red" />
                <HeaderStyle CssClass="table_title" />
                <RowStyle CssClass="row" />
                <Columns>
                    <asp:TemplateField HeaderText="入库月份">
                        <ItemTemplate><%# Eval("yue") %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="货品名称">
                        <ItemTemplate><%# Eval("GoodsName") %>
                                 </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="入库数">
                        <ItemTemplate><%# Eval("ZongNumber") %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="总价格">
                        <ItemTemplate><%# Eval("ZongMoney") %></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
             </asp:GridView>  &nbsp;
            </cc2:TabOptionItem>
            </cc2:TabOptionWebControls>     
</asp:Content>
