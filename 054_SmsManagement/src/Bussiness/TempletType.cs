/*
 * Lists the SMS template kinds as numbered codes; the numbering skips 10, so casting 10 gives an
 * unnamed value.
 */
using MELREVIO.Server.Models;
using Model.RoomModels;
namespace SmsManagement.Bussiness
{
    enum TempletType
    {
        新增会员 = 1,
        会员充值 = 2,
        会员消费 = 3,
        客人入住 = 4,
        会员生日 = 5,
        新增单位 = 6,
        单位挂账 = 7,
        前台换房 = 8,
        前台改房价 = 9,
        会员支付 = 11,
        预定短信 = 12,
        预订取消 = 13,
        移动门锁 = 14
    }
}
