<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_SysMaintenance_SystemLogs" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<script language="javascript" src="../../My97DatePicker/WdatePicker.js" type="text/javascript"></script>
<cc1:TabOptionWebControls ID="Tabs" runat="server">
                    <cc1:TabOptionItem ID="TabOption1" runat="server" Tab_Name="系统日志列表">
                        <asp:GridView ID="gvList" runat="server" Width="100%" AutoGenerateColumns="False" EnableViewState="False">
                            <HeaderStyle CssClass="table_title" />
                            <RowStyle CssClass="row" />
                            <Columns>
                                <asp:TemplateField HeaderText="日期">
                                    <ItemTemplate><%# Eval("LonginTime") %></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="日志内容">
                                    <ItemTemplate><%# Eval("Description") %></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="引用页">
                                    <ItemTemplate><%# Eval("Page") %></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="IP地址">
                                    <ItemTemplate><%# Eval("IP") %></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="用户">
                                    <ItemTemplate><%# Eval("UserID") %></ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>                        
                 <webdiyer:AspNetPager ID="AspNetPager1" runat="server" Width="100%" CssClass="paginator"
                     PageIndexBoxType="TextBox" HorizontalAlign="Right" ShowPageIndexBox="Always"
                     CurrentPageButtonClass="cpb" PagingButtonLayoutType="UnorderedList" LastPageText="尾页"
                     FirstPageText="首页" SubmitButtonText="Go" TextAfterPageIndexBox="页" TextBeforePageIndexBox="转到"
                     CurrentPageButtonPosition="Beginning" NextPageText="下一页" PrevPageText="上一页" AlwaysShow="true"
                     ShowCustomInfoSection="Left" CustomInfoHTML="共%PageCount%页，当前为第%CurrentPageIndex%页，总数据%RecordCount%条"
                     LayoutType="Div" CustomInfoTextAlign="Left" OnPageChanged="AspNetPager1_PageChanged">
              </webdiyer:AspNetPager>
            </cc1:TabOptionItem>
            <cc1:TabOptionItem ID="Tab2" runat="server" Tab_Name="搜索日志">
                <table class="table-box">
                    <tr class="row">
                        <td>工号：</td>
                        <td><asp:TextBox ID="txtName" runat="server" CssClass="textbox" Width="215px"></asp:TextBox></td>
                   </tr>
                   <tr class="row">
                        <td>搜索范围：
                        </td>
                        <td>
                           <asp:TextBox ID="txtStartTime" runat="server" CssClass="Wdate" onFocus="WdatePicker({maxDate:'#F{$dp.$D(\'ctl00_ContentPlaceHolder1_txtEndTime\')||\'2020-10-01\'}'})" Width="100px"></asp:TextBox>--<asp:TextBox ID="txtEndTime" runat="server" CssClass="Wdate" onFocus="WdatePicker({minDate:'#F{$dp.$D(\'ctl00_ContentPlaceHolder1_txtStartTime\')||\'2020-10-01\'}'})" Width="100px"></asp:TextBox> 
                           
                    </tr>
                  <tr class="row">
                    <td colspan="2" align="center">
                        <asp:Button ID="BtnSelect" runat="server" CssClass="button_bak" Text="查询" OnClick="BtnSelect_Click" /></td>
                </tr>       
                </table>
        </cc1:TabOptionItem>
      </cc1:TabOptionWebControls>
</asp:Content>
