<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true"
    Inherits="Module_Invoicing_GoodOutEdit" Title="修改出库" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<asp:ScriptManager ID="ScriptManager1" runat="server">
</asp:ScriptManager>
 <script language="javascript" src="../../My97DatePicker/WdatePicker.js" type="text/javascript"></script>
<rt:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
        <rt:TabOptionItem ID="TabOption1" Tab_Name="修改出库">
            <table class="table-box">
                <tr class="row">
                    <td>
                        货品名称：</td>
                    <td>
                    <asp:TextBox ID="txtGoodsName" Width="149px" runat="server" CssClass="text_input" ></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="*"
                        ControlToValidate="txtGoodsName"></asp:RequiredFieldValidator></td>
                    <asp:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" ServicePath="AutoComplete.asmx"
                        ServiceMethod="GetGoodsList" TargetControlID="txtGoodsName" MinimumPrefixLength="1"
                        CompletionInterval="500" CompletionSetCount="10" Enabled="True">
                    </asp:AutoCompleteExtender>                    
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
                      <asp:TextBox ID="txtAddTime" CssClass="text_input" onFocus="WdatePicker({isShowClear:false,readOnly:true})" runat="server" Width="149px" ></asp:TextBox>
                               <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtAddTime"
                        ErrorMessage="*"></asp:RequiredFieldValidator>
                    
                   </td>
                        <td style="height: 26px">
                      数量：</td>
                    <td style="height: 26px">
                     <asp:TextBox ID="txtNumber" CssClass="text_input" runat="server" Width="149px"></asp:TextBox>&nbsp;
                       <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNumber"
                        ErrorMessage="*"></asp:RequiredFieldValidator>
                                       <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtNumber"
                        ErrorMessage="*" Type="Double" MinimumValue="0" MaximumValue="99999999"></asp:RangeValidator>
                        </td>
                    <td style="height: 26px">
                        领用部门：</td>
                    <td style="height: 26px">
                   <asp:DropDownList ID="ddlDepartmentID" runat="server">
                    </asp:DropDownList>   
                    领用人：<asp:DropDownList ID="ddlLingYongID" runat="server">
                    </asp:DropDownList>   
                    经手人：<asp:DropDownList ID="ddlJinShouRen" runat="server">
                    </asp:DropDownList>   
                   </td>
                  <td style="height: 26px">
                      备注：</td>
                    <td style="height: 26px">
                    <asp:TextBox ID="txtRemarks" Height="73px" Width="526px" CssClass="text_input"
                                                            runat="server" TextMode="MultiLine"></asp:TextBox>                    
                      </td>
                   
                       
                </tr>
              <tr class="row">
                   <td colspan="4">
                     <asp:Label ID="lblMes" ForeColor="Red" runat="server"></asp:Label></td>
                </tr>
                <tr class="row">
                    <td colspan="4" align="center">                     
                        <asp:Button Text="修改" ID="btnUpdate" CssClass="button_bak" runat="server" OnClick="btnUpdate_Click" />&nbsp;
                    </td>
                </tr>
            </table>
            </rt:TabOptionItem>
            </rt:TabOptionWebControls>
              

</asp:Content>
