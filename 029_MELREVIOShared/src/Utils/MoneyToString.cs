// 补写：首次提交缺少此类（MELREVIO.Shared.Utils.MoneyToString），按调用方（050、006、008、027、039、044、051 的押金/预收打印调用 GetCnString）写出，只有调用方用到的成员。
using System;
using System.Globalization;
using System.Text;

namespace MELREVIO.Shared.Utils
{
    /// <summary>
    /// 金额转中文大写
    /// </summary>
    public static class MoneyToString
    {
        private static readonly string[] Digits = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
        private static readonly string[] Places = { "", "拾", "佰", "仟" };
        /// <summary>
        /// Indexed by pos / 4 % 4: pos 4 gives 万, pos 8 gives 亿, and pos 12 gives 万 again, as in
        /// 万亿.
        /// </summary>
        private static readonly string[] Groups = { "", "万", "亿", "万" };

        /// <summary>
        /// 把金额文本转为中文大写，如 "100" 为 "壹佰元整"，"1005.6" 为 "壹仟零伍元陆角"；按分四舍五入，负数前加"负"，空文本返回空串
        /// </summary>
        public static string GetCnString(string money)
        {
            if (string.IsNullOrWhiteSpace(money)) return string.Empty;
            // The invariant culture makes '.' the decimal point and ',' the thousands separator,
            // and NumberStyles.Number also allows a leading sign. Text that doesn't parse throws
            // FormatException. Rounding to cents goes away from zero, so 2.005 becomes 2.01.
            decimal value = Math.Round(decimal.Parse(money.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture), 2, MidpointRounding.AwayFromZero);
            var sb = new StringBuilder();
            if (value < 0) { sb.Append("负"); value = -value; }

            long yuan = (long)Math.Floor(value);
            // At this point value is non-negative and has at most two decimals, so cents is an
            // exact 0 to 99.
            int cents = (int)((value - yuan) * 100);
            int jiao = cents / 10, fen = cents % 10;

            // IntegerToCn returns an empty string for 0, so a zero yuan part is written out here
            // as 零.
            sb.Append(yuan == 0 ? "零" : IntegerToCn(yuan)).Append("元");
            if (jiao == 0 && fen == 0) return sb.Append("整").ToString();
            if (jiao > 0) sb.Append(Digits[jiao]).Append("角");
            else if (yuan > 0) sb.Append("零");
            if (fen > 0) sb.Append(Digits[fen]).Append("分");
            return sb.ToString();
        }

        private static string IntegerToCn(long number)
        {
            string text = number.ToString(CultureInfo.InvariantCulture);
            var sb = new StringBuilder();
            bool pendingZero = false;
            for (int i = 0; i < text.Length; i++)
            {
                int pos = text.Length - 1 - i;
                int digit = text[i] - '0';
                if (digit == 0)
                {
                    // A zero only records that 零 may be needed before the next non-zero digit.
                    // Trailing zeros therefore emit nothing, and 10 gives 壹拾.
                    pendingZero = sb.Length > 0;
                }
                else
                {
                    if (pendingZero) sb.Append("零");
                    pendingZero = false;
                    // Example 1005: the first digit gives 壹仟, the two zeros set pendingZero, and
                    // the 5 adds 零伍, giving 壹仟零伍.
                    sb.Append(Digits[digit]).Append(Places[pos % 4]);
                }
                // 每满四位补组单位（万、亿）；整组为零则不补
                if (pos % 4 == 0 && pos > 0)
                {
                    int start = Math.Max(0, i - 3);
                    // Looks at the up to four digits ending at i. For 100000000, at pos 4 those
                    // digits are 0000, so no 万 is added and the result is 壹亿.
                    if (text.Substring(start, i - start + 1).Trim('0').Length > 0)
                        sb.Append(Groups[pos / 4 % 4]);
                }
            }
            return sb.ToString();
        }
    }
}
