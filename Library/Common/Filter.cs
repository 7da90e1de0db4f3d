using System.Collections.Generic;

namespace Library.Common
{
    /// <summary>A where-clause of the conditions in use, each naming its value @v, passed as @p0, @p1, ...</summary>
    public class Filter
    {
        readonly List<string> conditions = new List<string>();
        public readonly List<object> Args = new List<object>();

        public Filter Add(bool use, string condition, object value)
        {
            if (use)
            {
                conditions.Add(condition.Replace("@v", "@p" + Args.Count));
                Args.Add(value);
            }
            return this;
        }

        /// <summary>The conditions joined by AND; "" when none is in use.</summary>
        public string Where
        {
            get { return string.Join(" AND ", conditions); }
        }

        /// <summary>" WHERE ..." or "".</summary>
        public override string ToString()
        {
            return conditions.Count == 0 ? "" : " WHERE " + Where;
        }
    }
}
