<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="In.aspx.cs" Inherits="Module_Statistics_In" Title="Untitled Page" EnableEventValidation="false" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="rt" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<script language="javascript" src="../../My97DatePicker/WdatePicker.js" type="text/javascript"></script>
<asp:ScriptManager ID="ScriptManager1" runat="server">
</asp:ScriptManager>
<rt:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <rt:TabOptionItem ID="TabOption1" runat="server" Tab_Name="入库查询">
            <table class="table-box">
             <tr class="row">
                    <td>
                        货品名称：</td>
                    <td>
                    <asp:TextBox ID="txtGoodsName" runat="server" CssClass="text_input" Width="149px"></asp:TextBox> <font color='red'><b>货品名称可以拼音联想</b></font> 
                    </td>
                    <cc1:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" Enabled="True" ServicePath="AutoComplete.asmx" ServiceMethod="GetGoodsList" TargetControlID="txtGoodsName" MinimumPrefixLength="1" CompletionInterval="500" CompletionSetCount="10">
                    </cc1:AutoCompleteExtender>                    
                     <td>
                        供货单位：</td>
                    <td>
                   <asp:DropDownList ID="ddlsupply" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlsupply_SelectedIndexChanged">
                          </asp:DropDownList>
                          <asp:DropDownList ID="ddlMan" runat="server">
                          </asp:DropDownList>  
                  </td>
                </tr>  
                 <tr class="row">
                  <td style="height: 26px">
                      采购员：</td>
                    <td style="height: 26px">
                     <asp:DropDownList ID="ddlCaiGouID" runat="server">
                     </asp:DropDownList> 
                                           </td>
                    <td style="height: 26px">
                       经手人： </td>
                    <td style="height: 26px">
  <asp:DropDownList ID="ddlJinShouRen" runat="server">
  </asp:DropDownList>
                    </td>
                </tr>
                <tr class="row">
                    <td>
                        入库日期：</td>
                    <td colspan="3">
                        <asp:TextBox ID="txtStartTime" runat="server" CssClass="Wdate" onFocus="WdatePicker({maxDate:'#F{$dp.$D(\'ctl00_ContentPlaceHolder1_txtEndTime\')||\'2020-10-01\'}'})" Width="100px"></asp:TextBox>--<asp:TextBox ID="txtEndTime" runat="server" CssClass="Wdate" onFocus="WdatePicker({minDate:'#F{$dp.$D(\'ctl00_ContentPlaceHolder1_txtStartTime\')||\'2020-10-01\'}'})" Width="100px"></asp:TextBox>
                    </td>
                </tr>
                <tr class="row">
                    <td colspan="4" align="center">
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
                     <asp:TemplateField HeaderText="货品名称">
                         <ItemTemplate><%# Eval("GoodsName") %>
                                 </ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="入库日期">
                         <ItemTemplate><%# Convert.ToDateTime(Eval("AddTime")).ToShortDateString() %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="采购人员">
                         <ItemTemplate><%# Eval("CaiGouName") %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="经手人员">
                         <ItemTemplate><%# Eval("PersonName") %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="供货单位">
                         <ItemTemplate><%# Eval("SupplyName") %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="入库数量">
                         <ItemTemplate><%# Eval("Number") %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="入库单价">
                         <ItemTemplate><%# Eval("InPrice") %></ItemTemplate>
                     </asp:TemplateField>
                     <asp:TemplateField HeaderText="总价格">
                         <ItemTemplate><%# (Convert.ToDecimal(Eval("Number")) * Convert.ToDecimal(Eval("InPrice"))).ToString("0.00") %></ItemTemplate>
                     </asp:TemplateField>
                 </Columns>
             </asp:GridView>  
              <webdiyer:AspNetPager ID="AspNetPager1" runat="server" Width="100%" CssClass="paginator" PageIndexBoxType="TextBox" HorizontalAlign="Right" ShowPageIndexBox="Always" CurrentPageButtonClass="cpb" PagingButtonLayoutType="UnorderedList" LastPageText="尾页" FirstPageText="首页" SubmitButtonText="Go" TextAfterPageIndexBox="页" TextBeforePageIndexBox="转到" CurrentPageButtonPosition="Beginning" NextPageText="下一页" PrevPageText="上一页" AlwaysShow="True" ShowCustomInfoSection="Left" CustomInfoHTML="共%PageCount%页，当前为第%CurrentPageIndex%页，总数据%RecordCount%条" LayoutType="Div" CustomInfoTextAlign="Left" PageSize="20" OnPageChanged="AspNetPager1_PageChanged">
              </webdiyer:AspNetPager>
            </rt:TabOptionItem>
            </rt:TabOptionWebControls>     
</asp:Content>
