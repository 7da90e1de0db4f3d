<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="GoodOut.aspx.cs" Inherits="Module_Invoicing_GoodOut" Title="Untitled Page" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>

<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>


<%@ Register Assembly="System.Web.Extensions, Version=1.0.61025.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"
    Namespace="System.Web.UI" TagPrefix="asp" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<asp:ScriptManager ID="ScriptManager1" runat="server">
</asp:ScriptManager>
 <script language="javascript" src="../../My97DatePicker/WdatePicker.js" type="text/javascript"></script>
  <cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <cc1:TabOptionItem ID="TabOption1" Tab_Name="食堂出库">
            <table class="table-box">
                <tr class="row">
                    <td>
                        货品名称：</td>
                    <td>
                    <asp:TextBox ID="txtGoodsName" runat="server" CssClass="text_input" Width="149px"></asp:TextBox>
                    <asp:RequiredFieldValidator
                            ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtGoodsName" ErrorMessage="*"></asp:RequiredFieldValidator> <font color='red'><b>货品名称可以拼音联想</b></font> </td>
                    <cc1:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" Enabled="True"
                        ServicePath="AutoComplete.asmx" TargetControlID="txtGoodsName" ServiceMethod="GetGoodsList"
                        MinimumPrefixLength="1" CompletionInterval="500" CompletionSetCount="10"  >
                    </cc1:AutoCompleteExtender>                    
                     <td>
                        单位：</td>
                    <td>
                  <asp:DropDownList ID="ddldanwei" runat="server">
                        </asp:DropDownList>
                  </td>
                </tr>
                <tr class="row">
                    <td style="height: 26px">
                        出库日期：</td>
                    <td style="height: 26px">
                      <asp:TextBox ID="txtAddTime" runat="server" Width="149px" CssClass="text_input" onFocus="WdatePicker({isShowClear:false,readOnly:true})"></asp:TextBox>
                               <asp:RequiredFieldValidator
                            ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtAddTime" 
                            ErrorMessage="*"></asp:RequiredFieldValidator>
                    
                   </td>
                        <td style="height: 26px">
                      数量：</td>
                    <td style="height: 26px">
                     <asp:TextBox ID="txtNumber" runat="server" CssClass="text_input" Width="149px"></asp:TextBox>&nbsp;
                       <asp:RequiredFieldValidator
                            ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNumber" ErrorMessage="*"></asp:RequiredFieldValidator>
                                       <asp:RangeValidator ID="RangeValidator1" runat="server" 
                            ControlToValidate="txtNumber" ErrorMessage="*" Type="Double" MinimumValue="0" MaximumValue="99999999"></asp:RangeValidator>
                                           </td>
                    <td style="height: 26px">
                        领用部门：</td>
                    <td style="height: 26px">
                   <asp:DropDownList ID="ddlDepartmentID" runat="server">
                        </asp:DropDownList> 
                    &nbsp;&nbsp;领用人：<asp:DropDownList ID="ddlLingYongID" runat="server">
                        </asp:DropDownList>   
                    &nbsp;&nbsp;经手人：<asp:DropDownList ID="ddlJinShouRen" runat="server">
                        </asp:DropDownList>   
                   </td>
                </tr>
                <tr class="row">
                   <td>
                        备注：</td>
                    <td colspan="7">
                        <asp:TextBox ID="txtRemarks" runat="server" Height="73px" TextMode="MultiLine" CssClass="text_input" 
                            Width="526px"></asp:TextBox>                    
                      </td>
                   
                       
                </tr>
              <tr class="row">
                   <td colspan="4">
                     <asp:Label ID="lblMes" runat="server" ForeColor="Red"></asp:Label></td>
                </tr>
                <tr class="row">
                    <td colspan="4" align="center">                     
                        <asp:Button ID="btnAdd" runat="server" Text="添加" CssClass="button_bak" OnClick="btnAdd_Click" />&nbsp;
                    </td>
                </tr>
            </table></cc1:TabOptionItem></cc1:TabOptionWebControls><br />
            <b>出库流水帐</b>
              <asp:GridView ID="gvList" runat="server" Width="100%" AutoGenerateColumns="False"
                EnableViewState="False">
                <HeaderStyle CssClass="table_title" />
                <RowStyle CssClass="row" />
                <Columns>
                    <asp:TemplateField HeaderText="货品名称">
                        <ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("GoodsName")))%>
                                 </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="出库日期">
                        <ItemTemplate><%#Convert.ToDateTime(Eval("AddTime")).ToShortDateString() == System.DateTime.Now.ToShortDateString()?
                            "<font color='red'>"+Convert.ToDateTime(Eval("AddTime")).ToShortDateString()+ "</font>" : Convert.ToDateTime(Eval("AddTime")).ToShortDateString()%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="领用部门">
                        <ItemTemplate><%#HttpUtility.HtmlEncode(Convert.ToString(Eval("DepName")))%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="领用人">
                        <ItemTemplate><%#HttpUtility.HtmlEncode(Convert.ToString(Eval("LingYongName")))%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="经手人员">
                        <ItemTemplate><%#HttpUtility.HtmlEncode(Convert.ToString(Eval("PersonName")))%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="数量">
                        <ItemTemplate><%#Eval("Number")%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="单价">
                        <ItemTemplate><%#Eval("OutPrice")%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="总额">
                        <ItemTemplate><%# (Convert.ToDecimal(Eval("Number"))*Convert.ToDecimal(Eval("OutPrice"))).ToString("0.00")%></ItemTemplate>
                    </asp:TemplateField>
                     <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                        <a href="GoodOutEdit.aspx?OutID=<%#Eval("OutID")%>" target="_blank">修改</a> 
                        <a href="GoodOut.aspx?Delete=True&OutID=<%#Eval("OutID")%>"  onclick="javascript:return confirm('确认删除该记录吗？')" >删除</a>                                 
                        </ItemTemplate>
                          <ItemStyle VerticalAlign="Middle" HorizontalAlign="Center"/>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>                        
                 <webdiyer:AspNetPager ID="AspNetPager1" Width="100%" runat="server" 
                   CssClass="paginator" PageIndexBoxType="TextBox" 
                   HorizontalAlign="Right" ShowPageIndexBox="Auto" CurrentPageButtonClass="cpb" 
                   PagingButtonLayoutType="UnorderedList" LastPageText="尾页" FirstPageText="首页" 
                   SubmitButtonText="Go" TextAfterPageIndexBox="页" TextBeforePageIndexBox="转到" 
                   CurrentPageButtonPosition="Beginning" NextPageText="下一页" PrevPageText="上一页" 
                   AlwaysShow="True" ShowCustomInfoSection="Left" 
                   CustomInfoHTML="共%PageCount%页，当前为第%CurrentPageIndex%页，总数据%RecordCount%条" 
                   LayoutType="Div" CustomInfoTextAlign="Left" PageSize="20" 
                    onpagechanged="AspNetPager1_PageChanged">
              </webdiyer:AspNetPager>
               

</asp:Content>
