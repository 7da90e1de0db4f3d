/*
 * Checks the stock arithmetic of GoodsInBus over rows made by InvoicingTests.Stocked. It also
 * checks that goods names are unique, that supplier and contact pairs are unique, and the pinyin
 * initials StrToPinyin makes for goods names.
 */
using System;
using System.Data;
using Library.BLL;
using Library.Model;
using Utility;
using Xunit;

namespace Tests
{
    /// <summary>The stock rules under goods in and out, and the pinyin initials.</summary>
    public class StockRuleTests
    {
        [Fact]
        public void StockLeftIsAllInLessAllOutInTotalAndByPrice()
        {
            // The arguments read as number–price pairs, as the sums below bear out: 10 at 3, 4 at
            // 2.5 and 6 at 3, 20 in all.
            int goodsId = InvoicingTests.Stocked(10, 3, 4, 2.5m, 6, 3);
            GoodsOutBus outs = new GoodsOutBus();
            outs.Add(new GoodsOut { GoodsID = goodsId, Number = 7, OutPrice = 3, AddTime = DateTime.Today, GoodsUnit = "", Remarks = "" });
            outs.Add(new GoodsOut { GoodsID = goodsId, Number = 1.5m, OutPrice = 2.5m, AddTime = DateTime.Today, GoodsUnit = "", Remarks = "" });
            GoodsInBus ins = new GoodsInBus();
            // 20 in, less 7 + 1.5 out, leaves 11.5. At price 3 it is 16 − 7 = 9, at 2.5 it is 4 −
            // 1.5 = 2.5, and a price never used gives 0.
            Assert.Equal(11.5m, ins.GetShengYuKuCun(goodsId));
            Assert.Equal(9m, ins.GetShengYuKuCunByPrice(goodsId, 3));
            Assert.Equal(2.5m, ins.GetShengYuKuCunByPrice(goodsId, 2.5m));
            Assert.Equal(0m, ins.GetShengYuKuCunByPrice(goodsId, 9));
            // Goods with no rows at all give 0.
            Assert.Equal(0m, ins.GetShengYuKuCun(InvoicingTests.Stocked()));
        }

        [Fact]
        public void InPricesComeOldestFirstEachOnce()
        {
            // Prices 5, 2, 5, 4, in that order.
            int goodsId = InvoicingTests.Stocked(1, 5, 1, 2, 1, 5, 1, 4);
            DataTable prices = new GoodsInBus().GetRuKuPriceList(goodsId).Tables[0];
            // Each price appears once, in the order first entered, so the second 5 adds no row.
            Assert.Equal(new[] { 5m, 2m, 4m }, new[] { (decimal)prices.Rows[0][0], (decimal)prices.Rows[1][0], (decimal)prices.Rows[2][0] });
            Assert.Equal(3, prices.Rows.Count);
        }

        [Fact]
        public void NamesAndSuppliersAreUnique()
        {
            string name = TestData.Name("米");
            Assert.True(new GoodsBus().Add(new Goods { GoodsName = name, GoodsSpell = "" }) > 0);
            // A taken name returns 0 even with a different spell.
            Assert.Equal(0, new GoodsBus().Add(new Goods { GoodsName = name, GoodsSpell = "M" }));
            Provider p = new Provider { ProvideUnit = name, ProvideName = "甲" };
            Assert.True(new ProviderBus().Add(p) > 0);
            Assert.Equal(0, new ProviderBus().Add(p));
            // Suppliers are unique by unit and contact together, so the same unit with a new
            // contact is accepted.
            Assert.True(new ProviderBus().Add(new Provider { ProvideUnit = name, ProvideName = "乙" }) > 0);
        }

        [Fact]
        public void ChineseSpellTakesEachInitialAndKeepsTheRest()
        {
            Assert.Equal("BCTD", StrToPinyin.GetChineseSpell("白菜土豆"));
            Assert.Equal("ZRWZ", StrToPinyin.GetChineseSpell("猪肉丸子"));
            // Characters that are not Chinese pass through as they are, while the Chinese one
            // becomes its upper-case initial.
            Assert.Equal("Aa1-", StrToPinyin.GetChineseSpell("啊a1-"));
        }
    }
}
