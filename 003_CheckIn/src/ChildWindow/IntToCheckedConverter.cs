// 补写：首次提交缺少把单选框与视图模型的整数码相连的转换器，按调用方（停车登记、停车续费的客人类型 GuestType 0 在住 / 1 其他、
// 收费方式 ParkingType 0 免费 / 1 收费，入住登记的入住类型 CheckInType 1 正常 / 2 钟点 / 3 优惠 / 4 免费）写出。
using System;
using System.Globalization;
using System.Windows.Data;

namespace CheckIn.ChildWindow
{
    /// <summary>
    /// 整数码与单选框互转：值等于参数时勾选；勾选时回写参数所示的码，取消勾选不回写（由同组另一项写）
    /// </summary>
    public class IntToCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && System.Convert.ToInt32(value) == System.Convert.ToInt32(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return true.Equals(value) ? (object)System.Convert.ToInt32(parameter) : Binding.DoNothing;
        }
    }
}
