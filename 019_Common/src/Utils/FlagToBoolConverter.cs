// 补写：首次提交缺少把 0/1 标志（short? 或 int?）接到复选框的转换器，按调用方（053 的房间、门锁、房型界面：
// TRRoom 与 AddRoomViewModel 的 Publish、Road、Window、Quiet、Smokeless、WesternExposure、TopFloor、ReverseOpen 为 short?，
// RoomTypeViewModel.IsChecked 为 int?；001 支付方式的 Ischarge、Isrefund、Isjf 为 int?；004 特殊房的 LimitGo 为 short；
// 保存代码都以 1 为是、0 为否）写出。010 的 ShortToBool / IntToBoolConverter 回写的是 int 或反向的值，接不到 short? 属性上。
using System;
using System.Globalization;
using System.Windows.Data;

namespace Common.Utils
{
    /// <summary>
    /// 1 为选中，其余（含空）为未选中；回写按目标类型给 1 或 0
    /// </summary>
    public class FlagToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && System.Convert.ToInt32(value) == 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int flag = value is bool && (bool)value ? 1 : 0;
            Type type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            return type == typeof(short) ? (object)(short)flag : flag;
        }
    }
}
