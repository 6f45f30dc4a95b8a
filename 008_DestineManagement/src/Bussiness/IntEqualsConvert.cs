// 补写：首次提交的预订窗体（DestineBussinessWindow）里入住类型（正常、钟点、优惠）与多批次关联方式（预订、团队）都是单选，
// 视图模型以整数 CheckInType、MultBatchType 记选中的一项，却没有把单选与整数对上的转换，按这些调用方写出。
using System;
using System.Globalization;
using System.Windows.Data;

namespace DestineManagement.Bussiness
{
    /// <summary>
    /// 单选与整数：值等于参数时选中；选中时回写参数的整数，取消选中不回写（同组另一项选中时会回写它自己的值）
    /// </summary>
    public class IntEqualsConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value.ToString() == (string)parameter;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? int.Parse((string)parameter) : Binding.DoNothing;
        }
    }
}
