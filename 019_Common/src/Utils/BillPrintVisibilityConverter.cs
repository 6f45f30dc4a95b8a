/*
 * Turns a business code into a Visibility. The listed pre-settlement, collection and refund codes
 * for cash, bank card, member, WeChat and Alipay payments, including three written as literals
 * rather than Constants, give Visible. Every other string gives Collapsed.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Common.Utils
{
    //Converter 打印小票上面 是否显示的笔数 卡号 卡余额
    public class BillPrintVisibilityConverter : IValueConverter
    {

        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Casting with (string) accepts null, which falls to default and collapses. A value
            // that is not a string throws InvalidCastException before the switch.
            switch ((string)value)
            {
                case Constants.YW_JS_YJ_XJ: return Visibility.Visible;//如果是现金方式预结
                case Constants.YW_JS_YJ_YHK: return Visibility.Visible;//如果是银联刷卡方式预结
                case "YW-JS-YJ-HYDB": return Visibility.Visible;
                case "YW-JS-YJ-YSQ": return Visibility.Visible;//如果是银联方式预结
                case "YW-JS-YJ-AliYSQ": return Visibility.Visible;//如果是支付宝方式预结
                case Constants.YW_JS_YJ_WXinPay: return Visibility.Visible; //如果是微信方式预结
                case Constants.YW_JS_YJ_AliPay: return Visibility.Visible; //如果是支付宝方式预结

                case Constants.YW_JS_SK_WXinPay: return Visibility.Visible;
                case Constants.YW_JS_SK_AliPay: return Visibility.Visible;

                case Constants.YW_JS_TK_WeChatPay: return Visibility.Visible;
                case Constants.YW_JS_TK_AliPay: return Visibility.Visible;
                default:
                    return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Works one way only: a binding that writes back through this converter throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}
