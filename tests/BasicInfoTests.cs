/*
 * Drives the goods and supplier pages as an admin through SiteClient. Each test checks the page
 * text and also what GoodsBus and ProviderBus read back from the database. The last test posts
 * straight to the AutoComplete web services that the goods boxes call. Each test names its rows
 * through TestData.Name and searches by that name.
 */
using System.Net.Http;
using System.Text;
using Library.BLL;
using Library.Model;
using Utility;
using Xunit;

namespace Tests
{
    /// <summary>Goods and suppliers through their pages, and the goods-name suggestions.</summary>
    public class BasicInfoTests
    {

        [Fact]
        public void GoodsAddSearchPageEditAndDelete()
        {
            string prefix = TestData.Name("货品");
            SiteClient admin = SiteClient.Admin("Module/BasicInfo/GoodsManage.aspx");
            admin.Click("btnAdd", admin.Fields("txtName", prefix + "00", "txtPinYing", "HP"));
            Assert.Contains("添加成功", admin.Text);
            // Adding the same name a second time must be refused, so goods names are unique.
            admin.Click("btnAdd", admin.Fields("txtName", prefix + "00", "txtPinYing", "HP"));
            Assert.Contains("货品名称已存在", admin.Text);
            // Eleven more goods bring the count under the prefix to 12, and the search must split
            // them into two pages. Page one must hold name 11 and page two name 00, so the list
            // runs from the last-added item down.
            for (int i = 1; i <= 11; i++)
                new GoodsBus().Add(new Goods { GoodsName = prefix + i.ToString("00"), GoodsSpell = "" });

            admin.Click("Button1", admin.Fields("txtGoodsName", prefix));
            Assert.Contains("共2页，当前为第1页，总数据12条", admin.Text);
            Assert.Contains(prefix + "11", admin.Html);
            Assert.DoesNotContain(prefix + "00", admin.Html);
            admin.PostBackLink("2");
            Assert.Contains("当前为第2页", admin.Text);
            Assert.Contains(prefix + "00", admin.Html);
            Assert.DoesNotContain(prefix + "11", admin.Html);

            int id = new GoodsBus().GetGoodsID(prefix + "00");
            admin.Get("Module/BasicInfo/GoodsEdit.aspx?GoodsID=" + id);
            admin.Click("btnUpdate", admin.Fields("txtName", prefix + "改", "txtPinYing", "HPG"));
            Assert.Contains("修改成功", admin.Html);
            Assert.Equal("HPG", new GoodsBus().GetModel(id).GoodsSpell);

            // Delete is a GET with Delete=True and the GoodsID in the query string. The assertion
            // then checks only that GetModel finds nothing for that id.
            admin.Get("Module/BasicInfo/GoodsManage.aspx?Delete=True&GoodsID=" + id + "&GoodsName=x");
            Assert.Null(new GoodsBus().GetModel(id));
        }

        [Fact]
        public void SuppliersAddSearchEditAndDelete()
        {
            string unit = TestData.Name("单位");
            SiteClient admin = SiteClient.Admin("Module/BasicInfo/ProvideManage.aspx");
            admin.Click("btnAdd", admin.Fields("txtProvideUnit", unit, "txtProvideName", "张三"));
            Assert.Contains("添加成功", admin.Text);
            // A repeat of both unit and contact is refused, while the same unit with another
            // contact is added, so uniqueness covers the pair.
            admin.Click("btnAdd", admin.Fields("txtProvideUnit", unit, "txtProvideName", "张三"));
            Assert.Contains("供货商已存在", admin.Text);
            admin.Click("btnAdd", admin.Fields("txtProvideUnit", unit, "txtProvideName", "李四"));
            Assert.Contains("添加成功", admin.Text);

            admin.Click("Button1", admin.Fields("txtGongHuoName", unit));
            Assert.Contains("总数据2条", admin.Text);
            Assert.Contains("李四", admin.Html);

            // The id is looked up through ProviderBus.GetDataList with a where clause built from
            // the generated unit. The edit page then changes only the contact name.
            PagerParam param = new PagerParam { Where = "ProvideUnit='" + unit + "' AND ProvideName='李四'" };
            int count = 0;
            int id = (int)new ProviderBus().GetDataList(param, ref count).Tables[0].Rows[0]["ProvideID"];
            admin.Get("Module/BasicInfo/ProvideEdit.aspx?ProvideID=" + id);
            admin.Click("btnUpdate", admin.Fields("txtProvideName", "王五"));
            Assert.Contains("修改成功", admin.Html);
            Assert.Equal("王五", new ProviderBus().GetModel(id).ProvideName);

            admin.Get("Module/BasicInfo/ProvideManage.aspx?Delete=True&ProvideID=" + id + "&ProvideUnit=x&ProvideName=y");
            Assert.Null(new ProviderBus().GetModel(id));
        }

        [Fact]
        public void GoodsBoxesSuggestNamesByNameAndInitials()
        {
            string name = TestData.Name("西红柿");
            new GoodsBus().Add(new Goods { GoodsName = name, GoodsSpell = StrToPinyin.GetChineseSpell(name) });
            SiteClient admin = SiteClient.SignIn("admin", "admin");
            foreach (string page in new[] { "Module/BasicInfo/", "Module/Invoicing/" })
            {
                admin.Get(page + (page.Contains("Basic") ? "GoodsManage.aspx" : "GoodOut.aspx"));
                // Both pages must emit the acAttach call of the autocomplete extender.
                Assert.Contains("acAttach(", admin.Html);
                // The first text is the start of the name. The second replaces the first three
                // characters, 西红柿, with their pinyin initials XHS and keeps the next four, so it
                // can only match through the GoodsSpell stored from StrToPinyin.
                foreach (string typed in new[] { name.Substring(0, 5), "XHS" + name.Substring(3, 4) })
                {
                    // The JSON body carries the prefixText and count fields the browser script
                    // sends. Each page folder is queried through its own AutoComplete.asmx.
                    HttpResponseMessage answer = admin.Http.PostAsync(new System.Uri(SiteClient.Site, page + "AutoComplete.asmx/GetGoodsList"),
                        new StringContent("{\"prefixText\":\"" + typed + "\",\"count\":10}", Encoding.UTF8, "application/json")).Result;
                    Assert.Contains(name, answer.Content.ReadAsStringAsync().Result);
                }
            }
        }
    }
}
