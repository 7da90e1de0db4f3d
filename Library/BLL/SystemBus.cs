/*
 * Data access for the system tables: log, departments, roles, menu functions, dictionary values
 * and privileges. Each is a static class of short DbHelper calls. Most inserts and updates use
 * DbHelper.Insert and Update, which write every model property. Roles and privileges use explicit
 * SQL where only some columns may change or the model has no key column. Functions keep a depth
 * and a dotted lineage so that a whole subtree can be found by prefix. User privilege changes drop
 * the user's cache entry before writing.
 */
using System;
using System.Data;
using Library.Common;
using Library.Model;
using Utility;

namespace Library.BLL
{
    /// <summary>The sign-in and change log (sys_Log).</summary>
    public static class LogBus
    {
        public static int Insert(Log model)
        {
            // Returns the new LogID from DbHelper.Insert.
            return DbHelper.Insert("sys_Log", "LogID", model);
        }

        /// <summary>Newest first.</summary>
        public static DataSet GetDataList(PagerParam param, ref int count)
        {
            // LogID is the sort column only when the page sets no OrderField.
            return DbHelper.GetPage("sys_Log", "LogID", param, out count);
        }
    }

    /// <summary>Departments (sys_Department).</summary>
    public static class DepartmentBus
    {
        public static Department GetObject(int depId)
        {
            // Returns null when no department has this id.
            return DbHelper.Get<Department>("SELECT * FROM sys_Department WHERE DepID=@p0", depId);
        }

        public static DataSet GetDataList(PagerParam param, out int count)
        {
            return DbHelper.GetPage("sys_Department", "DepID", param, out count);
        }

        public static bool CheckDepartMentExist(string depName)
        {
            // Scalar returns null when no row matches, so any found row means the name is taken.
            return DbHelper.Scalar("SELECT 1 FROM sys_Department WHERE DepName=@p0", depName) != null;
        }

        public static int Insert(Department model)
        {
            return DbHelper.Insert("sys_Department", "DepID", model);
        }

        public static int Update(Department model)
        {
            return DbHelper.Update("sys_Department", "DepID", model);
        }

        public static int Delete(int depId)
        {
            // Returns the number of rows deleted, which is 0 for an unknown id.
            return DbHelper.Execute("DELETE FROM sys_Department WHERE DepID=@p0", depId);
        }
    }

    /// <summary>Roles (sys_Roles).</summary>
    public static class RoleBus
    {
        public static Roles GetObject(int roleId)
        {
            return DbHelper.Get<Roles>("SELECT * FROM sys_Roles WHERE RoleID=@p0", roleId);
        }

        public static DataSet GetDataList(PagerParam param, out int count)
        {
            return DbHelper.GetPage("sys_Roles", "RoleID", param, out count);
        }

        public static bool CheckRoleNameExist(string roleName)
        {
            return DbHelper.Scalar("SELECT 1 FROM sys_Roles WHERE RoleName=@p0", roleName) != null;
        }

        public static int Insert(Roles model)
        {
            // Both times are overwritten with now, whatever the model held.
            model.CreatedTime = model.UpdateTime = DateTime.Now;
            return DbHelper.Insert("sys_Roles", "RoleID", model);
        }

        /// <summary>Changes the name and description; the creation time stays.</summary>
        public static int Update(Roles model)
        {
            // Explicit SQL rather than DbHelper.Update, so CreatedTime is never rewritten.
            return DbHelper.Execute("UPDATE sys_Roles SET RoleName=@p0, Description=@p1, UpdateTime=@p2 WHERE RoleID=@p3",
                model.RoleName, model.Description, DateTime.Now, model.RoleID);
        }

        /// <summary>Deletes the role and its privileges.</summary>
        public static int Delete(int roleId)
        {
            // The privileges go first, then the role, as two separate statements. They share a
            // transaction only when the thread has one open.
            RolePrivilegeBus.Delete(roleId);
            return DbHelper.Execute("DELETE FROM sys_Roles WHERE RoleID=@p0", roleId);
        }
    }

    /// <summary>Menu entries and functions (sys_Functions).</summary>
    public static class FunctionsBus
    {
        public static Functions GetObject(int functionId)
        {
            return DbHelper.Get<Functions>("SELECT * FROM sys_Functions WHERE FunctionID=@p0", functionId);
        }

        /// <summary>The menu entry of a page, by its Url relative to the site ("~/" in front is dropped).</summary>
        public static Functions GetObjectByUrl(string url)
        {
            // TrimStart removes any leading run of ~ and / characters, so "~/Admin/x.aspx" is
            // looked up as "Admin/x.aspx". The Url<>'' test means entries without a Url never
            // match.
            return DbHelper.Get<Functions>("SELECT * FROM sys_Functions WHERE Url=@p0 AND Url<>''", url.TrimStart('~', '/'));
        }

        public static DataSet GetDataList(PagerParam param, out int count)
        {
            return DbHelper.GetPage("sys_Functions", "OrderID", param, out count);
        }

        public static bool CheckFunctionCodeExist(string functionCode)
        {
            return DbHelper.Scalar("SELECT 1 FROM sys_Functions WHERE FunctionCode=@p0", functionCode) != null;
        }

        /// <summary>Inserts the entry one level below its parent, with the parent's lineage before its own code.</summary>
        public static int Insert(Functions model)
        {
            // A ParentID with no row, such as 0, gives a top-level entry.
            Functions parent = GetObject(model.ParentID);
            model.depth = parent == null ? 0 : parent.depth + 1;
            // For example, a parent with lineage "sys" and depth 0 plus the code "role" gives
            // depth 1 and lineage "sys.role".
            model.lineage = parent == null ? model.FunctionCode : parent.lineage + "." + model.FunctionCode;
            return DbHelper.Insert("sys_Functions", "FunctionID", model);
        }

        public static int Update(Functions model)
        {
            // Writes every column, depth and lineage included, as the model holds them, so the
            // caller keeps them consistent with ParentID.
            return DbHelper.Update("sys_Functions", "FunctionID", model);
        }

        /// <summary>Deletes the entry and every entry below it.</summary>
        public static int Delete(int functionId)
        {
            Functions model = GetObject(functionId);
            // The ".%" pattern matches only descendants: lineage "sys" removes "sys" and
            // "sys.role" but not "system". Returns 0 when the id is unknown.
            return model == null ? 0 : DbHelper.Execute("DELETE FROM sys_Functions WHERE lineage=@p0 OR lineage LIKE @p1", model.lineage, model.lineage + ".%");
        }
    }

    /// <summary>Dictionary values by kind (sys_DropDownFiled).</summary>
    public static class DropDownFiledBus
    {
        public static DropDownFiled GetObject(int id)
        {
            return DbHelper.Get<DropDownFiled>("SELECT * FROM sys_DropDownFiled WHERE DropFiled_ID=@p0", id);
        }

        public static DataSet GetDataList(PagerParam param, ref int count)
        {
            return DbHelper.GetPage("sys_DropDownFiled", "DropFiled_ID", param, out count);
        }

        public static bool CheckDropDownFiledExist(string name, string value)
        {
            // A duplicate is the same name and value pair; the same value under another name is
            // allowed.
            return DbHelper.Scalar("SELECT 1 FROM sys_DropDownFiled WHERE DropFiled_Name=@p0 AND DropFiled_Value=@p1", name, value) != null;
        }

        public static int Insert(DropDownFiled model)
        {
            return DbHelper.Insert("sys_DropDownFiled", "DropFiled_ID", model);
        }

        public static int Update(DropDownFiled model)
        {
            return DbHelper.Update("sys_DropDownFiled", "DropFiled_ID", model);
        }
    }

    /// <summary>A role's privileges (sys_RolePrivilege).</summary>
    public static class RolePrivilegeBus
    {
        public static int Delete(int roleId)
        {
            return DbHelper.Execute("DELETE FROM sys_RolePrivilege WHERE RoleID=@p0", roleId);
        }

        public static int Insert(RolePrivilege model)
        {
            // Range is back-quoted because RANGE is a reserved word in MariaDB. Explicit SQL is
            // used because the model has no key column for DbHelper.Insert.
            return DbHelper.Execute("INSERT INTO sys_RolePrivilege (RoleID, FunctionCode, `Range`) VALUES (@p0, @p1, @p2)", model.RoleID, model.FunctionCode, model.Range);
        }
    }

    /// <summary>A user's privileges (sys_UserPrivilege); a change drops the user's cached privileges.</summary>
    public static class UserPrivilegeBus
    {
        public static int Delete(string userId)
        {
            // The cache key has the same "wt-UserPrivilege-" form CacheHelper lists, so the user's
            // cached privileges are dropped whenever the rows change.
            CacheHelper.Remove("wt-UserPrivilege-" + userId);
            return DbHelper.Execute("DELETE FROM sys_UserPrivilege WHERE UserID=@p0", userId);
        }

        public static int Insert(UserPrivilege model)
        {
            CacheHelper.Remove("wt-UserPrivilege-" + model.UserID);
            return DbHelper.Execute("INSERT INTO sys_UserPrivilege (UserID, FunctionCode, `Range`) VALUES (@p0, @p1, @p2)", model.UserID, model.FunctionCode, model.Range);
        }
    }
}
