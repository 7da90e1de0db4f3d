/*
 * Checks the goods-in and goods-out pages against stock counted per in-price. Stocked builds a
 * fresh goods item with dated goods-in rows through the business classes. The tests then drive the
 * pages as admin, and Outs reads the goods-out rows back as number@price strings in OutID order.
 * Together the tests require that a goods-out is split over the prices oldest first. An edit or
 * delete of either kind of row must be refused when it would leave less stock at a price than has
 * already gone out at that price.
 */
using System;
using System.Data;
using System.Linq;
using Library.BLL;
using Library.Common;
using Library.Model;
using Utility;
using Xunit;

namespace Tests
{
    /// <summary>Goods in and goods out through their pages.</summary>
    public class InvoicingTests
    {
        const string Page = "Module/Invoicing/";

        /// <summary>A goods item with one goods-in row per (number, price), oldest first.</summary>
        public static int Stocked(params decimal[] numbersAndPrices)
        {
            Goods goods = new Goods { GoodsName = TestData.Name("货"), GoodsSpell = "" };
            goods.GoodsID = new GoodsBus().Add(goods);
            new ProviderBus().Add(new Provider { ProvideUnit = "单位", ProvideName = "人" });
            // Arguments come in pairs; with an odd count the last pair reads past the end and
            // throws. Since i rises by 2, rows are dated 10, 8, 6 and so on days ago, and earlier
            // pairs are older. For example, Stocked(5, 1, 5, 2) gives 5 at price 1 ten days ago
            // and 5 at price 2 eight days ago.
            for (int i = 0; i < numbersAndPrices.Length; i += 2)
            {
                new GoodsInBus().Add(new GoodsIn { GoodsID = goods.GoodsID, GoodsUnit = "斤", Number = numbersAndPrices[i], InPrice = numbersAndPrices[i + 1],
                    AddTime = DateTime.Today.AddDays(i - 10), CaiGouID = 1, PersonID = 1, SupplyName = "单位", ContactMan = "人", Remarks = "" });
            }
            return goods.GoodsID;
        }

        static string[] Outs(int goodsId)
        {
            return DbHelper.ToList<GoodsOut>(DbHelper.Query("SELECT * FROM GoodsOut WHERE GoodsID=@p0 ORDER BY OutID", goodsId).Tables[0])
                .Select(o => o.Number.ToString("0.##") + "@" + o.OutPrice.ToString("0.##")).ToArray();
        }

        [Fact]
        public void GoodsInAddCreatesTheGoodsAndNeedsASupplier()
        {
            string unit = TestData.Name("单位"), name = TestData.Name("青椒");
            new ProviderBus().Add(new Provider { ProvideUnit = unit, ProvideName = "张三" });
            SiteClient admin = SiteClient.Admin(Page + "GoodsIn.aspx");
            // With no supplier picked, the add is refused and v_GoodsIn has no row for the name.
            admin.Click("btnAdd", admin.Fields("txtGoodsName", name, "txtNumber", "10", "txtPrice", "2"));
            Assert.Contains("请选择供货单位", admin.Html);
            Assert.Null(DbHelper.Scalar("SELECT 1 FROM v_GoodsIn WHERE GoodsName=@p0", name));

            // Picking the unit posts the drop-down back, and the reply must list that supplier's
            // contact 张三 as an option.
            admin.PostBack(admin.Name("ddlsupply"), "", admin.Fields("ddlsupply", unit));
            Assert.Contains(">张三<", admin.Html);
            admin.Click("btnAdd", admin.Fields("txtGoodsName", name, "txtNumber", "10", "txtPrice", "2", "ddlMan", "张三", "ddldanwei", "公斤"));
            Assert.Contains("添加成功", admin.Text);
            Goods goods = new GoodsBus().GetModel(new GoodsBus().GetGoodsID(name));
            // The goods item is created on the fly, with its spelling taken from the name: 青椒
            // becomes QJ followed by the rest of the name.
            Assert.Equal("QJ" + name.Substring(2), goods.GoodsSpell);
            GoodsIn row = DbHelper.Get<GoodsIn>("SELECT * FROM GoodsIn WHERE GoodsID=@p0", goods.GoodsID);
            Assert.Equal(new object[] { 10m, 2m, "公斤", unit, "张三" }, new object[] { row.Number, row.InPrice, row.GoodsUnit, row.SupplyName, row.ContactMan });
            Assert.Contains(name, admin.Get(Page + "GoodsIn.aspx"));
        }

        [Fact]
        public void GoodsInEditAndDeleteKeepTheStockAtThatPrice()
        {
            // 12 in at price 2 and 10 out at price 2 leave 2 in stock at that price.
            int goodsId = Stocked(12, 2);
            int inId = Convert.ToInt32(DbHelper.Scalar("SELECT InID FROM GoodsIn WHERE GoodsID=@p0", goodsId));
            new GoodsOutBus().Add(new GoodsOut { GoodsID = goodsId, Number = 10, OutPrice = 2, AddTime = DateTime.Today, GoodsUnit = "斤", Remarks = "" });
            SiteClient admin = SiteClient.Admin(Page + "GoodsInEdit.aspx?InID=" + inId);
            // Cutting the in row to 5 would leave 5 - 10 = -5 at price 2, so it is refused and the
            // row keeps 12. Setting it to 10 leaves exactly 0 and is accepted.
            admin.Click("btnUpdate", admin.Fields("txtNumber", "5"));
            Assert.Contains("对应价格的库存不足", admin.Html);
            Assert.Equal(12m, new GoodsInBus().GetModel(inId).Number);
            admin.Get(Page + "GoodsInEdit.aspx?InID=" + inId);
            admin.Click("btnUpdate", admin.Fields("txtNumber", "10"));
            Assert.Contains("修改成功", admin.Html);
            Assert.Equal(10m, new GoodsInBus().GetModel(inId).Number);
            new GoodsInBus().Add(new GoodsIn { GoodsID = goodsId, GoodsUnit = "斤", Number = 20, InPrice = 3, AddTime = DateTime.Today, CaiGouID = 1, PersonID = 1, SupplyName = "单位", ContactMan = "人", Remarks = "" });
            admin.Get(Page + "GoodsInEdit.aspx?InID=" + inId);
            // Moving the row to price 3 would leave no stock at price 2 against the 10 already out
            // there. So the change is refused, even though price 3 now has 20 in stock.
            admin.Click("btnUpdate", admin.Fields("txtNumber", "9", "txtPrice", "3"));
            Assert.Contains("对应价格的库存不足", admin.Html);
            Assert.Equal(2m, new GoodsInBus().GetModel(inId).InPrice);
            admin.Get(Page + "GoodsInEdit.aspx?InID=" + inId);
            admin.Click("btnUpdate", admin.Fields("txtNumber", "20", "txtRemarks", "改"));
            Assert.Contains("修改成功", admin.Html);
            Assert.Equal(20m, new GoodsInBus().GetModel(inId).Number);

            // A further 5 out at price 2 brings the outs to 15, so deleting the 20 in row would
            // leave -15 and is refused. The other item's row of 1 at price 1 has nothing out
            // against it, so it is deleted.
            new GoodsOutBus().Add(new GoodsOut { GoodsID = goodsId, Number = 5, OutPrice = 2, AddTime = DateTime.Today, GoodsUnit = "斤", Remarks = "" });
            admin.Get(Page + "GoodsIn.aspx?Delete=True&InID=" + inId);
            Assert.Contains("对应价格的库存不足,不可以删除", admin.Html);
            Assert.NotNull(new GoodsInBus().GetModel(inId));
            int other = Stocked(1, 1);
            int otherIn = Convert.ToInt32(DbHelper.Scalar("SELECT InID FROM GoodsIn WHERE GoodsID=@p0", other));
            admin.Get(Page + "GoodsIn.aspx?Delete=True&InID=" + otherIn);
            Assert.Null(new GoodsInBus().GetModel(otherIn));
        }

        [Fact]
        public void GoodsOutSplitsOverThePricesAndRefusesTooMuchOrUnknownGoods()
        {
            int goodsId = Stocked(5, 1, 5, 2);
            string name = new GoodsBus().GetModel(goodsId).GoodsName;
            SiteClient admin = SiteClient.Admin(Page + "GoodOut.aspx");
            // Taking 7 from 5 at price 1 and 5 at price 2 uses all of the older price 1 first,
            // then 2 at price 2, giving two rows.
            admin.Click("btnAdd", admin.Fields("txtGoodsName", name, "txtNumber", "7", "txtRemarks", "早餐"));
            Assert.Equal(new[] { "5@1", "2@2" }, Outs(goodsId));
            Assert.Contains("早餐", DbHelper.Scalar("SELECT Remarks FROM GoodsOut WHERE GoodsID=@p0", goodsId).ToString());
            Assert.Contains(name, admin.Html);
            Assert.Contains("食堂", admin.Html);

            // Only 3 remain at price 2, so 4 is refused with that figure. An unknown name is
            // refused too, and neither attempt adds a row.
            admin.Click("btnAdd", admin.Fields("txtGoodsName", name, "txtNumber", "4"));
            Assert.Contains("剩余库存只有3", admin.Html);
            admin.Click("btnAdd", admin.Fields("txtGoodsName", TestData.Name("无此货"), "txtNumber", "1"));
            Assert.Contains("仓库中没有该货品", admin.Html);
            Assert.Equal(2, Outs(goodsId).Length);
        }

        [Fact]
        public void GoodsOutEditReplacesTheRecordAndDeleteRemovesIt()
        {
            int goodsId = Stocked(5, 1, 5, 2);
            GoodsOut issued = new GoodsOut { GoodsID = goodsId, Number = 4, OutPrice = 1, AddTime = DateTime.Today, GoodsUnit = "斤", DepartmentID = 1, LingYongID = 1, PersonID = 1, Remarks = "" };
            // A single 4@1 row is written straight through GoodsOutBus, outside the page's
            // splitting.
            int outId = new GoodsOutBus().Add(issued);
            SiteClient admin = SiteClient.Admin(Page + "GoodOutEdit.aspx?OutID=" + outId);
            // Editing to 8 replaces the record with a fresh split, 5@1 and 3@2, and the original
            // OutID holds the first part, 5.
            admin.Click("btnUpdate", admin.Fields("txtNumber", "8"));
            Assert.Contains("修改成功", admin.Html);
            Assert.Equal(new[] { "5@1", "3@2" }, Outs(goodsId));
            Assert.Equal(5m, new GoodsOutBus().GetModel(outId).Number);

            admin.Get(Page + "GoodOutEdit.aspx?OutID=" + outId);
            // For 11 the page reports 7, because the record being edited does not count against
            // stock: 10 in minus the 3@2 row.
            admin.Click("btnUpdate", admin.Fields("txtNumber", "11"));
            Assert.Contains("剩余库存只有7", admin.Html);
            Assert.Equal(new[] { "5@1", "3@2" }, Outs(goodsId));

            // Deleting by OutID removes only that row, leaving the 3@2 part of the split.
            admin.Get(Page + "GoodOut.aspx?Delete=True&OutID=" + outId);
            Assert.Equal(new[] { "3@2" }, Outs(goodsId));
        }
    }
}
