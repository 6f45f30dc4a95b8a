/*
 * Nests the BusinessType enum inside a class, so callers reach it as Bussinesstype.BusinessType,
 * and each member carries an explicit integer code.
 */
namespace MELREVIO.Server.Models.Hotel
{
    public class Bussinesstype
    {
        public enum BusinessType
        {
            /// <summary>
            /// The codes are not contiguous, with gaps such as 7, 14–15, 19 and 24–31, and 32–34
            /// are declared out of order. Never treat the members as a dense range, and keep
            /// existing numbers unchanged when adding members.
            /// </summary>
            集团信息 = 1,
            订单 = 2,
            预定排房 = 3,
            异动 = 4,
            会员 = 5,
            酒店信息 = 6,
            客房信息 = 8,
            会员类型 = 9,
            预定订单 = 10,
            客人档案 = 11,
            营业日报 = 12,
            交班表 = 13,
            房型 = 16,
            已结报表=17,
            历史订单 = 18,
            维修计划 = 20,
            楼栋 = 21,
            订单关系 = 22,
            营业数据初始化 = 23,
            修改阿里订单状态=32,
            上传阿里线下信用住=34,
            入住客户转阿里线下信用住=33,
            修改订单状态=35,
            修改预定间状态=36,
            修改去呼呼订单状态=41,
            上传去哪儿入住信息=42,
            阿里订单更换房型=43,
            房间状态更新=45,
            在线支付与退款=46,
            众荟上行=47,
            积分兑房活动=48,
            积分兑房规则=49,
            积分兑房目标=50,
            阶梯房价=51,
            房间月收入信息=52,
        }
    }
   
}
