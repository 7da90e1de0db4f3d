/*
 * Drives the statistics pages as admin over goods and suppliers whose names carry a fresh prefix,
 * so the sums only see rows made here. Each page is searched by that prefix, and its labels and
 * grid are checked against totals worked out from the seeded rows. Its buttons are then pressed to
 * fetch the Excel download, which comes back as a workbook in the response.
 */
using System;
using System.Text.RegularExpressions;
using Library.BLL;
using Library.Model;
using Xunit;

namespace Tests
{
    /// <summary>The statistics pages and their Excel downloads, on rows of their own.</summary>
    public class StatisticsTests
    {
        readonly string prefix = TestData.Name("统计"), unit1 = TestData.Name("甲单位"), unit2 = TestData.Name("乙单位");
        readonly int goodsA, goodsB;

        /// <summary>
        /// xUnit builds a new instance for every case, so each case seeds its own rows. Goods A
        /// takes 10 at 2 and 5 at 3, goods B takes 4 at 1, and 6 of A go out at 2.
        /// </summary>
        public StatisticsTests()
        {
            goodsA = new GoodsBus().Add(new Goods { GoodsName = prefix + "甲", GoodsSpell = "" });
            goodsB = new GoodsBus().Add(new Goods { GoodsName = prefix + "乙", GoodsSpell = "" });
            // Only the first supplier is registered, which puts it and its contact in the
            // drop-down lists.
            new ProviderBus().Add(new Provider { ProvideUnit = unit1, ProvideName = "张三" });
            In(goodsA, 10, 2, "2026-01-05", unit1, "张三");
            In(goodsA, 5, 3, "2026-02-10", unit2, "李四");
            In(goodsB, 4, 1, "2026-02-20", unit1, "张三");
            new GoodsOutBus().Add(new GoodsOut { GoodsID = goodsA, Number = 6, OutPrice = 2, AddTime = new DateTime(2026, 2, 15), GoodsUnit = "斤", DepartmentID = 1, LingYongID = 1, PersonID = 1, Remarks = "" });
        }

        /// <summary>
        /// Adds one in row with a fixed unit and ids of 1.
        /// </summary>
        static void In(int goodsId, decimal number, decimal price, string day, string unit, string person)
        {
            new GoodsInBus().Add(new GoodsIn { GoodsID = goodsId, Number = number, InPrice = price, AddTime = DateTime.Parse(day), GoodsUnit = "斤",
                CaiGouID = 1, PersonID = 1, SupplyName = unit, ContactMan = person, Remarks = "" });
        }


        /// <summary>
        /// Reads a label's text by the end of its id, since the page prefixes control ids. Returns
        /// an empty string when no such label is found.
        /// </summary>
        static string Label(SiteClient client, string id)
        {
            return Regex.Match(client.Html, "id=\"[^\"]*" + id + "\">([^<]*)<").Groups[1].Value;
        }

        /// <summary>
        /// Checks that the response is a spreadsheet and that each value is a whole cell, bounded
        /// by &gt; and &lt;.
        /// </summary>
        static void AssertDownload(SiteClient client, params string[] cells)
        {
            Assert.Contains("<Workbook", client.Html);
            foreach (string cell in cells)
                Assert.Contains(">" + cell + "<", client.Html);
        }

        [Fact]
        public void InQueryFiltersSumsAndExports()
        {
            SiteClient page = SiteClient.Admin("Module/Statistics/In.aspx");
            page.Click("Button1", page.Fields("txtGoodsName", prefix));
            // All three in rows count: 10 + 5 + 4 = 19, and money is 20 + 15 + 4 = 39.
            Assert.Equal("19.00", Label(page, "lblZongRuKu"));
            Assert.Equal("39.00", Label(page, "lblZongMoney"));
            Assert.Contains("总数据3条", page.Text);

            // The supplier list posts back to fill the person list, so the supplier is chosen
            // before Button1 sends the person and dates.
            page.PostBack(page.Name("ddlsupply"), "", page.Fields("ddlsupply", unit1));
            page.Click("Button1", page.Fields("ddlMan", "张三", "txtStartTime", "2026-02-01", "txtEndTime", "2026-02-28"));
            // The first supplier in that month has only B's row of 4.
            Assert.Equal("4.00", Label(page, "lblZongRuKu"));
            Assert.Contains(prefix + "乙", page.Html);
            Assert.DoesNotContain(prefix + "甲", page.Html);
            // An impossible start date leaves no usable range, so only supplier and person filter:
            // 10 + 4 = 14.
            page.Click("Button1", page.Fields("txtStartTime", "2026-02-30"));
            Assert.Equal("14.00", Label(page, "lblZongRuKu"));

            page.Get("Module/Statistics/In.aspx");
            page.Click("Button2", page.Fields("txtGoodsName", prefix + "甲"));
            // Button2 exports rows; 15 is the money of A's second in row, 5 × 3.
            AssertDownload(page, "货品名称", prefix + "甲", "2026-01-05", unit2, "15");
            page.Get("Module/Statistics/In.aspx");
            page.Click("Button3", page.Fields("txtGoodsName", prefix));
            // Button3 exports subtotals per supplier; 24 is the first supplier's money, 20 + 4.
            AssertDownload(page, unit1 + " 小计", unit2 + " 小计", "24");
        }

        [Fact]
        public void OutQueryFiltersSumsAndExports()
        {
            SiteClient page = SiteClient.Admin("Module/Statistics/Out.aspx");
            // A one-day range still holds that day's out row: 6 at 2, money 12.
            page.Click("Button1", page.Fields("txtGoodsName", prefix, "ddlDepartmentID", "1", "txtStartTime", "2026-02-15", "txtEndTime", "2026-02-15"));
            Assert.Equal("6.00", Label(page, "lblZongChuKu"));
            Assert.Equal("12.00", Label(page, "lblZongMoney"));
            Assert.Contains("食堂", page.Html);
            page.Click("Button1", page.Fields("txtStartTime", "2026-02-16", "txtEndTime", "2026-03-01"));
            Assert.Equal("0.00", Label(page, "lblZongChuKu"));
            // Empty dates drop the range, and the export still carries the row.
            page.Click("Button2", page.Fields("txtStartTime", "", "txtEndTime", ""));
            AssertDownload(page, "出库单价", prefix + "甲", "2026-02-15", "食堂", "12");
        }

        [Fact]
        public void MonthInGroupsByMonthAndGoods()
        {
            SiteClient page = SiteClient.Admin("Module/Statistics/MonthIn.aspx");
            page.Click("Button1", page.Fields("txtGoodsName", prefix, "txtStartTime", "2026-02", "txtEndTime", "2026-02"));
            // The month holds A's 5 at 3 and B's 4 at 1, giving 9 in and 15 + 4 = 19 money.
            Assert.Equal("9.00", Label(page, "lblZongRuKu"));
            Assert.Equal("19.00", Label(page, "lblZongMoney"));
            Assert.Matches("2026-02</td><td>" + prefix + "甲\\s*</td><td>5.00</td><td>15.0+</td>", page.Html);
            // Clearing both months drops the range and brings back the earlier month.
            page.Click("Button1", page.Fields("txtStartTime", "", "txtEndTime", ""));
            Assert.Contains("2026-01</td>", page.Html);
            page.Click("Button2");
            AssertDownload(page, "月份", "2026-01", prefix + "乙", "4");
            page.Get("Module/Statistics/MonthIn.aspx");
            page.Click("Button3", page.Fields("txtGoodsName", prefix));
            AssertDownload(page, unit1 + " 小计", unit2 + " 小计", "24");
        }

        [Fact]
        public void MonthOutGroupsByMonthAndGoods()
        {
            SiteClient page = SiteClient.Admin("Module/Statistics/MonthOut.aspx");
            page.Click("Button1", page.Fields("txtGoodsName", prefix, "txtStartTime", "2026-01", "txtEndTime", "2026-02"));
            Assert.Equal("6.00", Label(page, "lblZongChuKu"));
            // The out row groups under its month with 6 and 6 × 2 = 12.
            Assert.Matches("2026-02</td><td>" + prefix + "甲\\s*</td><td>6.00</td><td>12.0+</td>", page.Html);
            page.Click("Button2");
            AssertDownload(page, "出库总数", "2026-02", prefix + "甲", "6");
        }

        [Fact]
        public void InAndOutStreamListsEveryRowWithItsState()
        {
            SiteClient page = SiteClient.Admin("Module/Statistics/InAndOut.aspx");
            page.Click("Button1", page.Fields("txtGoodsName", prefix + "甲"));
            // A's rows come in date order, with the ins and the out marked by state.
            Assert.Matches("2026/1/5</td><td>10.00</td><td>入库</td>[\\s\\S]*2026/2/10</td><td>5.00</td><td>入库</td>[\\s\\S]*2026/2/15</td><td>6.00</td><td>出库</td>", page.Html);
            Assert.DoesNotContain(prefix + "乙", page.Html);
            page.Click("Button2");
            AssertDownload(page, "出入库状态", "出库", "2026-02-15");
        }

        [Fact]
        public void StockListsLargestFirstAndSumsItsValue()
        {
            SiteClient page = SiteClient.Admin("Module/Statistics/Stock.aspx");
            page.Click("Button1", page.Fields("txtGoodsName", prefix));
            // A has 15 in, 6 out and 9 left, worth 35 − 12 = 23. B has 4 left, worth 4. The total
            // is 27.
            Assert.Matches(prefix + "甲</td><td>15.00</td><td>6.00</td><td>9.00</td><td>23.0+</td>[\\s\\S]*" + prefix + "乙</td><td>4.00</td><td>0.00</td><td>4.00</td><td>4.0+</td>", page.Html);
            Assert.Contains("库存总金额", page.Html);
            Assert.Contains("<font color='blue'>27.00</font>", page.Html);
            page.Click("Button2");
            AssertDownload(page, "库存金额", prefix + "甲", "9");
        }
    }
}
