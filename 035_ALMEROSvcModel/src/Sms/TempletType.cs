/*
 * Lists numbered template kinds; a member without an explicit value takes the previous value plus
 * one.
 */
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;


namespace ALMERO.SvcModel.Sms
{
    public enum TempletType
    {
        新增会员 = 1,
        会员充值,
        会员消费,
        客人入住,
        会员生日,
        新增单位,
        单位挂账,
        前台换房,
        前台改房价,
        /// <summary>
        /// Explicit 11 leaves 10 unused, since 前台改房价 above is 9.
        /// </summary>
        会员支付 = 11,
        客房_预订短信,//短信模版中指代客房预订消息模版
        客房_预订取消,//短信模版中指代取消客房预订消息模版
        移动门锁,
        普通送券,
        消费返券,
        优惠券到期提醒,
        /// <summary>
        /// Explicit 19 skips 18; 优惠券到期提醒 is 17.
        /// </summary>
        生日送券 = 19,
        充值送券,
        优惠券核销,
        餐饮_预订短信,//短信模版中指代餐饮预订消息模版
        餐饮_预订取消,//短信模版中指代取消餐饮预订消息模版
        积分兑换,
        客人来电,
        微信点餐,
        // 补写：首次提交缺少以下成员，按调用方（012 EditTemplateVm）写出；值接在上面之后，帐户对账两项须相连，服务端的实际值不详
        订单状态 = 27,
        支付,
        结算提醒,
        帐户对账消费记录,
        帐户对账语言培训,

    }
}
