/*
 * Builds parameterised filters from page inputs and runs them against the v_GoodsIn, v_GoodsOut
 * and v_Stock views for paged lists, totals, month sums and Excel exports. Every filter starts
 * from GoodsBus.NameFilter; GoodsInBus also holds DatedFilter, MonthFilter, Totals and ByMonth,
 * which GoodsOutBus reuses with its own view. A paged list hands the filter's Where to
 * DbHelper.GetPage. Other queries put the filter text right after the view name. Either way the
 * filter's Args go along in the same order. ExcelHelper.Export takes the table, template, sheet
 * name and path, plus an optional grouping column and the columns to subtotal.
 */
using System;
using System.Collections;
using System.Data;
using Library.Common;
using Library.Model;
using Utility;

namespace Library.BLL
{
    // The statistics and Excel exports of the goods-in, goods-out and stock pages. A goods name
    // keeps the rows whose goods name contains it; a date or month range applies only when both
    // ends are given (the pages pass the day after the last one as the end of a date range).

    public partial class GoodsInBus
    {
        /// <summary>
        /// A model whose SupplyName or ContactMan equals one of these texts counts as having no
        /// supplier or person chosen, so that field does not narrow the rows.
        /// </summary>
        const string NoSupplier = "请选择供货单位", NoPerson = "请选择供货人";

        /// <summary>The goods name, and the date range when both ends are given.</summary>
        internal static Filter DatedFilter(string goodsName, string startTime, string endTime)
        {
            // If either end is empty, no date clause is added at all. Convert.ToDateTime only runs
            // when both ends are given, and it throws on text it cannot parse.
            bool dates = startTime != "" && endTime != "";
            // The end bound uses < and is exclusive, so with the day-after end the pages pass,
            // rows from any time during the last day are kept.
            return GoodsBus.NameFilter(goodsName)
                .Add(dates, "AddTime>=@v", dates ? Convert.ToDateTime(startTime) : DateTime.MinValue)
                .Add(dates, "AddTime<@v", dates ? Convert.ToDateTime(endTime) : DateTime.MinValue);
        }

        /// <summary>
        /// Each optional field narrows the rows only when it is set: a text that is non-empty and
        /// not the placeholder, or an id other than 0.
        /// </summary>
        static Filter Filter(GoodsIn model, string goodsName, string startTime, string endTime)
        {
            return DatedFilter(goodsName, startTime, endTime)
                .Add(!string.IsNullOrEmpty(model.SupplyName) && model.SupplyName != NoSupplier, "SupplyName=@v", model.SupplyName)
                .Add(!string.IsNullOrEmpty(model.ContactMan) && model.ContactMan != NoPerson, "ContactMan=@v", model.ContactMan)
                .Add(model.CaiGouID != 0, "CaiGouID=@v", model.CaiGouID)
                .Add(model.PersonID != 0, "PersonID=@v", model.PersonID);
        }

        /// <summary>A page of the goods-in rows the filters keep, newest first.</summary>
        public DataSet GetDataViewList(GoodsIn model, string goodsName, string startTime, string endTime, PagerParam param, ref int count)
        {
            // The Where goes to GetPage through param, and the Args are passed in the same order,
            // so the page and its count see the same rows.
            Filter filter = Filter(model, goodsName, startTime, endTime);
            param.Where = filter.Where;
            // This default order is used only when the page sets no OrderField. GetPage appends
            // the direction after the last column, giving "AddTime DESC, InID DESC" for a
            // descending page.
            return DbHelper.GetPage("v_GoodsIn", "AddTime DESC, InID", param, out count, filter.Args.ToArray());
        }

        /// <summary>The total quantity and amount of every row the filters keep.</summary>
        public string[] ZongRuKuAndZongMoney(GoodsIn model, string goodsName, string startTime, string endTime)
        {
            // Reuses the same filter as the paged list, so the totals always match the rows the
            // page can show.
            return Totals("v_GoodsIn", Filter(model, goodsName, startTime, endTime));
        }

        internal static string[] Totals(string view, Filter filter)
        {
            // An aggregate with no GROUP BY always returns one row, and IFNULL turns the NULL sums
            // of an empty match into 0, so Rows[0] exists.
            DataRow row = DbHelper.Query("SELECT IFNULL(SUM(Number), 0), IFNULL(SUM(Money), 0) FROM " + view + filter, filter.Args.ToArray()).Tables[0].Rows[0];
            // Both totals come back as text with two decimals, so 12.5 becomes "12.50" and no rows
            // give "0.00", "0.00".
            return new string[] { Convert.ToDecimal(row[0]).ToString("0.00"), Convert.ToDecimal(row[1]).ToString("0.00") };
        }

        internal static Filter MonthFilter(string goodsName, string startMonth, string endMonth)
        {
            // As with dates, a month range needs both ends, or it is dropped.
            bool months = startMonth != "" && endMonth != "";
            // Months are compared as zero-padded yyyy-MM text, which sorts the same as time. Both
            // ends are inclusive, so equal ends keep exactly one month.
            return GoodsBus.NameFilter(goodsName)
                .Add(months, "DATE_FORMAT(AddTime, '%Y-%m')>=@v", startMonth)
                .Add(months, "DATE_FORMAT(AddTime, '%Y-%m')<=@v", endMonth);
        }

        /// <summary>One row a month (yyyy-MM, column yue) and goods, with ZongNumber and ZongMoney.</summary>
        internal static DataSet ByMonth(string view, string supplier, Filter filter)
        {
            // supplier is either "" or "SupplyName, ". When it is set, the supplier becomes an
            // output column, a group key and the first sort key. Grouping on GoodsID as well keeps
            // two goods that share a name apart.
            return DbHelper.Query("SELECT DATE_FORMAT(AddTime, '%Y-%m') AS yue, " + supplier + "GoodsName, SUM(Number) AS ZongNumber, SUM(Money) AS ZongMoney FROM "
                + view + filter + " GROUP BY yue, " + supplier + "GoodsID, GoodsName ORDER BY " + supplier + "yue, GoodsName", filter.Args.ToArray());
        }

        public DataSet GetRuKuListByMonth(string goodsName, string startMonth, string endMonth)
        {
            return ByMonth("v_GoodsIn", "", MonthFilter(goodsName, startMonth, endMonth));
        }

        public string[] ZongRuKuAndZongMoneyByMonth(string goodsName, string startMonth, string endMonth)
        {
            return Totals("v_GoodsIn", MonthFilter(goodsName, startMonth, endMonth));
        }

        /// <summary>
        /// order is "" or a column list ending in ", " that is placed before the AddTime, InID
        /// order. DATE(AddTime) drops the time of day from the exported rows.
        /// </summary>
        DataTable Rows(GoodsIn model, string goodsName, string startTime, string endTime, string order)
        {
            Filter filter = Filter(model, goodsName, startTime, endTime);
            return DbHelper.Query("SELECT GoodsName, DATE(AddTime), CaiGouName, PersonName, SupplyName, Number, InPrice, Money FROM v_GoodsIn"
                + filter + " ORDER BY " + order + "AddTime, InID", filter.Args.ToArray()).Tables[0];
        }

        public void ExportExcelRuKu(GoodsIn model, string goodsName, string startTime, string endTime, string savePath, string templatePath)
        {
            // A null grouping column exports the rows as one plain list with no subtotals.
            ExcelHelper.Export(Rows(model, goodsName, startTime, endTime, ""), templatePath, "RuKu", savePath, null);
        }

        /// <summary>The rows grouped by supplier, with a subtotal of quantity and amount each.</summary>
        public void ExportExcelRuKuBySupply(GoodsIn model, string goodsName, string startTime, string endTime, string savePath, string templatePath)
        {
            // Sorting by SupplyName first keeps each supplier's rows together, so every supplier
            // gets one subtotal of Number and Money.
            ExcelHelper.Export(Rows(model, goodsName, startTime, endTime, "SupplyName, "), templatePath, "RuKuBySupply", savePath, "SupplyName", "Number", "Money");
        }

        public void ExportExcelRuKuByMonth(string goodsName, string startMonth, string endMonth, string savePath, string templatePath)
        {
            // Exports exactly the rows GetRuKuListByMonth shows on the page.
            ExcelHelper.Export(GetRuKuListByMonth(goodsName, startMonth, endMonth).Tables[0], templatePath, "RuKuByMonth", savePath, null);
        }

        /// <summary>The month rows by supplier, with a subtotal each.</summary>
        public void ExportExcelSupplyRuKuByMonth(string goodsName, string startMonth, string endMonth, string savePath, string templatePath)
        {
            // With the supplier prefix, ByMonth sorts by SupplyName first, so each supplier's
            // months are contiguous for the per-supplier subtotal of ZongNumber and ZongMoney.
            DataTable table = ByMonth("v_GoodsIn", "SupplyName, ", MonthFilter(goodsName, startMonth, endMonth)).Tables[0];
            ExcelHelper.Export(table, templatePath, "SupplyRuKuByMonth", savePath, "SupplyName", "ZongNumber", "ZongMoney");
        }
    }

    public partial class GoodsOutBus
    {
        /// <summary>
        /// Same date and name rules as goods-in. Department, LingYong and person filters apply only
        /// when their id is not 0; there are no supplier or contact filters here.
        /// </summary>
        static Filter Filter(GoodsOut model, string goodsName, string startTime, string endTime)
        {
            return GoodsInBus.DatedFilter(goodsName, startTime, endTime)
                .Add(model.DepartmentID != 0, "DepartmentID=@v", model.DepartmentID)
                .Add(model.LingYongID != 0, "LingYongID=@v", model.LingYongID)
                .Add(model.PersonID != 0, "PersonID=@v", model.PersonID);
        }

        /// <summary>A page of the goods-out rows the filters keep, newest first.</summary>
        public DataSet GetDataViewList(GoodsOut model, string goodsName, string startTime, string endTime, PagerParam param, ref int count)
        {
            Filter filter = Filter(model, goodsName, startTime, endTime);
            param.Where = filter.Where;
            // The paging and default order work as in GoodsInBus, using OutID as the second sort
            // key.
            return DbHelper.GetPage("v_GoodsOut", "AddTime DESC, OutID", param, out count, filter.Args.ToArray());
        }

        public string[] ZongChuKuAndZongMoney(GoodsOut model, string goodsName, string startTime, string endTime)
        {
            // Totals sums the Number and Money columns, so v_GoodsOut is queried with the same
            // column names as v_GoodsIn.
            return GoodsInBus.Totals("v_GoodsOut", Filter(model, goodsName, startTime, endTime));
        }

        public DataSet GetChuKuListByMonth(string goodsName, string startMonth, string endMonth)
        {
            return GoodsInBus.ByMonth("v_GoodsOut", "", GoodsInBus.MonthFilter(goodsName, startMonth, endMonth));
        }

        public string[] ZongChuKuAndZongMoneyByMonth(string goodsName, string startMonth, string endMonth)
        {
            return GoodsInBus.Totals("v_GoodsOut", GoodsInBus.MonthFilter(goodsName, startMonth, endMonth));
        }

        public void ExportExcelChuKu(GoodsOut model, string goodsName, string startTime, string endTime, string savePath, string templatePath)
        {
            Filter filter = Filter(model, goodsName, startTime, endTime);
            // The rows are exported oldest first, with the time dropped from AddTime, under the
            // same filter the page uses.
            DataTable table = DbHelper.Query("SELECT GoodsName, DATE(AddTime), DepName, LingYongName, PersonName, Number, OutPrice, Money FROM v_GoodsOut"
                + filter + " ORDER BY AddTime, OutID", filter.Args.ToArray()).Tables[0];
            ExcelHelper.Export(table, templatePath, "ChuKu", savePath, null);
        }

        public void ExportExcelChuKuByMonth(string goodsName, string startMonth, string endMonth, string savePath, string templatePath)
        {
            // Exports exactly the month rows GetChuKuListByMonth returns.
            ExcelHelper.Export(GetChuKuListByMonth(goodsName, startMonth, endMonth).Tables[0], templatePath, "ChuKuByMonth", savePath, null);
        }
    }

    public partial class GoodsBus
    {
        internal static Filter NameFilter(string goodsName)
        {
            // A null or empty name adds nothing. Otherwise the name matches anywhere inside
            // GoodsName; since it is passed as a value, a % or _ in it still acts as a LIKE
            // wildcard.
            return new Filter().Add(!string.IsNullOrEmpty(goodsName), "GoodsName LIKE CONCAT('%', @v, '%')", goodsName);
        }

        /// <summary>
        /// Stock per goods: GoodsID, GoodsName, GoodsSpell, RuKuShu (all in), ChuKuShu (all out),
        /// KuCunShu (left) and, as column 6, ShengYuMoney (the value of what is left); largest stock first.
        /// </summary>
        public DataSet GetDataViewList(Goods model, PagerParam param, out int count)
        {
            Filter filter = NameFilter(model.GoodsName);
            param.Where = filter.Where;
            // KuCunShu is the sort column only when the page sets no OrderField. The direction
            // comes from param.OrderType as GetPage appends it.
            return DbHelper.GetPage("v_Stock", "KuCunShu", param, out count, filter.Args.ToArray());
        }

        DataSet Stream(string goodsName)
        {
            Filter filter = NameFilter(goodsName);
            // UNION ALL keeps every in and out row. The filter goes on the outer alias s, so one
            // name parameter covers both halves. Kind 0 for in and 1 for out puts an in row before
            // an out row with the same AddTime, and then each kind keeps its own id order.
            return DbHelper.Query("SELECT GoodsName, AddTime, Number, StateName FROM (SELECT GoodsName, AddTime, Number, '入库' AS StateName, 0 AS Kind, InID AS ID FROM v_GoodsIn"
                + " UNION ALL SELECT GoodsName, AddTime, Number, '出库', 1, OutID FROM v_GoodsOut) s" + filter + " ORDER BY AddTime, Kind, ID", filter.Args.ToArray());
        }

        /// <summary>Every goods-in and goods-out row of the goods, oldest first, with its state (入库 or 出库).</summary>
        public ArrayList GetOutInDataStream(string goodsName)
        {
            // Each item of the list is a DataRowView of the stream table, in the oldest-first
            // order of the query.
            return new ArrayList(Stream(goodsName).Tables[0].DefaultView);
        }

        public void ExportExcelKuCunChuRu(string goodsName, string savePath, string templatePath)
        {
            // Exports the same stream the page shows, with its four columns.
            ExcelHelper.Export(Stream(goodsName).Tables[0], templatePath, "KuCunChuRu", savePath, null);
        }

        public void ExportExcelKuCun(string goodsName, string savePath, string templatePath)
        {
            Filter filter = NameFilter(goodsName);
            // This export always sorts by largest stock first, whatever order the paged list uses.
            DataTable table = DbHelper.Query("SELECT GoodsName, RuKuShu, ChuKuShu, KuCunShu, ShengYuMoney FROM v_Stock" + filter + " ORDER BY KuCunShu DESC", filter.Args.ToArray()).Tables[0];
            ExcelHelper.Export(table, templatePath, "KuCun", savePath, null);
        }
    }
}
