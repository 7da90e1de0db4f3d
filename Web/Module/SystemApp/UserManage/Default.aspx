<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Module_SystemApp_UserManage_Default" Title="Untitled Page" %>
<%@ Register Assembly="RtSoft.WebControls" Namespace="RtSoft.WebControls" TagPrefix="cc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<cc1:TabOptionWebControls ID="Tabs" runat="server">
                    <cc1:TabOptionItem ID="Tab1" runat="server" Tab_Name="用户列表">
                        <asp:GridView ID="UserList" runat="server" CssClass="table-box" AutoGenerateColumns="False">
                            <HeaderStyle CssClass="table_title" />
                            <RowStyle CssClass="row" />
                            <Columns>
                                <asp:BoundField HeaderText="工号" DataField="UserID" />
                                <asp:TemplateField HeaderText="姓名">
                                    <ItemTemplate>
                                        <%# Eval("RealName").ToString() == "" ? "<font style='color:red'>未知</font>" : HttpUtility.HtmlEncode(Eval("RealName").ToString()) %>
                                    </ItemTemplate>
                                    <ItemStyle Width="80px" />
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="部门">
                                    <ItemTemplate>
                                        <font style='color:blue'><%# Library.BLL.DepartmentBus.GetObject((int)Eval("DepID")) == null ? "未知部门" : HttpUtility.HtmlEncode(Library.BLL.DepartmentBus.GetObject((int)Eval("DepID")).DepName) %></font>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="职位">
                                    <ItemTemplate>
                                        <%# Library.BLL.RoleBus.GetObject((int)Eval("RoleID")) == null ? "未知职位" : HttpUtility.HtmlEncode(Library.BLL.RoleBus.GetObject((int)Eval("RoleID")).RoleName) %>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="状态">
                                    <ItemTemplate>
                                        <%# (bool)Eval("IsLocked") ? "<font color='red'>锁定</font>" : "正常" %>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField HeaderText="最后登录时间" DataField="LastLoginTime">
                                    <ItemStyle Width="150px" />
                                </asp:BoundField>
                                <asp:BoundField HeaderText="登录次数" DataField="LoginTimes">
                                    <ItemStyle Width="60px" />
                                </asp:BoundField>
                                <asp:TemplateField HeaderText="操作">
                                    <ItemTemplate>
                              <a href='UserView.aspx?UserID=<%# Eval("UserID") %>' title="查看">查看</a>&nbsp;&nbsp;
                             
                              <a href='UserEdit.aspx?UserID=<%# Eval("UserID") %>' title="编辑">编辑</a>&nbsp;&nbsp;
                               <a href='Delete.aspx?UserID=<%# Eval("UserID") %>' title="删除" onclick="return confirm('您确定要删除？');">删除</a>&nbsp;&nbsp;
                               
                               <%# !Convert.ToBoolean(Eval("IsSuper")) ? "<a href='Change.aspx?UserID=" + Eval("UserID") + "&TypeID=" + Eval("IsLocked") + "' title=\"更新状态\" onclick=\"return confirm('您确定要改变状态？');\">更新状态</a>" : "" %>
                              <%# Convert.ToBoolean(Eval("IsSuper")) ? "" : "<a href='SetEmployeePermission.aspx?UserID=" + Eval("UserID") + "'>设置权限</a>" %>
                            </ItemTemplate>
                                    <ItemStyle HorizontalAlign="Center" />
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>                       
                    </cc1:TabOptionItem>
                       <cc1:TabOptionItem ID="Tab2" runat="server" Tab_Name="新建">
        <table class="table-box">
            <tr class="row">
                <td>
                    工号：
                </td>
                <td>
                   <asp:TextBox ID="txtUserName" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
            </tr>
            <tr class="row">
                <td>
                    姓名：
                </td>
                <td>
                    <asp:TextBox ID="txtRealName" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtRealName" ErrorMessage=" 必填"></asp:RequiredFieldValidator></td>
            </tr>
            <tr class="row">
                <td>
                    密码：
                </td>
                <td>
                  <asp:TextBox ID="txtPassword" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
            </tr>         
               
            <tr class="row">
                <td>
                    所属部门:
                </td>
                <td>
                    <asp:DropDownList ID="ddlDepartment" runat="server" Width="110px"></asp:DropDownList>
                </td>
            </tr>
            <tr class="row">
                <td>
                    职位：
                </td>
                <td>
                    <asp:DropDownList ID="ddlRole" runat="server" Width="110px"></asp:DropDownList>
                </td>
            </tr>
            <tr class="row">
                <td>
                    用户类型：
                </td>
                <td>
                   <asp:DropDownList ID="ddlType" runat="server" Width="110px">
                        <asp:ListItem Text="一般用户" Value="0"></asp:ListItem>
                        <asp:ListItem Text="超级管理员" Value="1"></asp:ListItem>
                    </asp:DropDownList></td>
            </tr>            
            <tr class="row">
                <td colspan="2" align="center">
                    <asp:Button ID="btnAdd" runat="server" CssClass="button_bak" Text="添加" OnClick="btnAdd_Click" />
                    <input type="reset" value="重置" class="button_bak" />
                </td>
            </tr>
        </table>
    </cc1:TabOptionItem>
     <cc1:TabOptionItem ID="Tab3" runat="server" Tab_Name="查询">
                        <table class="table-box">                           
                              <tr class="row">
                                <td >工号：</td>
                                <td>
                                <asp:TextBox ID="txtUName" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>
                                </td>
                            </tr>
                             <tr class="row">
                                <td >姓名：</td>
                                <td>
                                <asp:TextBox ID="txtURealName" runat="server" CssClass="text_input" Width="180px"></asp:TextBox>
                                </td>
                            </tr>
                           <tr class="row">
                                <td>部门：</td>
                                <td>
                                    <asp:DropDownList ID="ddlGroupName" runat="server" Width="106px"></asp:DropDownList></td>
                            </tr>
                            <tr class="row">
                                <td colspan="2" align="center">
                                    <asp:Button ID="BnSelect" runat="server" CssClass="button_bak" Text="查询" CausesValidation="False" OnClick="BnSelect_Click" />
                                    <input type="reset" value="重置" class="button_bak" />
                                </td>
                            </tr>
                        </table>
                    </cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
