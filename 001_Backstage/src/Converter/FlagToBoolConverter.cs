// 补写：首次提交缺少把支付方式的 0/1 标志（THSettlement 的 Ischarge、Isrefund、Isjf，int?）显示为勾选框的转换器，
// 按调用方（AddPayMethod.xaml 的勾选框、PayMethodMaintenance.xaml 的列表）写出：1 为勾选，其余（含空）为不勾；勾选写回 1，不勾写回 0。
// 原界面如何显示这三项无从得知。
using System;
using System.Globalization;
using System.Windows.Data;

namespace Backstage.Converter
{
    /// <summary>
    /// 0/1 标志与勾选框互转
    /// </summary>
    public class FlagToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int flag && flag == 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isChecked && isChecked ? 1 : 0;
        }
    }
}
