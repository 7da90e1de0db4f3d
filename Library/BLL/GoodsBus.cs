using System;
using System.Data;
using Library.Common;
using Library.Model;
using Utility;

namespace Library.BLL
{
    /// <summary>Goods (Goods); names are unique.</summary>
    public partial class GoodsBus
    {
        public Goods GetModel(int goodsId)
        {
            return DbHelper.Get<Goods>("SELECT * FROM Goods WHERE GoodsID=@p0", goodsId);
        }

        /// <summary>The id of the goods of that name, 0 when there is none.</summary>
        public int GetGoodsID(string goodsName)
        {
            return Convert.ToInt32(DbHelper.Scalar("SELECT GoodsID FROM Goods WHERE GoodsName=@p0", goodsName));
        }

        public bool Exists(string goodsName)
        {
            return GetGoodsID(goodsName) > 0;
        }

        /// <summary>Returns the new id, or 0 when the name is taken.</summary>
        public int Add(Goods model)
        {
            return Exists(model.GoodsName) ? 0 : DbHelper.Insert("Goods", "GoodsID", model);
        }

        public int Update(Goods model)
        {
            return DbHelper.Update("Goods", "GoodsID", model);
        }

        public int Delete(int goodsId)
        {
            return DbHelper.Execute("DELETE FROM Goods WHERE GoodsID=@p0", goodsId);
        }

        /// <summary>A page of goods whose name contains the model's name (all when it has none).</summary>
        public DataSet GetDataList(Goods model, PagerParam param, ref int count)
        {
            param.Where = "GoodsName LIKE CONCAT('%', @p0, '%')";
            return DbHelper.GetPage("Goods", "GoodsID", param, out count, model.GoodsName ?? "");
        }
    }

    /// <summary>Suppliers (Provider): a unit and its person; a unit and person are unique together.</summary>
    public class ProviderBus
    {
        public Provider GetModel(int provideId)
        {
            return DbHelper.Get<Provider>("SELECT * FROM Provider WHERE ProvideID=@p0", provideId);
        }

        /// <summary>Returns the new id, or 0 when the unit already has that person.</summary>
        public int Add(Provider model)
        {
            if (DbHelper.Scalar("SELECT 1 FROM Provider WHERE ProvideUnit=@p0 AND ProvideName=@p1", model.ProvideUnit, model.ProvideName) != null)
                return 0;
            return DbHelper.Insert("Provider", "ProvideID", model);
        }

        public int Update(Provider model)
        {
            return DbHelper.Update("Provider", "ProvideID", model);
        }

        public int Delete(int provideId)
        {
            return DbHelper.Execute("DELETE FROM Provider WHERE ProvideID=@p0", provideId);
        }

        /// <summary>A page of suppliers whose unit contains the model's unit (all when it has none).</summary>
        public DataSet GetDataList(Provider model, PagerParam param, out int count)
        {
            param.Where = "ProvideUnit LIKE CONCAT('%', @p0, '%')";
            return DbHelper.GetPage("Provider", "ProvideID", param, out count, model.ProvideUnit ?? "");
        }

        /// <summary>The suppliers the page's where-clause finds.</summary>
        public DataSet GetDataList(PagerParam param, ref int count)
        {
            return DbHelper.GetPage("Provider", "ProvideID", param, out count);
        }

        /// <summary>Every supplier unit once (column ProvideUnit).</summary>
        public DataSet GetList()
        {
            return DbHelper.Query("SELECT DISTINCT ProvideUnit FROM Provider ORDER BY ProvideUnit");
        }
    }

    /// <summary>Goods in (GoodsIn) and the stock left, which is all in less all out.</summary>
    public partial class GoodsInBus
    {
        public GoodsIn GetModel(int inId)
        {
            return DbHelper.Get<GoodsIn>("SELECT * FROM GoodsIn WHERE InID=@p0", inId);
        }

        public int Add(GoodsIn model)
        {
            return DbHelper.Insert("GoodsIn", "InID", model);
        }

        public int Update(GoodsIn model)
        {
            return DbHelper.Update("GoodsIn", "InID", model);
        }

        public int Delete(int inId)
        {
            return DbHelper.Execute("DELETE FROM GoodsIn WHERE InID=@p0", inId);
        }

        /// <summary>Stock left of a goods item: all in less all out.</summary>
        public decimal GetShengYuKuCun(int goodsId)
        {
            return Convert.ToDecimal(DbHelper.Scalar("SELECT (SELECT IFNULL(SUM(Number), 0) FROM GoodsIn WHERE GoodsID=@p0)"
                + " - (SELECT IFNULL(SUM(Number), 0) FROM GoodsOut WHERE GoodsID=@p0)", goodsId));
        }

        /// <summary>Stock left at one price: in at that InPrice less out at that OutPrice.</summary>
        public decimal GetShengYuKuCunByPrice(int goodsId, decimal price)
        {
            return Convert.ToDecimal(DbHelper.Scalar("SELECT (SELECT IFNULL(SUM(Number), 0) FROM GoodsIn WHERE GoodsID=@p0 AND InPrice=@p1)"
                + " - (SELECT IFNULL(SUM(Number), 0) FROM GoodsOut WHERE GoodsID=@p0 AND OutPrice=@p1)", goodsId, price));
        }

        /// <summary>The item's in-prices (column InPrice), oldest first.</summary>
        public DataSet GetRuKuPriceList(int goodsId)
        {
            return DbHelper.Query("SELECT InPrice FROM GoodsIn WHERE GoodsID=@p0 GROUP BY InPrice ORDER BY MIN(AddTime), MIN(InID)", goodsId);
        }

        /// <summary>A page of entries with their goods and people's names, newest first.</summary>
        public DataSet GetDataViewList(PagerParam param, out int count)
        {
            return DbHelper.GetPage("v_GoodsIn", "InID", param, out count);
        }
    }

    /// <summary>Goods out (GoodsOut).</summary>
    public partial class GoodsOutBus
    {
        public GoodsOut GetModel(int outId)
        {
            return DbHelper.Get<GoodsOut>("SELECT * FROM GoodsOut WHERE OutID=@p0", outId);
        }

        /// <summary>Returns the new id; a record whose id is free again (an edited one) keeps it.</summary>
        public int Add(GoodsOut model)
        {
            if (model.OutID > 0 && GetModel(model.OutID) == null)
            {
                DbHelper.Insert("GoodsOut", "", model);
                return model.OutID;
            }
            return DbHelper.Insert("GoodsOut", "OutID", model);
        }

        public int Delete(int outId)
        {
            return DbHelper.Execute("DELETE FROM GoodsOut WHERE OutID=@p0", outId);
        }

        /// <summary>A page of issued rows with their goods, department and people's names, newest first.</summary>
        public DataSet GetDataViewList(PagerParam param, ref int count)
        {
            return DbHelper.GetPage("v_GoodsOut", "OutID", param, out count);
        }
    }
}
