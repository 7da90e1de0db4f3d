using System.Text;

namespace Utility
{
    /// <summary>Pinyin initials of Chinese text, found by the character's place in GB2312.</summary>
    public static class StrToPinyin
    {
        // The GB2312 code of the first character of each initial, in GB2312's pinyin order; the
        // last entry closes the first level of Chinese characters.
        static readonly int[] Starts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896,
            50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        const string Initials = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>The initial of each Chinese character; other characters are kept.</summary>
        public static string GetChineseSpell(string text)
        {
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            StringBuilder spell = new StringBuilder();
            foreach (char c in text)
            {
                byte[] bytes = gb2312.GetBytes(c.ToString());
                int code = bytes.Length == 2 ? bytes[0] * 256 + bytes[1] : 0;
                char initial = c;
                for (int i = 0; i < Initials.Length; i++)
                {
                    if (code >= Starts[i] && code < Starts[i + 1])
                        initial = Initials[i];
                }
                spell.Append(initial);
            }
            return spell.ToString();
        }
    }
}
