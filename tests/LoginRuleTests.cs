/*
 * Drives UsersBus.UserLogin directly against the database and checks which TipInformation code
 * each case returns, and what a call leaves in LoginTimes and LastLoginTime. Each case builds its
 * own user under a fresh name, so no case depends on another's rows.
 */
using System;
using Library.BLL;
using Library.Model;
using Library.Util;
using Xunit;

namespace Tests
{
    /// <summary>UsersBus.UserLogin: its answers, the lock, and the count and time of logins.</summary>
    public class LoginRuleTests
    {
        [Fact]
        public void EachAnswerHasItsCase()
        {
            Users user = TestData.User();
            Assert.Equal((int)TipInformation.UserNameNotExist, UsersBus.UserLogin(TestData.Name("nobody"), "pw"));
            // The password match is case sensitive: "PW" fails where "pw" succeeds.
            Assert.Equal((int)TipInformation.PasswordError, UsersBus.UserLogin(user.UserID, "PW"));
            Assert.Equal((int)TipInformation.LoginSuccess, UsersBus.UserLogin(user.UserID, "pw"));
            // The stored Password differs from the typed one, and passing it back fails, so the
            // stored form is never accepted as a password.
            Assert.Equal((int)TipInformation.PasswordError, UsersBus.UserLogin(user.UserID, user.Password));
        }

        [Fact]
        public void ARowKeptBeforeHashingStillSignsIn()
        {
            // Password goes in as plain "pw", unlike the rows TestData writes. UserLogin must
            // still accept it, and still case sensitively.
            Users old = new Users { UserID = TestData.Name("u"), RealName = "", Password = "pw", LastLoginTime = DateTime.Now };
            UsersBus.Insert(old);
            Assert.Equal((int)TipInformation.PasswordError, UsersBus.UserLogin(old.UserID, "PW"));
            Assert.Equal((int)TipInformation.LoginSuccess, UsersBus.UserLogin(old.UserID, "pw"));
        }

        [Fact]
        public void LockedUserIsRefusedAndNotCounted()
        {
            Users user = TestData.User(true);
            Assert.Equal((int)TipInformation.UserNameClose, UsersBus.UserLogin(user.UserID, "pw"));
            // A correct password on a locked user leaves LoginTimes at 0.
            Assert.Equal(0, UsersBus.GetObject(user.UserID).LoginTimes);
        }

        [Fact]
        public void SuccessCountsTheLoginAndStampsItsTime()
        {
            Users user = TestData.User();
            // An old stamp makes the later time check meaningful, because the success must
            // overwrite it.
            user.LastLoginTime = new DateTime(2000, 1, 1);
            UsersBus.Update(user);
            UsersBus.UserLogin(user.UserID, "pw");
            UsersBus.UserLogin(user.UserID, "wrong");
            UsersBus.UserLogin(user.UserID, "pw");
            Users after = UsersBus.GetObject(user.UserID);
            // Two successes and one failure give 2, so a wrong password is not counted.
            Assert.Equal(2, after.LoginTimes);
            Assert.True(DateTime.Now - after.LastLoginTime < TimeSpan.FromMinutes(1));
        }
    }
}
