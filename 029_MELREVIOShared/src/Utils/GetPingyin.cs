// 补写：首次提交缺少此类（MELREVIO.Shared.Utils.GetPingyin，汉字转拼音），按调用方（酒店各部分经 019 Common.Utils 的同名子类取用，
// 餐饮各部分经 MELREVIO.Shared.Utils 取用：018、023、042、044）写出，放在 029。
// 没有可用的拼音包，按 GB2312 一级汉字（0xB0A1-0xD7F9，按拼音排序）
// 的区段取每个汉字的拼音首字母（大写）；二级汉字、GB2312 以外的字及非汉字字符原样保留。
// 手上没有汉字拼音表，所以全拼（isFull 为 true）也只能给出首字母。
using System.Text;

namespace MELREVIO.Shared.Utils
{
    public class GetPingyin
    {
        /// <summary>
        /// Code page 936 (GBK, which encodes GB2312 characters the same way) gives the two-byte
        /// codes that AreaStarts is laid out in.
        /// </summary>
        private static readonly Encoding Gb2312 = Encoding.GetEncoding(936);

        // 一级汉字各声母区段的起始码（与 Letters 一一对应），末一项为一级汉字区的止码
        private static readonly int[] AreaStarts =
        {
            0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8,
            0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7F9 + 1
        };

        /// <summary>
        /// 23 letters, one per region, and none of them is I, U or V. AreaStarts has 24 entries, so
        /// AreaStarts[i + 1] stays in range for every i.
        /// </summary>
        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 把汉字转换成拼音
        /// </summary>
        /// <param name="chinese">要转换的文字</param>
        /// <param name="isFull">true 为全拼，false 为首字母（无拼音表，全拼同样取首字母）</param>
        /// <returns>转换后的字符串</returns>
        public string Convert(string chinese, bool isFull = false)
        {
            // Null and empty input both return an empty string.
            if (string.IsNullOrEmpty(chinese))
                return string.Empty;
            var sb = new StringBuilder(chinese.Length);
            foreach (char c in chinese)
            {
                // Each input char gives exactly one output char, so the result is as long as the
                // input.
                sb.Append(GetInitial(c));
            }
            return sb.ToString();
        }

        private static char GetInitial(char c)
        {
            // ASCII characters pass through unchanged.
            if (c < 0x80)
                return c;
            byte[] bytes = Gb2312.GetBytes(c.ToString());
            // Any character that encodes to a byte count other than two is kept as it is.
            if (bytes.Length != 2)
                return c;
            // Lead byte times 256 plus trail byte. Example: bytes 0xB2 and 0xC1 give 0xB2C1, which
            // falls in [0xB2C1, 0xB4EE), index 2, so the result is 'C'.
            int code = bytes[0] * 256 + bytes[1];
            for (int i = 0; i < Letters.Length; i++)
            {
                if (code >= AreaStarts[i] && code < AreaStarts[i + 1])
                    return Letters[i];
            }
            // Two-byte codes outside every region, such as second-level characters or codes below
            // 0xB0A1, are returned unchanged.
            return c;
        }
    }
}
