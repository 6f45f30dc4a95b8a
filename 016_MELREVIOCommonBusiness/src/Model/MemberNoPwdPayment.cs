// 补写：首次提交缺少会员卡免密支付判断（MELREVIO.CommonBusiness.Model.MemberNoPwdPayment），按调用方（006 ReceiptVM/ReceiptViewModel、027 BrushMemCardVM、
// 044 SettleReceiptVM）写出。调用方在会员卡支付前调用 IsNoPwdPay：返回 false 时弹 VerifyPasswordWindow 验证密码，
// isAlert 为 true 时先提示“会员卡单次支付超过限额,需要密码验证”。
// 限额是参数 HY_DCZFXE（单次支付限额，038、018 的设置只收 -1 或大于 0 的数）：前台读酒店的全局参数（照 016 读其它参数的写法，
// BusinessConnect.SearchHSysConstant，按编码与酒店）；餐饮（platform 2）读 018 GlobalSettingVM 按门店保存的系统参数
// （照 021 SelectHYvm 读 HY-SYKZ 的写法，IDSysParameterService，按编码、酒店与门店）。金额不超过限额免密；超过则 isAlert 为 true。-1 的含义首次提交里没有出处，这里按不免密（每次验证密码、不提示）算，
// 参数不存在或不是数字时也如此（即原有流程）。
// platform 取值同 StockUsers.BusinessSource：1 前台（酒店），2 餐饮（044 直接传 BusinessSource，006 传 1）。
using System.Linq;
using MELREVIO.CommonBusiness.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.CommonBusiness.Model
{
    /// <summary>
    /// 会员卡免密支付
    /// </summary>
    public class MemberNoPwdPayment
    {
        /// <summary>
        /// 本次金额是否可免密支付
        /// </summary>
        /// <param name="money">支付金额</param>
        /// <param name="platform">支付平台（1 前台，2 餐饮）</param>
        /// <param name="isAlert">是否因超过单次免密限额而需要密码</param>
        /// <param name="hotelCode">酒店编码</param>
        /// <param name="siteCode">门店编码</param>
        /// <returns>true 免密</returns>
        public static bool IsNoPwdPay(decimal money, short platform, out bool isAlert, string hotelCode, string siteCode)
        {
            isAlert = false;
            var limit = platform == (short)MemberNoPwdPaymentEnum.HubPayment
                ? MELREVIO.CommonWindows.ServerConnect.CommonConnect.SearchSysParameter(new ALMERO.SvcModel.Dining.SysParaModel { SiteCode = siteCode, HotelCode = hotelCode, Code = "HY_DCZFXE" }).FirstOrDefault()?.FirstValue
                : BusinessConnect.SearchHSysConstant(new THSysConstant() { Code = "HY_DCZFXE", HotelCode = hotelCode ?? StockUsers.GetStockUser().HotelCode }).FirstOrDefault()?.FirstValue;
            decimal value;
            if (!decimal.TryParse(limit, out value) || value == -1)
                return false;
            isAlert = money > value;
            return !isAlert;
        }
    }

    /// <summary>
    /// 免密支付平台
    /// </summary>
    public enum MemberNoPwdPaymentEnum : short
    {
        /// <summary>
        /// 餐饮收银
        /// </summary>
        HubPayment = 2
    }

    /// <summary>
    /// 会员密码支付
    /// </summary>
    public class MemberPwdPayment
    {
        /// <summary>
        /// 支付方式
        /// </summary>
        public enum WechatPayType : short
        {
            /// <summary>
            /// 线下消费（前台）
            /// </summary>
            OfflineConsumption = 1
        }
    }
}
