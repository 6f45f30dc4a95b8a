/*
 * Holds WPF value converters that turn numeric codes into check states, flags, labels and table
 * images for bindings, and turn them back where a reverse mapping exists. Each class is
 * independent and keeps no state. The only scaling is between stored longs and displayed decimals
 * in ten-thousandths. Several Convert methods unbox the value with a direct cast, so a boxed value
 * of another numeric type throws. Unmatched codes fall through to null, an empty string or a
 * default image.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace MELREVIO.Controls.Converters
{
    /// <summary>
    /// With a parameter, this is an equality test against the parameter parsed as an int, as used
    /// for a group of options. Without one, the test is inverted: the result is true for every
    /// value except 1, including null.
    /// </summary>
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing to int? throws InvalidCastException when the value is a boxed short or
            // long, and lets null through.
            int? nullable1 = (int?)value;
            int? nullable2;
            int valueTypeValue;
            if (parameter != null)
            {
                nullable2 = nullable1;
                // int.Parse throws on a non-numeric parameter. For example, with parameter "2",
                // value 2 gives true, while 3 or null gives false.
                valueTypeValue = int.Parse(parameter.ToString());
                // The HasValue term means null never matches, even when the parameter is "0".
                if (nullable2.GetValueOrDefault() == valueTypeValue & nullable2.HasValue)
                {
                    return true;
                }
                return false;
            }
            nullable2 = nullable1;
            valueTypeValue = 1;
            // Example: value 1 makes the comparison true, the ternary yields 0 and the method
            // returns false. Values 0, 5 or null yield 1 and return true.
            if ((nullable2.GetValueOrDefault() == valueTypeValue & nullable2.HasValue ? 0 : 1) != 0)
                return true;
            else
                return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = (bool)value;
            // With a parameter, the parameter object itself goes back unchanged when the flag is
            // true; an unchecked option writes nothing, so the value that the checked option
            // stored stays.
            if (parameter != null)
                return flag ? parameter : Binding.DoNothing;
            // Without a parameter, true goes back as 0 and false as 1, the inverse of Convert for
            // those two values. A value such as 5 reads as true but comes back as 0.
            if (flag)
                return 0;
            else
                return 1;
        }
    }

    /// <summary>
    /// Maps member state codes 1, 2 and 3 to display labels, and any other short yields null. The
    /// value must be a boxed short, because the cast throws for a boxed int.
    /// </summary>
    public class IntToMemberStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = null;
            switch ((short)value)
            {
                case 1:
                    str = "正常";
                    break;
                case 2:
                    str = "挂失";
                    break;
                case 3:
                    str = "注销";
                    break;
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            short state;
            string strArg = (string)value;
            if (strArg.Equals("已确认"))
                state = 1;
            else if (strArg.Equals("取消"))
                state = 2;
            else
                state = 0;
            // The code is returned boxed as a short, the same type Convert unboxes.
            return state;
        }
    }

    /// <summary>
    /// Two-way mapping between status codes 0 to 3 and their labels. An unknown int shows as an
    /// empty string, and unknown or null text comes back as 0, because no case of the switch
    /// matches it.
    /// </summary>
    public class IntToStringConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int intValue = (int)value;
            String strValue = string.Empty;
            switch (intValue)
            {
                case 0:
                    strValue = "审核中";
                    break;
                case 1:
                    strValue = "已审核";
                    break;
                case 2:
                    strValue = "审核失败";
                    break;
                case 3:
                    strValue = "待审核";
                    break;
            }
            return strValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string stringValue = (string)value;
            int valueTypeValue = 0;
            switch (stringValue)
            {
                case "审核中":
                    valueTypeValue = 0;
                    break;
                case "已审核":
                    valueTypeValue = 1;
                    break;
                case "审核失败":
                    valueTypeValue = 2;
                    break;
                case "待审核":
                    valueTypeValue = 3;
                    break;
            }
            return valueTypeValue;
        }
    }

    /// <summary>
    /// Stored longs hold ten-thousandths of the displayed decimal. For example, 12345 displays as
    /// 1.2345, and typing 1.5 stores 15000.
    /// </summary>
    public class IntToThousandfoldDecimalConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = value == null ? "0" : value.ToString();
            long num = 0L;
            // A failed parse leaves num at 0, so non-numeric text or a number outside long's range
            // shows as 0.
            long.TryParse(str, out num);
            // Dividing by a decimal literal keeps the digits exactly: 7 shows as 0.0007 rather
            // than being rounded.
            return num / 10000M;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string s = value.ToString();
            Decimal result = 0.0M;
            // This overload parses with the current culture, not the culture argument, and leaves
            // 0 on failure.
            Decimal.TryParse(s, out result);
            // The long cast drops digits past the fourth decimal toward zero, so 1.23456 stores
            // 12345. A product outside long's range throws OverflowException.
            return (long)(result * 10000M);
        }
    }

    /// <summary>
    /// Returns a bool, not a Visibility: false for 0 and 1, and true for any other int.
    /// </summary>
    public class IntToVisiableConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int num = (int)value;
            bool flag = true;
            if (num == 1 || num == 0)
                flag = false;
            return flag;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = (bool)value;
            return null;
        }
    }

    /// <summary>
    /// The code is matched as a string, so a boxed int such as 2 fails the as-cast, becomes null
    /// and matches no case. Only "2" to "9" get labels, and everything else gives "".
    /// </summary>
    public class PrintOrderTypeToStrConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = "";
            switch (value as string)
            {
                case "2":
                    str = "点菜单";
                    break;
                case "3":
                    str = "传菜单";
                    break;
                case "4":
                    str = "退菜单";
                    break;
                case "5":
                    str = "转菜单";
                    break;
                case "6":
                    str = "催菜单";
                    break;
                case "7":
                    str = "转台单";
                    break;
                case "8":
                    str = "并台单";
                    break;
                case "9":
                    str = "叫起单";
                    break;
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Same parameter test as IntToBoolConverter. Without a parameter it is not inverted: it is
    /// true only for 1, and false for null and every other value.
    /// </summary>
    public class ShortToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            short? nullable1 = (short?)value;
            int? nullable2;
            int valueTypeValue;
            if (parameter != null)
            {
                // Widening to int? lets the short be compared with the parsed int parameter, while
                // null stays null and never matches.
                nullable2 = (int?)nullable1;
                valueTypeValue = int.Parse(parameter.ToString());
                if (nullable2.GetValueOrDefault() == valueTypeValue & nullable2.HasValue)
                    return true;
                return false;
            }
            nullable2 = (int?)nullable1;
            valueTypeValue = 1;
            if (nullable2.GetValueOrDefault() == valueTypeValue & nullable2.HasValue)
                return true;
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = (bool)value;
            if (parameter != null)
                return flag ? parameter : Binding.DoNothing;
            // True maps to 1 to mirror Convert; a given parameter is returned as is instead when
            // true, and nothing is written when false.
            if (flag)
                return 1;
            return 0;
        }
    }

    public class TableStateConverter : IValueConverter
    {
        /// <summary>
        /// Picks a table image by state code 0 to 3. Null or any other code falls back to the image
        /// used for 0. A new BitmapImage is created on every call.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object obj = null;
            // The cast to short? throws for a boxed int, so the bound property must be a short or
            // null.
            switch ((short?)(value))
            {
                case 0:
                    // The relative component URI points at an image resource in another assembly,
                    // which must be loadable when the image is used.
                    obj = new System.Windows.Media.Imaging.BitmapImage(new Uri("/CY.Resources;component/Images/relay_table.png", UriKind.Relative));
                    break;
                case 1:
                    obj = new System.Windows.Media.Imaging.BitmapImage(new Uri("/CY.Resources;component/Images/using_table.png", UriKind.Relative));
                    break;
                case 2:
                    obj = new System.Windows.Media.Imaging.BitmapImage(new Uri("/CY.Resources;component/Images/reserve_table.png", UriKind.Relative));
                    break;
                case 3:
                    obj = new System.Windows.Media.Imaging.BitmapImage(new Uri("/CY.Resources;component/Images/dirty_table.png", UriKind.Relative));
                    break;
                default:
                    obj = new System.Windows.Media.Imaging.BitmapImage(new Uri("/CY.Resources;component/Images/relay_table.png", UriKind.Relative));
                    break;
            }
            return obj;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// 操作记录状态
    /// </summary>
    public class OperateRecordStateToStringConverter : IValueConverter
    {
        /// <summary>
        /// Maps operation record codes 0 to 10 to labels. Any other int gives null, and the value
        /// must be a boxed int or the cast throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = null;
            switch ((int)value)
            {
                case 0:
                    result = "制单";
                    break;
                case 1:
                    result = "修改";
                    break;
                case 2:
                    result = "取消";
                    break;
                case 3:
                    result = "反确认";
                    break;
                case 4:
                    result = "确认入库";
                    break;
                case 5:
                    result = "确认退货";
                    break;
                case 6:
                    result = "确认调拨";
                    break;
                case 7:
                    result = "确认出库";
                    break;
                case 8:
                    result = "确认调整";
                    break;
                case 9:
                    result = "确认盘存";
                    break;
                case 10:
                    result = "确认领用出库";
                    break;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// 操作类型
    /// </summary>
    public class OperateTypeStateToStringConverter : IValueConverter
    {
        /// <summary>
        /// Maps operation type codes 1 to 12 to labels, with 1 to 5 inbound and 6 to 12 outbound.
        /// Code 0 and any other int give null, and the cast needs a boxed int.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = null;
            switch ((int)value)
            {
                case 1:
                    result = "入库";
                    break;
                case 2:
                    result = "报溢入库";
                    break;
                case 3:
                    result = "盘赢入库";
                    break;
                case 4:
                    result = "调拨入库";
                    break;
                case 5:
                    result = "其他入库";
                    break;
                case 6:
                    result = "退货出库";
                    break;
                case 7:
                    result = "报损出库";
                    break;
                case 8:
                    result = "盘亏出库";
                    break;
                case 9:
                    result = "调拨出库";
                    break;
                case 10:
                    result = "领用出库";
                    break;
                case 11:
                    result = "销售出库";
                    break;
                case 12:
                    result = "其他出库";
                    break;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
