/*
 * Drives the system management pages as admin, each case under a fresh name. It covers roles with
 * their permission set and the sync that copies it onto members, departments, the menu tree of
 * function codes, and the dictionary of drop-down values. Every case goes through add, duplicate
 * refused, search, edit and, where offered, delete, then reads the database to confirm the change.
 * Grid actions go through RowPostBack on the row holding the name.
 */
using System.Data;
using System.Text.RegularExpressions;
using Library.BLL;
using Library.Common;
using Library.Model;
using Xunit;

namespace Tests
{
    /// <summary>Roles, departments, menu modules and the dictionary, through their pages.</summary>
    public class SystemAppTests
    {

        [Fact]
        public void Roles()
        {
            string name = TestData.Name("职位");
            SiteClient admin = SiteClient.Admin("Module/SystemApp/RoleManage/Default.aspx");
            admin.Click("btnInsert", admin.Fields("txtRoleName", name));
            Assert.Contains("添加职位成功", admin.Html);
            admin.Get("Module/SystemApp/RoleManage/Default.aspx");
            admin.Click("btnInsert", admin.Fields("txtRoleName", name));
            Assert.Contains("您输入的职位名称已存在", admin.Html);

            // The role is read back by name to get the id that the member and the permission pages
            // need.
            Roles role = DbHelper.Get<Roles>("SELECT * FROM sys_Roles WHERE RoleName=@p0", name);
            Users member = TestData.User();
            member.RoleID = role.RoleID;
            UsersBus.Update(member);
            admin.Get("Module/SystemApp/RoleManage/Default.aspx");
            // In a browser, a search that validates is stopped by the empty add form.
            Assert.DoesNotContain("WebForm_DoPostback", Regex.Match(admin.Html, "<input[^>]*btnSelect[^>]*>").Value);
            admin.Click("btnSelect", admin.Fields("txtRoleNameQuery", name));
            // The fourth cell counts members, and the one user moved in above gives 1.
            Assert.Matches(name + "\\s*</td><td>[^<]*</td><td>[^<]*</td><td>\\s*1\\s*</td>", admin.Html);
            // The search narrows to the new role, so the admin role is not listed.
            Assert.DoesNotContain("管理员", admin.Html);

            admin.RowPostBack(name, "Edit");
            admin.RowPostBack(name, "Update", admin.Fields("txtRoleName", name + "改"));
            Assert.Equal(name + "改", RoleBus.GetObject(role.RoleID).RoleName);

            admin.Get("Module/SystemApp/RoleManage/SetRolePermission.aspx?RoleID=" + role.RoleID);
            // The hidden field lists the chosen codes as code,0 entries, each closed by |; two
            // codes are given here.
            admin.Click("btnSave", admin.Fields("hdSelectValues", "S002,0|S002M002,0|"));
            Assert.Contains("职位权限设置成功", admin.Html);
            admin.Get("Module/SystemApp/RoleManage/In-ParseGroup.aspx?RoleID=" + role.RoleID);
            Assert.Contains("职位权限同步成功", admin.Html);
            Assert.True(UsersBus.GetObject(member.UserID) != null);
            // Syncing copies the role's two codes onto its member as privilege rows.
            Assert.Equal(2, DbHelper.Query("SELECT * FROM sys_UserPrivilege WHERE UserID=@p0", member.UserID).Tables[0].Rows.Count);

            admin.Get("Module/SystemApp/RoleManage/Default.aspx");
            admin.RowPostBack(name + "改", "Delete");
            Assert.Contains("删除职位成功", admin.Html);
            // Deleting the role removes its row.
            Assert.Null(RoleBus.GetObject(role.RoleID));
        }

        [Fact]
        public void Departments()
        {
            string name = TestData.Name("部门");
            SiteClient admin = SiteClient.Admin("Module/SystemApp/DepartmentManage/Default.aspx");
            admin.Click("btnInsert", admin.Fields("txtDepartMentName", name));
            Assert.Contains("添加部门成功", admin.Html);
            admin.Get("Module/SystemApp/DepartmentManage/Default.aspx");
            Assert.Contains(name, admin.Html);
            admin.Click("btnInsert", admin.Fields("txtDepartMentName", name));
            Assert.Contains("您输入的部门名称已存在", admin.Html);

            admin.Get("Module/SystemApp/DepartmentManage/Default.aspx");
            admin.Click("btnSelect", admin.Fields("txtDepNameQuery", name));
            Assert.Contains(name, admin.Html);
            // The search leaves out departments whose names don't match.
            Assert.DoesNotContain("食堂", admin.Html);
            admin.RowPostBack(name, "修改");
            admin.RowPostBack(name, "保存", admin.Fields("DepName", name + "改"));
            Assert.Contains("成功", admin.Html);
            admin.Get("Module/SystemApp/DepartmentManage/Default.aspx");
            admin.RowPostBack(name + "改", "删除");
            Assert.Contains("删除部门成功", admin.Html);
            // After the rename and delete, no department keeps the changed name.
            Assert.False(DepartmentBus.CheckDepartMentExist(name + "改"));
        }

        [Fact]
        public void ModulesAddEditAndDeleteWithChildren()
        {
            string code = TestData.Name("T");
            // ParentID=2 lists the children of S002 and none of S001.
            SiteClient admin = SiteClient.Admin("Module/SystemApp/ModuleManage/Default.aspx?ParentID=2");
            Assert.Contains("S002M001", admin.Html);
            Assert.DoesNotContain("S001M001", admin.Html);
            admin.Click("btnAdd", admin.Fields("txtFunName", "测试页", "txtFunCode", code, "txtUrl", "Module/PersonPanel/Test.aspx"));
            Assert.Contains("添加菜单成功", admin.Html);
            Functions page = DbHelper.Get<Functions>("SELECT * FROM sys_Functions WHERE FunctionCode=@p0", code);
            // lineage is the parent code and the new code joined by a dot.
            Assert.Equal("S002." + code, page.lineage);
            admin.Get("Module/SystemApp/ModuleManage/Default.aspx?ParentID=2");
            admin.Click("btnAdd", admin.Fields("txtFunName", "重复", "txtFunCode", code));
            Assert.Contains("您输入的功能代码已存在", admin.Html);

            Users user = TestData.User(false, code);
            // A user granted only the new code sees its URL in the menu.
            Assert.Contains("Module/PersonPanel/Test.aspx", SiteClient.SignIn(user.UserID, "pw").Get("left.aspx"));

            admin.Get("Module/SystemApp/ModuleManage/Default.aspx?ParentID=" + page.FunctionID);
            // A child is added under the new page, with type 1, so the delete below can show that
            // children go with it.
            admin.Click("btnAdd", admin.Fields("txtFunName", "子功能", "txtFunCode", code + "F1", "ddlType", "1"));
            admin.Get("Module/SystemApp/ModuleManage/Default.aspx?ParentID=2");
            admin.RowPostBack(code, "修改");
            // Saving from the grid changes both the name and the order.
            admin.RowPostBack(code, "保存", admin.Fields("txtModelName", "改名页", "txtOrderID", "7"));
            Assert.Equal("改名页", FunctionsBus.GetObject(page.FunctionID).FunctionName);
            Assert.Equal(7, FunctionsBus.GetObject(page.FunctionID).OrderID);

            admin.Get("Module/SystemApp/ModuleManage/Default.aspx?ParentID=2");
            admin.RowPostBack(code, "删除");
            Assert.Contains("删除菜单成功", admin.Html);
            Assert.False(FunctionsBus.CheckFunctionCodeExist(code));
            // Deleting the parent also removes the child's code.
            Assert.False(FunctionsBus.CheckFunctionCodeExist(code + "F1"));
            admin.Get("Module/SystemApp/ModuleManage/Default.aspx?ParentID=" + page.FunctionID);
            // The page for the deleted parent still opens with its add button.
            Assert.Contains("btnAdd", admin.Html);
        }

        [Fact]
        public void Dictionary()
        {
            string kind = TestData.Name("类别");
            SiteClient admin = SiteClient.Admin("Module/SystemApp/Dictionary/Default.aspx");
            admin.Click("btnInsert", admin.Fields("txtTypeName", kind, "txtValueName", "值一"));
            Assert.Contains("添加成功", admin.Html);
            admin.Get("Module/SystemApp/Dictionary/Default.aspx");
            admin.Click("btnInsert", admin.Fields("txtTypeName", kind, "txtValueName", "值一"));
            // A duplicate means the same type and value together.
            Assert.Contains("您输入的数据已存在", admin.Html);

            admin.Get("Module/SystemApp/Dictionary/Default.aspx");
            admin.Click("btnSelect", admin.Fields("txtDepNameQuery", kind));
            Assert.Contains("值一", admin.Html);
            Assert.DoesNotContain("货物单位", admin.Html);
            admin.RowPostBack("值一", "修改");
            // The value row is found by its text and renamed in the grid.
            admin.RowPostBack("值一", "Update", admin.Fields("DepName", "值二"));
            Assert.Contains("修改成功", admin.Html);
            DataTable rows = DbHelper.Query("SELECT DropFiled_Value FROM sys_DropDownFiled WHERE DropFiled_Name=@p0", kind).Tables[0];
            // The stored value under the type is the new one.
            Assert.Equal("值二", rows.Rows[0][0]);
        }
    }
}
