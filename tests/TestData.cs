using System;
using Library.BLL;
using Library.Model;

namespace Tests
{
    /// <summary>Rows the tests start from, made through the library, each with a name of its own.</summary>
    public static class TestData
    {
        static int next;

        public static string Name(string prefix)
        {
            return prefix + DateTime.Now.ToString("HHmmssfff") + (++next);
        }

        /// <summary>A user of department 1 and role 1, password "pw", holding the given function codes with range 2.</summary>
        public static Users User(bool locked = false, params string[] codes)
        {
            Users user = new Users { UserID = Name("u"), RealName = Name("姓名"), Password = UsersBus.HashPassword("pw"), DepID = 1, RoleID = 1, IsLocked = locked, LastLoginTime = DateTime.Now };
            user.ID = UsersBus.Insert(user);
            foreach (string code in codes)
                UserPrivilegeBus.Insert(new UserPrivilege { UserID = user.UserID, FunctionCode = code, Range = 2 });
            return user;
        }

        /// <summary>Gives the user a function code with a range (0 self, 1 department, 2 all).</summary>
        public static void Grant(string userId, string code, int range)
        {
            UserPrivilegeBus.Insert(new UserPrivilege { UserID = userId, FunctionCode = code, Range = range });
        }

        /// <summary>A role holding the given codes with range 1.</summary>
        public static Roles Role(params string[] codes)
        {
            Roles role = new Roles { RoleName = Name("职位"), Description = "" };
            role.RoleID = RoleBus.Insert(role);
            foreach (string code in codes)
                RolePrivilegeBus.Insert(new RolePrivilege { RoleID = role.RoleID, FunctionCode = code, Range = 1 });
            return role;
        }
    }
}
