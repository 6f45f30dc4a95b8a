// 补写：首次提交缺少拆分账务列表的序号，按调用方（SplitAccWindow.tb_money_TextChanged 读行首格的文字作从 1 起的笔号，
// 末笔取 SplitNum、其余交 SplitMoneyAgain(笔号 - 1)）写出：行的 AlternationIndex（从 0 起）加 1。
using System;
using System.Globalization;
using System.Windows.Data;

namespace Reception.Converters
{
    /// <summary>
    /// 行序号：从 0 起的行号转为从 1 起的笔号
    /// </summary>
    public class RowNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int ? (int)value + 1 : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
