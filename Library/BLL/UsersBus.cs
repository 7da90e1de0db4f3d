using System;
using System.Collections;
using System.Data;
using System.Security.Cryptography;
using Library.Common;
using Library.Model;
using Library.Util;
using Utility;

namespace Library.BLL
{
    /// <summary>Users, their sign-in and their privileges (sys_Users, sys_UserPrivilege).</summary>
    public static class UsersBus
    {
        /// <summary>Checks the name, the password and the lock, then counts the login; returns a TipInformation code, -1 when the update fails.</summary>
        public static int UserLogin(string userId, string password)
        {
            Users user = GetObject(userId);
            if (user == null)
                return (int)TipInformation.UserNameNotExist;
            if (!CheckPassword(user.Password, password))
                return (int)TipInformation.PasswordError;
            if (user.IsLocked)
                return (int)TipInformation.UserNameClose;
            int count = DbHelper.Execute("UPDATE sys_Users SET LastLoginTime=@p0, LoginTimes=LoginTimes+1 WHERE UserID=@p1", DateTime.Now, userId);
            CacheHelper.Remove("wt-UserInfo-" + userId);
            CacheHelper.Remove("wt-UserPrivilege-" + userId);
            return count > 0 ? (int)TipInformation.LoginSuccess : -1;
        }

        /// <summary>Writes the sign-out to the log.</summary>
        public static void UserOut(string userId)
        {
            Log log = new Log();
            log.Description = "帐号： " + userId + ",退出系统";
            log.IP = WebHelper.GetIPAddress();
            log.LonginTime = DateTime.Now;
            log.Page = WebHelper.GetRawUrl();
            log.UserID = userId;
            LogBus.Insert(log);
        }

        /// <summary>The signed-in user, cached under "wt-UserInfo-{name}".</summary>
        public static Users GetUserData
        {
            get
            {
                string key = "wt-UserInfo-" + WebHelper.Get_UserID;
                Users user = CacheHelper.Get(key) as Users;
                if (user == null)
                {
                    user = GetObject(WebHelper.Get_UserID);
                    if (user != null)
                        CacheHelper.Insert(key, user);
                }
                return user;
            }
        }

        /// <summary>The signed-in user's privileges by FunctionCode, cached under "wt-UserPrivilege-{name}".</summary>
        static Hashtable GetUserPrivilege()
        {
            string key = "wt-UserPrivilege-" + WebHelper.Get_UserID;
            Hashtable hash = CacheHelper.Get(key) as Hashtable;
            if (hash == null)
            {
                hash = new Hashtable();
                foreach (UserPrivilege up in DbHelper.ToList<UserPrivilege>(DbHelper.Query("SELECT * FROM sys_UserPrivilege WHERE UserID=@p0", WebHelper.Get_UserID).Tables[0]))
                    hash[up.FunctionCode] = up;
                CacheHelper.Insert(key, hash);
            }
            return hash;
        }

        /// <summary>Whether the signed-in user holds the function code; the super user holds every code.</summary>
        public static bool CheckPagePermission(string functionCode)
        {
            Users user = GetUserData;
            return user != null && (user.IsSuper == 1 || GetUserPrivilege().ContainsKey(functionCode));
        }

        /// <summary>The range (0 self, 1 department, 2 all) the signed-in user holds on the current page's menu entry.</summary>
        public static int GetPermissionRange()
        {
            if (GetUserData.IsSuper == 1)
                return 2;
            Functions page = FunctionsBus.GetObjectByUrl(System.Web.HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath);
            UserPrivilege up = page == null ? null : GetUserPrivilege()[page.FunctionCode] as UserPrivilege;
            return up == null ? 0 : up.Range;
        }

        public static Users GetObject(string userId)
        {
            return DbHelper.Get<Users>("SELECT * FROM sys_Users WHERE UserID=@p0", userId);
        }

        public static DataSet GetDataList(PagerParam param, out int count)
        {
            return DbHelper.GetPage("sys_Users", "ID", param, out count);
        }

        /// <summary>Every user as UID (sys_Users.ID) and UR (the real name), for the person lists.</summary>
        public static DataSet GetDataList()
        {
            return DbHelper.Query("SELECT ID AS UID, RealName AS UR FROM sys_Users ORDER BY ID");
        }

        public static bool CheckUserNameExist(string userId)
        {
            return GetObject(userId) != null;
        }

        public static int Insert(Users model)
        {
            return DbHelper.Insert("sys_Users", "ID", model);
        }

        public static int Update(Users model)
        {
            CacheHelper.Remove("wt-UserInfo-" + model.UserID);
            return DbHelper.Update("sys_Users", "UserID", model);
        }

        /// <summary>The form sys_Users.Password keeps a password in: a random salt and its PBKDF2 hash, both in base64, as salt:hash.</summary>
        public static string HashPassword(string password)
        {
            byte[] salt = new byte[8];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            return Convert.ToBase64String(salt) + ":" + Hash(password, salt);
        }

        /// <summary>Whether the password is the kept one; a row kept before passwords were hashed holds it as it was typed.</summary>
        public static bool CheckPassword(string stored, string password)
        {
            string[] parts = stored.Split(':');
            if (parts.Length != 2 || parts[0].Length != 12 || parts[1].Length != 28)
                return stored == password;
            return parts[1] == Hash(password, Convert.FromBase64String(parts[0]));
        }

        static string Hash(string password, byte[] salt)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000))
                return Convert.ToBase64String(pbkdf2.GetBytes(20));
        }

        /// <summary>Stores a password already in its kept form (HashPassword's answer).</summary>
        public static int UpdatePwd(string userId, string password)
        {
            return DbHelper.Execute("UPDATE sys_Users SET Password=@p0 WHERE UserID=@p1", password, userId);
        }

        public static int Delete(string userId)
        {
            UserPrivilegeBus.Delete(userId);
            return DbHelper.Execute("DELETE FROM sys_Users WHERE UserID=@p0", userId);
        }

        /// <summary>Gives every user of the role the role's privileges, in place of their own.</summary>
        public static void SyncUserPrivilege(int roleId)
        {
            Hashtable hash = BusinessFacade.GetGroupPrivilege(roleId);
            foreach (DataRow row in DbHelper.Query("SELECT UserID FROM sys_Users WHERE RoleID=@p0", roleId).Tables[0].Rows)
            {
                string userId = row["UserID"].ToString();
                UserPrivilegeBus.Delete(userId);
                foreach (RolePrivilege rp in hash.Values)
                {
                    UserPrivilege up = new UserPrivilege();
                    up.UserID = userId;
                    up.FunctionCode = rp.FunctionCode;
                    up.Range = rp.Range;
                    UserPrivilegeBus.Insert(up);
                }
            }
        }
    }
}
