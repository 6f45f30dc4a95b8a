// 补写：首次提交缺少把一个取值与单选按钮的选中状态相互转换的转换器，按调用方（房价码设置 RoomPriceCodeSet 的入住方式
// Code.CheckInWay（short?，1 全天房、2 钟点房、3 特殊房），价格码变价 ChangeRoomPriceCode 每行的 Type（int，1 每日价、2 每周价），
// 房价修改 ChangeRoomPrice 的 RoomPricePlan（int，1 指定价格、其他为沿用原价格方案））写出。本部件已有的 IntToBool 只认 0/1，
// 010 的 IntToBoolConverter 带参数时写回参数对象本身（不按绑定属性的类型），都用不到这些单选按钮组上。
using System;
using System.Globalization;
using System.Windows.Data;

namespace Common.Utils
{
    /// <summary>
    /// 单选按钮：取值等于参数时选中；选中时把参数按绑定属性的类型写回，取消选中时不写回（由组里另一个按钮写）
    /// </summary>
    public class ValueToRadio : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && parameter != null && value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool) || !(bool)value || parameter == null)
            {
                return Binding.DoNothing;
            }
            Type type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            return System.Convert.ChangeType(parameter.ToString(), type, CultureInfo.InvariantCulture);
        }
    }
}
