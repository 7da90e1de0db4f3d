<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_SystemApp_UserManage_SetEmployeePermission" Title="Untitled Page" %>

<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <cc1:TabOptionWebControls ID="Tabs" runat="server">
    <cc1:TabOptionItem ID="Tab1" runat="server" Tab_Name="员工权限设置">
        <asp:GridView ID="GvPermission" runat="server" Width="100%" AutoGenerateColumns="False" OnRowDataBound="GvPermission_RowDataBound" CssClass="table-box" HeaderStyle-CssClass="table_title" RowStyle-CssClass="row">
            <Columns>
                <asp:TemplateField HeaderText="功能模块"><ItemTemplate>
                        <asp:Literal ID="ltChkBox" runat="server"></asp:Literal>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField><ItemTemplate>
                        <asp:Literal ID="ltSelect" runat="server"></asp:Literal>
                    </ItemTemplate>
                    <HeaderTemplate>
                        授予范围
                    </HeaderTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:HiddenField ID="hdSelectValues" runat="server" />
        <div style="text-align:center; padding:10px;">
            <asp:Button ID="btnSave" runat="server" Text="保存" CssClass="button_bak" OnClick="SavePermission" OnClientClick="getSelectedValues();"/>&nbsp;&nbsp;
       
        </div>
    </cc1:TabOptionItem>
    </cc1:TabOptionWebControls>

<script type="text/javascript" language="javascript">
    var selectedValues = document.getElementById("<%=hdSelectValues.ClientID %>");

    var Levels = [
        [{id:"0",text:"个人"},{id:"1",text:"部门"},{id:"2",text:"企业"}]
    ];

    function forCheckSelectLevels(obj,value){
        if(obj.id == "0" && value == "2"){
            return false;
        }
        if(obj.id == "1" && value > "0"){
            return false;
        }
        return true;
    }

    function getSelectedValues() {
        selectedValues.value = "";
        var inputs = document.getElementsByName("module");
        for (var i = 0; i < inputs.length; i++) {
            var input = inputs[i];
            if (input.checked) {
                var lineageArry = input.getAttribute("lineage").split('.');
                var command = 0;
                for(var j = lineageArry.length - 1 ; j >= 0 ; j--){
                    var ctl = document.getElementById("range_" + lineageArry[j]);
                    var sel = ctl.options[ctl.selectedIndex];
                    if(forCheckSelectLevels(sel, command)){
                        command = sel.value;
                    }
                }
                selectedValues.value += input.value + "," + command + "|";
            }
        }
    }
</script>
</asp:Content>
