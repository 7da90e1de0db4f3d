/*
 * Plain data classes, one per table, whose public property names are the column names.
 * DbHelper.Insert and Update write every public property, and ToList fills them by name. Adding a
 * property therefore adds a column to every generated insert and update. Serializable lets
 * instances be stored wherever serialisation is required.
 */
using System;

namespace Library.Model
{
    // One class a table; the property names are the column names.

    [Serializable]
    public class Users
    {
        /// <summary>
        /// ID and UserID are separate: UserID is the sign-in name that privileges and the cache
        /// keys use.
        /// </summary>
        public int ID { get; set; }
        public string UserID { get; set; }
        public string RealName { get; set; }
        public string Password { get; set; }
        public int DepID { get; set; }
        public int RoleID { get; set; }
        public bool IsLocked { get; set; }
        /// <summary>
        /// An int, unlike IsLocked, and mapped from its column the same way.
        /// </summary>
        public int IsSuper { get; set; }
        public DateTime LastLoginTime { get; set; }
        public int LoginTimes { get; set; }
    }

    [Serializable]
    public class Log
    {
        public int LogID { get; set; }
        public string UserID { get; set; }
        public string Description { get; set; }
        public string IP { get; set; }
        /// <summary>
        /// The name is spelled as it stands; it must match the sys_Log column for Insert to work.
        /// </summary>
        public DateTime LonginTime { get; set; }
        public string Page { get; set; }
    }

    [Serializable]
    public class Department
    {
        public int DepID { get; set; }
        public string DepName { get; set; }
        public int ParentID { get; set; }
    }

    [Serializable]
    public class Roles
    {
        public int RoleID { get; set; }
        public string RoleName { get; set; }
        public string Description { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    [Serializable]
    public class Functions
    {
        public int FunctionID { get; set; }
        public int ParentID { get; set; }
        public string FunctionCode { get; set; }
        public string FunctionName { get; set; }
        public string Url { get; set; }
        public string Description { get; set; }
        public bool IsShow { get; set; }
        public bool IsSystem { get; set; }
        /// <summary>
        /// OrderID is the default sort column of the function list.
        /// </summary>
        public int OrderID { get; set; }
        /// <summary>Levels above the entry (0 at the top).</summary>
        public int depth { get; set; }
        /// <summary>The FunctionCodes from the top down to the entry, joined by dots.</summary>
        public string lineage { get; set; }
    }

    [Serializable]
    public class DropDownFiled
    {
        public int DropFiled_ID { get; set; }
        public string DropFiled_Name { get; set; }
        public string DropFiled_Value { get; set; }
    }

    [Serializable]
    public class RolePrivilege
    {
        public int RoleID { get; set; }
        public string FunctionCode { get; set; }
        /// <summary>
        /// Range is stored in the back-quoted `Range` column by RolePrivilegeBus.
        /// </summary>
        public int Range { get; set; }
    }

    [Serializable]
    public class UserPrivilege
    {
        public string UserID { get; set; }
        public string FunctionCode { get; set; }
        /// <summary>
        /// The privilege key is UserID together with FunctionCode; UserPrivilegeBus deletes by
        /// UserID only.
        /// </summary>
        public int Range { get; set; }
    }

    [Serializable]
    public class Goods
    {
        public int GoodsID { get; set; }
        public string GoodsName { get; set; }
        public string GoodsSpell { get; set; }
    }

    [Serializable]
    public class Provider
    {
        public int ProvideID { get; set; }
        public string ProvideUnit { get; set; }
        public string ProvideName { get; set; }
    }

    [Serializable]
    public class GoodsIn
    {
        public int InID { get; set; }
        public int GoodsID { get; set; }
        public string GoodsUnit { get; set; }
        /// <summary>
        /// Number and InPrice are decimal; the statistics sum Number and Money from the views.
        /// </summary>
        public decimal Number { get; set; }
        public decimal InPrice { get; set; }
        public DateTime AddTime { get; set; }
        /// <summary>
        /// In the goods-in filters, CaiGouID and PersonID of 0 mean no filter, as do an empty or
        /// placeholder SupplyName and ContactMan.
        /// </summary>
        public int CaiGouID { get; set; }
        public int PersonID { get; set; }
        public string SupplyName { get; set; }
        public string ContactMan { get; set; }
        public string Remarks { get; set; }
    }

    [Serializable]
    public class GoodsOut
    {
        public int OutID { get; set; }
        public int GoodsID { get; set; }
        public string GoodsUnit { get; set; }
        public decimal Number { get; set; }
        public decimal OutPrice { get; set; }
        public DateTime AddTime { get; set; }
        /// <summary>
        /// DepartmentID, LingYongID and PersonID of 0 mean no filter in the goods-out statistics.
        /// </summary>
        public int DepartmentID { get; set; }
        public int LingYongID { get; set; }
        public int PersonID { get; set; }
        public string Remarks { get; set; }
    }
}
