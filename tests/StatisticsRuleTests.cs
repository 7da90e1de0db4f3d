/*
 * Calls the GoodsInBus totals and list directly on one goods with two in rows of its own. It pins
 * down which filter values count as no filter: the placeholder texts of the supplier and person
 * lists, an id of 0, and a date range given at one end only.
 */
using System;
using Library.BLL;
using Library.Model;
using Utility;
using Xunit;

namespace Tests
{
    /// <summary>The filters under the statistics pages: placeholders, ids 0 and half-given ranges mean no filter.</summary>
    public class StatisticsRuleTests
    {
        [Fact]
        public void PlaceholdersZeroIdsAndHalfRangesDoNotFilter()
        {
            string name = TestData.Name("规则");
            int goods = new GoodsBus().Add(new Goods { GoodsName = name, GoodsSpell = "" });
            GoodsInBus bus = new GoodsInBus();
            // The rows are 2 at 5, late on the first day, and 3 at 1, at midnight the next day.
            // Totals are 5 in and 2×5 + 3×1 = 13 money.
            bus.Add(new GoodsIn { GoodsID = goods, Number = 2, InPrice = 5, AddTime = new DateTime(2026, 3, 1, 23, 59, 0), GoodsUnit = "", CaiGouID = 1, PersonID = 1, SupplyName = "某单位", ContactMan = "某人", Remarks = "" });
            bus.Add(new GoodsIn { GoodsID = goods, Number = 3, InPrice = 1, AddTime = new DateTime(2026, 3, 2), GoodsUnit = "", CaiGouID = 1, PersonID = 1, SupplyName = "某单位", ContactMan = "某人", Remarks = "" });
            GoodsIn none = new GoodsIn { SupplyName = "请选择供货单位", ContactMan = "请选择供货人" };

            // The placeholder texts filter nothing.
            Assert.Equal(new[] { "5.00", "13.00" }, bus.ZongRuKuAndZongMoney(none, name, "", ""));
            // A start date without an end filters nothing either.
            Assert.Equal(new[] { "5.00", "13.00" }, bus.ZongRuKuAndZongMoney(new GoodsIn(), name, "2026-03-02", ""));
            // Ending on the second day keeps only the first row, 2 and 10, and leaves out the row
            // stamped at that day's midnight.
            Assert.Equal(new[] { "2.00", "10.00" }, bus.ZongRuKuAndZongMoney(none, name, "2026-03-01", "2026-03-02"));
            Assert.Equal(new[] { "0.00", "0.00" }, bus.ZongRuKuAndZongMoney(new GoodsIn { SupplyName = "别家" }, name, "", ""));
            // CaiGouID 0 means no filter, while -1 is a real value and matches nothing.
            Assert.Equal(new[] { "0.00", "0.00" }, bus.ZongRuKuAndZongMoney(new GoodsIn { CaiGouID = -1 }, name, "", ""));
            int count = 0;
            // Part of the name is enough, and the list keeps the midnight row when the range
            // starts on its day.
            Assert.Single(bus.GetDataViewList(none, name.Substring(2), "2026-03-02", "2026-03-03", new PagerParam(), ref count).Tables[0].Rows);
            Assert.Equal(new[] { "5.00", "13.00" }, bus.ZongRuKuAndZongMoneyByMonth(name, "2026-03", "2026-03"));
            // Months with no rows give zeros rather than nothing.
            Assert.Equal(new[] { "0.00", "0.00" }, bus.ZongRuKuAndZongMoneyByMonth(name, "2026-04", "2026-05"));
        }
    }
}
