// 补写：首次提交缺少把整数选项（EventTarget、InvoiceType、ReceiptChoice）接到单选按钮的转换器，
// 按调用方（SettingPrice、三个批量设价窗、AccountClearing、OTAAccountClearingWindow、ReceiptWindow 的单选按钮）写出：
// 值等于按钮的 ConverterParameter 时选中；按钮被选中时把参数作整数写回，被取消时不写（由同组另一按钮写入）。
using System;
using System.Globalization;
using System.Windows.Data;

namespace CustomerManagement.Bussiness
{
    /// <summary>
    /// 整数选项与单选按钮的选中状态互转
    /// </summary>
    public class IntCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && System.Convert.ToString(value) == System.Convert.ToString(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return true.Equals(value) ? (object)System.Convert.ToInt32(parameter) : Binding.DoNothing;
        }
    }
}
