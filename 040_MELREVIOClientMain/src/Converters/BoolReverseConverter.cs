// 补写：首次提交缺少 BoolReverseConverter，按调用方（003 ReissueBreakfast.xaml 以 StaticResource BoolReverseConverter
// 把勾选框的 IsChecked 取反后绑到 IsEnabled）写出；各部分里没有取反的转换器类。
using System;
using System.Globalization;
using System.Windows.Data;

namespace MELREVIO.Client.Main.Converters
{
    /// <summary>
    /// 布尔取反（双向）；不是布尔值时原样返回
    /// </summary>
    public class BoolReverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A boxed bool is negated, so true becomes false. Null or any non-bool value passes
            // through unchanged.
            return value is bool ? (object)!(bool)value : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Negates the same way on the way back, so two-way bindings stay consistent.
            return value is bool ? (object)!(bool)value : value;
        }
    }
}
