/*
 * Signs in users who are each granted one personal-panel page and drives those pages: changing the
 * password, which must check the old one first, and editing the real name shown in the profile.
 */
using Library.BLL;
using Library.Model;
using Xunit;

namespace Tests
{
    /// <summary>The personal panel: own password and own real name.</summary>
    public class PersonPanelTests
    {
        [Fact]
        public void ChangeOwnPasswordChecksTheOldOne()
        {
            // The user holds S002M001 only, which is enough for UpdatePwd.aspx.
            Users user = TestData.User(false, "S002M001");
            SiteClient client = SiteClient.SignIn(user.UserID, "pw");
            client.Get("Module/PersonPanel/UpdatePwd.aspx");
            // The repeat field's compare validator points at the new-password box.
            Assert.Contains("CompareValidator2.controltocompare = \"ctl00_ContentPlaceHolder1_txtNewPwd\"", client.Html);
            client.Click("btnUpdate", client.Fields("txtOldPwd", "bad", "txtNewPwd", "new1", "txtAgainPwd", "new1"));
            Assert.Contains("原始密码有误", client.Html);
            // A wrong old password leaves the stored value untouched.
            Assert.Equal(user.Password, UsersBus.GetObject(user.UserID).Password);

            client.Get("Module/PersonPanel/UpdatePwd.aspx");
            client.Click("btnUpdate", client.Fields("txtOldPwd", "pw", "txtNewPwd", "new1", "txtAgainPwd", "new1"));
            Assert.Contains("密码修改成功", client.Html);
            // The new password is not stored as typed, yet signing in with it reaches the
            // frameset.
            Assert.NotEqual("new1", UsersBus.GetObject(user.UserID).Password);
            Assert.Contains("right.aspx", SiteClient.SignIn(user.UserID, "new1").Html);
        }

        [Fact]
        public void EditOwnRealName()
        {
            // S002M002 is the grant for UserInfo.aspx.
            Users user = TestData.User(false, "S002M002");
            SiteClient client = SiteClient.SignIn(user.UserID, "pw");
            client.Get("Module/PersonPanel/UserInfo.aspx");
            Assert.Contains(user.RealName, client.Html);
            // The profile shows the account as active.
            Assert.Contains("已激活", client.Html);
            client.Click("btnAdd", client.Fields("txtRealName", "新名字"));
            Assert.Contains("修改资料成功", client.Html);
            Assert.Equal("新名字", UsersBus.GetObject(user.UserID).RealName);
        }
    }
}
