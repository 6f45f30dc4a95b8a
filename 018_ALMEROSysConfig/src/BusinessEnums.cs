// 补写：首次提交缺少这些枚举（EnumBusinessType、BusinessTypeEnum、EnumUMState、EnumCheckoutState、EnumDiscardFlag、Enums），
// 按调用方（AreaManageViewVM、AddTableManageVM、AddDishMenuManageVM、DishCookTypeManageViewVM、DishCookingManageViewVM、DishImageUploadVM）写出，只含用到的成员。
// 取值按别处同一字段的写法：营业点隶属查询以用户 Id 为 BusinessCode 时各处都传 BusinessType = 1、State = 1（启用）；
// 订单 CheckoutState 0 为未结、DiscardFlag 0 为有效；IsDelete 0 为未删除，IsPackage 1 为是。原枚举的其余成员与取值无从得知。
namespace ALMERO.SysConfig
{
    /// <summary>
    /// 营业点隶属对象类型（BusinessType）
    /// </summary>
    public enum EnumBusinessType : short
    {
        /// <summary>
        /// 用户（以用户 Id 查其营业点）
        /// </summary>
        YD = 1
    }

    /// <summary>
    /// 营业点隶属对象类型（BusinessType），菜品、菜单各界面所用的名字
    /// </summary>
    public enum BusinessTypeEnum : short
    {
        /// <summary>
        /// 用户（以用户 Id 查其营业点）
        /// </summary>
        FOODBIDDD = 1,
        /// <summary>
        /// 用户（以用户 Id 查其营业点）
        /// </summary>
        HR = 1
    }

    /// <summary>
    /// 营业点隶属状态
    /// </summary>
    public enum EnumUMState : int
    {
        /// <summary>
        /// 启用
        /// </summary>
        Open = 1
    }

    /// <summary>
    /// 订单结账状态
    /// </summary>
    public enum EnumCheckoutState : short
    {
        /// <summary>
        /// 未结账
        /// </summary>
        UnPay = 0
    }

    /// <summary>
    /// 订单作废标志
    /// </summary>
    public enum EnumDiscardFlag : short
    {
        /// <summary>
        /// 正常（有效）
        /// </summary>
        Normal = 0
    }

    public class Enums
    {
        /// <summary>
        /// 是否删除
        /// </summary>
        public enum isDeleteEnum
        {
            /// <summary>
            /// 未删除
            /// </summary>
            NoDelete = 0
        }

        /// <summary>
        /// 是否
        /// </summary>
        public enum WhetherEnum
        {
            /// <summary>
            /// 是
            /// </summary>
            True = 1
        }
    }
}
