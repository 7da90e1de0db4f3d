using System.Collections.Generic;
using System.Data;
using System.Web.Script.Services;
using System.Web.Services;
using Library.Common;

/// <summary>The suggestions of the AutoCompleteExtenders (AutoComplete.asmx beside each page that names it).</summary>
[WebService(Namespace = "http://tempuri.org/")]
[ScriptService]
public class AutoComplete : WebService
{
    /// <summary>Names of goods whose name or pinyin initials start with the text typed.</summary>
    [WebMethod]
    public string[] GetGoodsList(string prefixText, int count)
    {
        return Names(DbHelper.Query("SELECT GoodsName FROM Goods WHERE GoodsName LIKE CONCAT(@p0, '%') OR GoodsSpell LIKE CONCAT(@p0, '%') ORDER BY GoodsName LIMIT @p1", prefixText, count));
    }

    /// <summary>Supplier units that start with the text typed (the supplier search box).</summary>
    [WebMethod]
    public string[] GetProvideList(string prefixText, int count)
    {
        return Names(DbHelper.Query("SELECT DISTINCT ProvideUnit FROM Provider WHERE ProvideUnit LIKE CONCAT(@p0, '%') ORDER BY ProvideUnit LIMIT @p1", prefixText, count));
    }

    static string[] Names(DataSet ds)
    {
        List<string> names = new List<string>();
        foreach (DataRow row in ds.Tables[0].Rows)
            names.Add(row[0].ToString());
        return names.ToArray();
    }
}
