/*
 * Builds the fixed option list for a front-desk revenue business-type filter, where each
 * ComboBoxItem pairs Chinese display text with a hyphen-separated code. The first entry, 全部 (all),
 * has a null Value, so a caller reading the selection gets null when no specific type is chosen. A
 * new list is built on each call, so callers may change it freely.
 */
using System.Collections.Generic;
using Reports.View;

namespace Reports.ReportCommon
{
    /// <summary>
    /// Holds only a static method; nothing is instantiated or shared between calls.
    /// </summary>
    public class BusinessItem
    {
        /// <summary>
        /// Codes share leading segments, so entries group by prefix into a YW-SR family and a YW-JS
        /// family. The 商品 value YW-SR-XF is itself a prefix of every other YW-SR-XF-... code, so a
        /// Contains or StartsWith test on it also matches those entries.
        /// </summary>
        public static List<Reports.View.ComboBoxItem> ItemOfFrontRevenue()
        {
            // The list comes back in initializer order, with 全部 at index 0, and no two entries
            // share a value. The WeChat refund code ends in WeChatPay, while the other WeChat
            // entries end in WXinPay, so any test on the suffix must allow both.
            return new List<Reports.View.ComboBoxItem>
            {
                new ComboBoxItem{Text="全部",Value=null},
                new ComboBoxItem{Text="全日租",Value="YW-SR-FF-QRZ"},
                new ComboBoxItem{Text="半日租",Value="YW-SR-FF-BRZ"},
                new ComboBoxItem{Text="钟点房",Value="YW-SR-FF-ZD"},
                new ComboBoxItem{Text="房费折扣",Value="YW-SR-FF-FFZK"},
                new ComboBoxItem{Text="加床费",Value="YW-SR-FF-JCF"},
                new ComboBoxItem{Text="客房吧",Value="YW-SR-XF-KFB"},
                new ComboBoxItem{Text="商品",Value="YW-SR-XF"},
                new ComboBoxItem{Text="赔偿",Value="YW-SR-XF-PC"},
                new ComboBoxItem{Text="会议",Value="YW-SR-XF-HY"},
                new ComboBoxItem{Text="电话",Value="YW-SR-XF-DH"},
                new ComboBoxItem{Text="餐饮",Value="YW-SR-XF-CY"},
                new ComboBoxItem{Text="康乐",Value="YW-SR-XF-KL"},
                new ComboBoxItem{Text="其他商品消费",Value="YW-SR-XF-QT"},
                new ComboBoxItem{Text="预授权押金",Value="YW-JS-YJ-YSQ"},
                new ComboBoxItem{Text="会员担保押金",Value="YW-JS-YJ-HYDB"},
                new ComboBoxItem{Text="现金收款",Value="YW-JS-SK-XJ"},
                new ComboBoxItem{Text="银行卡收款",Value="YW-JS-SK-YHK"},
                new ComboBoxItem{Text="支付宝收款",Value="YW-JS-SK-AliPay"},
                new ComboBoxItem{Text="微信收款",Value="YW-JS-SK-WXinPay"},
                new ComboBoxItem{Text="会员卡收款",Value="YW-JS-SK-HYK"},
                new ComboBoxItem{Text="中介挂账",Value="YW-JS-GZ-ZJ"},
                new ComboBoxItem{Text="单位挂账",Value="YW-JS-GZ-DW"},
                new ComboBoxItem{Text="他人支付",Value="YW-JS-GZ-GRR"},
                new ComboBoxItem{Text="个人代付",Value="YW-JS-GZ-GRC"},
                new ComboBoxItem{Text="现金押金",Value="YW-JS-YJ-XJ"},
                new ComboBoxItem{Text="银行卡押金",Value="YW-JS-YJ-YHK"},
                new ComboBoxItem{Text="支付宝押金",Value="YW-JS-YJ-AliPay"},
                new ComboBoxItem{Text="微信押金",Value="YW-JS-YJ-WXinPay"},
                new ComboBoxItem{Text="现金订金",Value="YW-JS-DJ-XJ"},
                new ComboBoxItem{Text="银行卡订金",Value="YW-JS-DJ-YHK"},
                new ComboBoxItem{Text="支付宝订金",Value="YW-JS-DJ-AliPay"},
                new ComboBoxItem{Text="微信订金",Value="YW-JS-DJ-WXinPay"},
                new ComboBoxItem{Text="代金券订金",Value="YW-JS-DJ-DJQ"},
                new ComboBoxItem{Text="房券订金",Value="YW-JS-DJ-FQ"},
                new ComboBoxItem{Text="现金退款",Value="YW-JS-TK-XJ"},
                new ComboBoxItem{Text="银行卡退款",Value="YW-JS-TK-YHK"},
                new ComboBoxItem{Text="支付宝退款",Value="YW-JS-TK-AliPay"},
                new ComboBoxItem{Text="微信退款",Value="YW-JS-TK-WeChatPay"},
                new ComboBoxItem{Text="支票",Value="YW-JS-ZP"},
				new ComboBoxItem{Text="代金券",Value="YW-JS-DJJ"},
                new ComboBoxItem{Text="房券",Value="YW-JS-FQ"},
                new ComboBoxItem{Text="免单",Value="YW-JS-MD"},
                new ComboBoxItem{Text="第三方消费代收",Value="YW-JS-GZ-THIRD"},
            };
        }

    }
}
