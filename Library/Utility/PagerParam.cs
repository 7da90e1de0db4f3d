namespace Utility
{
    /// <summary>Sort direction of a paged query.</summary>
    public enum Order { desc, Asc }

    /// <summary>Filter, sort and page of a list query; PageIndex is 1-based, the default page holds every row.</summary>
    public class PagerParam
    {
        public string Where = "";
        public string OrderField = "";
        public Order OrderType = Order.desc;
        public int PageIndex = 1;
        public int PageSize = int.MaxValue;
    }
}
