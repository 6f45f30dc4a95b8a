// 补写：首次提交缺少把“限时”勾选框（AddSpecialView 的 cb_limit）与视图模型的 LimitGo（short，0 不限时、1 限时）相连的转换器，
// 按调用方（AddSpecialVm.ValPutInError：LimitGo 为 0 不限时，否则限时）写出。
using System;
using System.Globalization;
using System.Windows.Data;

namespace CheckInStandard.View
{
    /// <summary>
    /// short 与勾选互转：非 0 为勾选；勾选回写 1，不勾回写 0
    /// </summary>
    public class ShortToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt16(value) != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (short)(true.Equals(value) ? 1 : 0);
        }
    }
}
