<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_BasicInfo_ProvideManage" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="rt" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<asp:ScriptManager ID="ScriptManager1" runat="server">
</asp:ScriptManager>
          <rt:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <rt:TabOptionItem ID="TabOption1" runat="server" Tab_Name="添加供货商">
            <table class="table-box">
                <tr class="row">
                    <td>
                        供货单位：</td>
                    <td>
                    <asp:TextBox ID="txtProvideUnit" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填" ControlToValidate="txtProvideUnit"></asp:RequiredFieldValidator></td>
                </tr>
                <tr class="row">
                    <td style="height: 26px">
                        供货人：</td>
                    <td style="height: 26px">
                     <asp:TextBox ID="txtProvideName" runat="server" CssClass="text_input" MaxLength="80" Width="180px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtProvideName" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
                </tr>
              <tr class="row">
                    <td style="height: 26px">
                        </td>
                    <td style="height: 26px">
                     <asp:Label ID="lblMes" runat="server" ForeColor="Red"></asp:Label></td>
                </tr>
                <tr class="row">
                    <td colspan="2" align="center">
                        <asp:Button ID="btnAdd" runat="server" Text="添加" CssClass="button_bak" OnClick="btnAdd_Click" />&nbsp;
                    </td>
                </tr>
            </table></rt:TabOptionItem></rt:TabOptionWebControls><br />
            
            供货单位：<asp:TextBox ID="txtGongHuoName" runat="server"></asp:TextBox>
             <cc1:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" Enabled="True" ServicePath="AutoComplete.asmx" ServiceMethod="GetProvideList" TargetControlID="txtGongHuoName" MinimumPrefixLength="1" CompletionInterval="500" CompletionSetCount="10">
             </cc1:AutoCompleteExtender> 
            
            <asp:Button ID="Button1" runat="server" Text="查询" CausesValidation="False" OnClick="Button1_Click" />
             <asp:GridView ID="gvList" runat="server" Width="100%" AutoGenerateColumns="False" EnableViewState="False">
                <HeaderStyle CssClass="table_title" />
                <RowStyle CssClass="row" />
                <Columns>
                    <asp:TemplateField HeaderText="供货单位">
                        <ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ProvideUnit"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="供货人">
                        <ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ProvideName"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="操作">
                        <ItemStyle HorizontalAlign="Center" VerticalAlign="Middle" />
                        <ItemTemplate>
                        <a href="ProvideEdit.aspx?ProvideID=<%# Eval("ProvideID") %>" target="_blank">修改</a> 
                        <a href="ProvideManage.aspx?Delete=True&ProvideID=<%# Eval("ProvideID") %>&ProvideUnit=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("ProvideUnit"))) %>&ProvideName=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("ProvideName"))) %>"  onclick="javascript:return confirm('此操作将会删除“<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("ProvideUnit")))) %>”，确认吗？')" >删除</a>                                 
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
             </asp:GridView>                        
                 <webdiyer:AspNetPager ID="AspNetPager1" runat="server" Width="100%" CssClass="paginator"
                     PageIndexBoxType="TextBox" HorizontalAlign="Right" ShowPageIndexBox="Always"
                     CurrentPageButtonClass="cpb" PagingButtonLayoutType="UnorderedList" LastPageText="尾页"
                     FirstPageText="首页" SubmitButtonText="Go" TextAfterPageIndexBox="页" TextBeforePageIndexBox="转到"
                     CurrentPageButtonPosition="Beginning" NextPageText="下一页" PrevPageText="上一页"
                     AlwaysShow="True" ShowCustomInfoSection="Left"
                     CustomInfoHTML="共%PageCount%页，当前为第%CurrentPageIndex%页，总数据%RecordCount%条"
                     LayoutType="Div" CustomInfoTextAlign="Left" OnPageChanged="AspNetPager1_PageChanged">
              </webdiyer:AspNetPager>
              
</asp:Content>
