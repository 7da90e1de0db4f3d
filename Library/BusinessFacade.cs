using System.Collections;
using Library.BLL;
using Library.Common;
using Library.Model;
using Utility;

namespace Library
{
    /// <summary>Calls that join several tables: menus, role privileges, field updates.</summary>
    public static class BusinessFacade
    {
        /// <summary>The menu entries of a query, as Functions.</summary>
        public static ArrayList GetPermissionMenu(PagerParam param, out int count)
        {
            return new ArrayList(DbHelper.ToList<Functions>(FunctionsBus.GetDataList(param, out count).Tables[0]));
        }

        /// <summary>Drops the entries whose code the signed-in user does not hold.</summary>
        public static void Remove_MenuNoPermission(ArrayList list)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (!UsersBus.CheckPagePermission(((Functions)list[i]).FunctionCode))
                    list.RemoveAt(i);
            }
        }

        /// <summary>The role's privileges by FunctionCode.</summary>
        public static Hashtable GetGroupPrivilege(int roleId)
        {
            Hashtable hash = new Hashtable();
            foreach (RolePrivilege rp in DbHelper.ToList<RolePrivilege>(DbHelper.Query("SELECT * FROM sys_RolePrivilege WHERE RoleID=@p0", roleId).Tables[0]))
                hash[rp.FunctionCode] = rp;
            return hash;
        }

        /// <summary>UPDATE table SET fields WHERE where, with the page's clauses as they are given and their @p0, @p1, ... from args.</summary>
        public static int UpdateTableFields(string table, string fields, string where, params object[] args)
        {
            return DbHelper.Execute("UPDATE " + table + " SET " + fields + " WHERE " + where, args);
        }
    }

    /// <summary>Permission lists of the permission pages.</summary>
    public static class DataProvider
    {
        public static ArrayList GetUserPermissionList(PagerParam param, out int count)
        {
            return new ArrayList(DbHelper.ToList<UserPrivilege>(DbHelper.GetPage("sys_UserPrivilege", "FunctionCode", param, out count).Tables[0]));
        }

        public static ArrayList GetRolePermissionList(PagerParam param, out int count)
        {
            return new ArrayList(DbHelper.ToList<RolePrivilege>(DbHelper.GetPage("sys_RolePrivilege", "FunctionCode", param, out count).Tables[0]));
        }
    }
}
