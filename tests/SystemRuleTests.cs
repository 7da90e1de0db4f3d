/*
 * Exercises the business layer straight against the database. It inserts Functions entries and
 * reads them back to check the computed depth and lineage, and it deletes a mid-level entry to
 * check the cascade. It also runs RolePrivilegeBus calls inside a Transaction to check rollback,
 * failure without Commit, and commit. Each test works on freshly named rows from TestData, so runs
 * don't collide.
 */
using System;
using Library.BLL;
using Library.Common;
using Library.Model;
using Utility;
using Xunit;

namespace Tests
{
    /// <summary>The rules under the system pages: depth and lineage, cascade delete, the transaction.</summary>
    public class SystemRuleTests
    {
        static Functions Add(int parentId, string code)
        {
            Functions f = new Functions { ParentID = parentId, FunctionCode = code, FunctionName = code, Url = "", Description = "", IsShow = true, OrderID = 1 };
            // Add reads the row back after Insert because depth and lineage are filled in by the
            // insert, not by the object passed in. The returned ID is stored first so GetObject
            // can find the row.
            f.FunctionID = FunctionsBus.Insert(f);
            return FunctionsBus.GetObject(f.FunctionID);
        }

        [Fact]
        public void InsertFillsDepthAndLineageFromTheParent()
        {
            string code = TestData.Name("L");
            Functions top = Add(0, code);
            Assert.Equal(0, top.depth);
            Assert.Equal(code, top.lineage);
            Functions child = Add(top.FunctionID, code + "M1");
            Functions grandchild = Add(child.FunctionID, code + "M1F1");
            // Worked case: the top entry sits at depth 0, its child at depth 1 and the grandchild
            // at depth 2. The lineage joins each ancestor's code with dots, top first, ending with
            // the entry's own code.
            Assert.Equal(2, grandchild.depth);
            Assert.Equal(code + "." + code + "M1." + code + "M1F1", grandchild.lineage);
        }

        [Fact]
        public void DeleteRemovesEveryEntryBelowButNoSiblingOfALikeCode()
        {
            string code = TestData.Name("D");
            Functions top = Add(0, code);
            Functions child = Add(top.FunctionID, code + "M1");
            Add(child.FunctionID, code + "M1F1");
            // This sibling's code begins with the deleted child's code ("…M1" inside "…M10"). A
            // delete that matched by code prefix rather than by lineage would wrongly remove it
            // too.
            Add(top.FunctionID, code + "M10");
            FunctionsBus.Delete(child.FunctionID);
            Assert.False(FunctionsBus.CheckFunctionCodeExist(code + "M1"));
            Assert.False(FunctionsBus.CheckFunctionCodeExist(code + "M1F1"));
            Assert.True(FunctionsBus.CheckFunctionCodeExist(code + "M10"));
            Assert.True(FunctionsBus.CheckFunctionCodeExist(code));
        }

        static int Count(int roleId)
        {
            // Counts through DbHelper outside any Transaction, so the number reflects only what
            // was kept.
            return Convert.ToInt32(DbHelper.Scalar("SELECT COUNT(*) FROM sys_RolePrivilege WHERE RoleID=@p0", roleId));
        }

        [Fact]
        public void TransactionRollsBackOrCommitsTheCallsBetween()
        {
            Roles role = TestData.Role("S002M001");
            using (Transaction tran = new Transaction())
            {
                tran.Begin();
                RolePrivilegeBus.Delete(role.RoleID);
                RolePrivilegeBus.Insert(new RolePrivilege { RoleID = role.RoleID, FunctionCode = "S003M001", Range = 0 });
                RolePrivilegeBus.Insert(new RolePrivilege { RoleID = role.RoleID, FunctionCode = "S003M002", Range = 0 });
                tran.RollBack();
            }
            // After RollBack the delete and both inserts are undone, so the role's single original
            // code is still there.
            Assert.Equal("S002M001", DbHelper.Scalar("SELECT FunctionCode FROM sys_RolePrivilege WHERE RoleID=@p0", role.RoleID));

            using (Transaction tran = new Transaction())
            {
                tran.Begin();
                RolePrivilegeBus.Delete(role.RoleID);
                RolePrivilege repeated = new RolePrivilege { RoleID = role.RoleID, FunctionCode = "S003M003" };
                RolePrivilegeBus.Insert(repeated);
                // A repeated key fails inside the transaction; leaving without Commit undoes the rest.
                Assert.ThrowsAny<Exception>(() => RolePrivilegeBus.Insert(repeated));
            }
            // Only the original row remains: the delete and the first insert are undone as well,
            // because the block was left without Commit.
            Assert.Equal(1, Count(role.RoleID));

            using (Transaction tran = new Transaction())
            {
                tran.Begin();
                RolePrivilegeBus.Delete(role.RoleID);
                tran.Commit();
            }
            // Commit keeps the delete, so no rows remain for the role.
            Assert.Equal(0, Count(role.RoleID));
        }
    }
}
