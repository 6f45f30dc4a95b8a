// 补写：首次提交缺少这些枚举和常量类，按调用方（027 的 AccountsOrderVM.*、ConfirmOrderDetailVM、QueryMsgCentreVM、
// QueryConfirmOrderVM、SelectDishVM、AddChangeOrderVM、PayReservationVM、BrushMemCardVM、CardDiscountVM、SelectProtocolUnitVM、
// QueryOperationLogVM、SelfHelpToolForPayVM、QueryShiftWindowViewVM）写出，只含调用到的成员。调用方只写类型名、不带命名空间
// （原 using 行指向的命名空间仓库里都没有），故放在各调用方共同的上级命名空间 ALMERO.FrontManage。
// 数值是服务端/数据库的代码，首次提交里没有定义处；能从本部分别处直接写的数推出的，照那些数取（见各成员注释），
// 推不出的按声明顺序从 1 起取，已在注释中写明“无出处”。
namespace ALMERO.FrontManage
{
    /// <summary>
    /// 餐饮实体相关枚举
    /// </summary>
    public class FoodEntity
    {
        /// <summary>
        /// 菜品标记（DishFlag）。0 单品、10 做法取自 QueryConfirmOrderVM（DishFlag = 0 / DishFlag = 10 //做法）；
        /// 费用与优惠行是 QueryConfirmOrderVM.AddDishReserve 从预订菜里剔除的 3、4、11、12，各自对哪一个无出处，按此分配。
        /// </summary>
        public enum FoodFlag
        {
            单品 = 0,
            打包费 = 3,
            配送费 = 4,
            菜品做法 = 10,
            优惠 = 11,
            系统优惠 = 12
        }

        /// <summary>
        /// 就餐方式（DiningType / WxDiningType）。1 堂食、2 外卖取自 QueryConfirmOrderVM 的就餐方式列表（Value = 1 堂食、Value = 2 外卖），
        /// ConfirmOrderDetailView 按 2 显示外卖的联系人、电话、送餐地址（外卖单开台记为快餐，WxDiningType == 2）。
        /// </summary>
        public enum FoodCostType
        {
            DineIn = 1,
            WaimaiDelivery = 2
        }

        /// <summary>
        /// 微信点餐优惠方式（WxDiscountWay）。加价那一支按折扣率算做法金额，与 QueryConfirmOrderVM 里 WxDiscountWay == 3 的算法相同。
        /// </summary>
        public enum FoodDiscountWayType
        {
            加价 = 3
        }
    }

    /// <summary>
    /// 系统通用枚举
    /// </summary>
    public class SystemEnum
    {
        /// <summary>
        /// 是否（IsGiving、IsGroupDish、IsUndoCheckout、IsLink 等字段，别处直接写 == 1 表示“是”）
        /// </summary>
        public enum Boolean
        {
            False = 0,
            True = 1
        }

        /// <summary>
        /// 会员优惠方式（AccountsOrderVM.OrderDishesLoading：PreferentialWay == 1 //会员价方式为优惠菜品，== 2 //会员价方式为会员卡打折）
        /// </summary>
        public enum PreferentialWay
        {
            MemberPrice = 1,
            DishesDiscount = 2
        }

        /// <summary>
        /// 菜品是否享受会员打折（AccountsOrderVM.OrderDishesLoading：itemOrder.IsDiscount==1）
        /// </summary>
        public enum MemberDish
        {
            True = 1
        }

        /// <summary>
        /// 营销类型（AddReserveVM/OpenTabVM：MarketType == 1 为会员，2 为协议单位）
        /// </summary>
        public enum MarketType
        {
            Membership = 1
        }

        /// <summary>
        /// 会员状态（1 正常，同 MELREVIO.CommonWindows.MemberState；AddReserveVM 查会员用 MemberState = 1）
        /// </summary>
        public enum MemberState
        {
            Normal = 1
        }
    }

    /// <summary>
    /// 附加费类型（OrderSurcharge.Type）。本部分别处直接写的 3（抹零）、5、7（补差价）已占用；
    /// 服务费、最低消费、包厢（场地）费的数无出处，取 1、2、4。servicecharge 与 ServiceFee 是同一种（加的和查的是同一行）。
    /// </summary>
    public enum SurchargeType
    {
        servicecharge = 1,
        ServiceFee = 1,
        MinCharge = 2,
        FieldAccount = 4
    }

    /// <summary>
    /// 费用类型：包厢费与 SurchargeType.FieldAccount 是同一行附加费（AccountsOrderVM.Surcharges 按 FieldAccount 查 AccountsOrderVM.RoomCharge 加的包厢费）
    /// </summary>
    public enum CostTypes
    {
        包厢费 = 4
    }

    /// <summary>
    /// 计费方式（YDBillingMethod.BillingModel），无出处，按 AccountsOrderVM.RoomCharge 中 case 的顺序从 1 起
    /// </summary>
    public enum BillingMode
    {
        按小时计费 = 1,
        以一个时段算 = 2,
        按场次 = 3,
        按时续费 = 4,
        按当日房费 = 5
    }

    /// <summary>
    /// 超时计费方式（YDBillingMethod.OvertimeMode），无出处，从 1 起
    /// </summary>
    public enum OvertimeMode
    {
        逐分钟计费 = 1,
        固定分钟计费 = 2
    }

    /// <summary>
    /// 逐分钟计费时的取整方式（YDBillingMethod.OtMode1Operation），无出处，从 1 起
    /// </summary>
    public enum OtMode1OperationType
    {
        按一小时计费 = 1,
        半小时率 = 2,
        输入正点率 = 3
    }

    /// <summary>
    /// 菜品折扣方式（YUOrderDishes.DiscountWay）。AccountsOrderVM.OrderDishesLoading 会员价写 0、会员卡打折写 3，AccountsOrderVM.WholeDiscountAndWithdrawal 整单打折写 2
    /// </summary>
    public enum DiscountType
    {
        MemberPrice = 0,
        All = 2,
        DishesDiscount = 3
    }

    /// <summary>
    /// 赠送/套菜标记：1 为“是”（AccountsOrderVM.BillTextAndSomeDiscounts 的注释：IsGroupDish == Single //是套菜）
    /// </summary>
    public enum DishesStatus
    {
        Single = 1
    }

    /// <summary>
    /// 赠送标记（IsGiving == 1 为赠送，AccountsOrderVM.OrderLoading 等处）
    /// </summary>
    public enum DishGiftE
    {
        Gift = 1
    }

    /// <summary>
    /// 退菜标记（ReturnDishesFlag == 1 为退菜，AddChangeOrderVM）
    /// </summary>
    public enum CancelDishStatus
    {
        IsCancelDish = 1
    }

    /// <summary>
    /// 红冲标记（Red != 1 为未冲账，AccountsOrderVM.AccountsAndProperties、QueryAccVM）
    /// </summary>
    public enum ReversalState
    {
        YesColor = 1
    }

    /// <summary>
    /// 红冲标记（同 ReversalState；DepositVm：Red.Equals(1)）
    /// </summary>
    public enum Red
    {
        Red = 1
    }

    /// <summary>
    /// 改单（反结账）标记（IsUndoCheckout == 1，AccountsOrderVM.RoomCharge）
    /// </summary>
    public enum OrderModificationFlag
    {
        Modification = 1
    }

    /// <summary>
    /// 预订菜转点菜时的菜品标记（YUReserveDish.DishFlag）。点菜 0、配置（做法）10 同 FoodEntity.FoodFlag；
    /// 剔除的四种取 QueryConfirmOrderVM 做同一转换时剔除的 3、4、11、12，各自对哪一个无出处。
    /// </summary>
    public enum DishFlag
    {
        点菜 = 0,
        辅料 = 3,
        茶位 = 4,
        配置 = 10,
        酒水单 = 11,
        酒水下单 = 12
    }

    /// <summary>
    /// 点菜行的菜品标记（同 DishFlag）
    /// </summary>
    public enum OrderDishFlag
    {
        点菜 = 0,
        配置 = 10
    }

    /// <summary>
    /// 套餐明细行的菜品标记：QueryConfirmOrderVM 同样的明细行写 DishFlag = 9
    /// </summary>
    public enum MenuDishDetailFlag
    {
        单品 = 9
    }

    /// <summary>
    /// 选菜时做法行的菜品标记：做法 10（同 FoodEntity.FoodFlag.菜品做法）
    /// </summary>
    public enum DishFlagEnum
    {
        点菜属性菜品 = 10
    }

    /// <summary>
    /// 叫起状态（QueryConfirmOrderVM 同样的行写 IsWaiting = 0）
    /// </summary>
    public enum WaitingState
    {
        没叫起 = 0
    }

    /// <summary>
    /// 套餐明细的换菜方式（ChangeDishType），无出处，按名称的次序从 0 起（0 为不更换）
    /// </summary>
    public enum MenuDishDetailChangeTypeEnum
    {
        不更换 = 0,
        指定菜 = 1,
        指定类别 = 2,
        全部菜 = 3
    }

    /// <summary>
    /// 选菜窗口的订单类型（SelectDish 的第三个参数）：AddReserveVM 传 1（预订），AddDishVM 传 2，AddChangeOrderVM 传 3（改单，已结账）
    /// </summary>
    public enum OrderTypeEnum
    {
        snac = 2,
        payment = 3
    }

    /// <summary>
    /// 微信订单就餐方式（WxDiningType）：QueryConfirmOrderVM 把 WxDiningType == 2 的记为快餐
    /// </summary>
    public enum OrderType
    {
        外带 = 2
    }

    /// <summary>
    /// 订单来源：QueryConfirmOrderVM 确认微信订单时写 OrderSource = 2
    /// </summary>
    public enum OrderSource
    {
        微信点餐 = 2
    }

    /// <summary>
    /// 营销方式：QueryConfirmOrderVM 确认微信订单时写 MarketType = 1
    /// </summary>
    public enum MarketType
    {
        直接营销 = 1
    }

    /// <summary>
    /// 联单类型：LinkType == 1 为多台联单（AccountsOrderVM.SettleAndRepeal），微信取 2，无出处
    /// </summary>
    public enum LinkTypes
    {
        微信 = 2
    }

    /// <summary>
    /// 打印格式（PrintFormat）：76 为 1、58 为 0、A4 为 2（AccountsOrderVM.SettleAndRepeal、QueryAccVM 直接写的数）
    /// </summary>
    public enum PrintFormat
    {
        Print58 = 0,
        Print76 = 1,
        PrintA4 = 2
    }

    /// <summary>
    /// 纸张（同 PrintFormat：窄 58 为 0、宽 76 为 1、A4 为 2）
    /// </summary>
    public enum PaperStyle
    {
        Narrow = 0,
        Wide = 1,
        A4 = 2
    }

    /// <summary>
    /// 打印宽度（同 PrintFormat）
    /// </summary>
    public enum PrintModel
    {
        Width57 = 0,
        Width76 = 1,
        A4 = 2
    }

    /// <summary>
    /// 打印还是预览（AddChangeOrderVM.PrintFunc 的参数，交给服务端生成打印数据），无出处，从 1 起
    /// </summary>
    public enum PrintSwitch
    {
        Print = 1,
        PrintPreview = 2
    }

    /// <summary>
    /// 账务状态：0 挂账账务，1 已结账账务，2 未结账账务，3 输单账务（PayReservationView 的注释）
    /// </summary>
    public enum CheckoutState
    {
        ALREADY_CHECKOUT = 1
    }

    /// <summary>
    /// 账务状态（同 CheckoutState）：未提交即未结账账务 2
    /// </summary>
    public enum AccountCheckOutEnum
    {
        NoSubmit = 2
    }

    /// <summary>
    /// 会员状态：1 正常、2 挂失、3 注销（同 MELREVIO.CommonWindows.MemberState）
    /// </summary>
    public enum EMemberState
    {
        已启用 = 1,
        已挂失 = 2,
        已注销 = 3
    }

    /// <summary>
    /// 预订状态：0 未到、1 已到、2 取消（ReserveManageVM）之外的一种，取 3，无出处
    /// </summary>
    public enum ReserveState
    {
        暂时锁定 = 3
    }

    /// <summary>
    /// 账单设置状态：别处查可用的账单设置都写 State = 0（AccountDetailVM、QueryConfirmOrderVM）
    /// </summary>
    public enum BillSetState
    {
        UseAble = 0
    }

    /// <summary>
    /// 通用状态（同 BillSetState：0 正常）
    /// </summary>
    public enum CommonState
    {
        正常 = 0
    }

    /// <summary>
    /// 通用状态（打印数据的 CanPrint，取 0 同 CommonState.正常，无出处）
    /// </summary>
    public enum EnumStatus
    {
        正常 = 0
    }

    /// <summary>
    /// 协议单位是否禁用：0 为未禁用（GuaVM 同样的查询写 IsDisable = 0）
    /// </summary>
    public enum IsDisableEnum
    {
        IsEnable = 0
    }

    /// <summary>
    /// 协议单位是否可挂账：GuaVM 同样的查询写 IsCanGua = 0
    /// </summary>
    public enum IsCanGuaEnum
    {
        IsEnable = 0
    }

    /// <summary>
    /// 协议单位是否已审核：1（019 SelectDWVm：只查已审核的单位 IsAuditing = 1）
    /// </summary>
    public enum IsBusinessEnum
    {
        IsSureed = 1
    }

    /// <summary>
    /// 操作日志类型（YUOperation.LogType），无出处，从 1 起
    /// </summary>
    public enum OperationLogType
    {
        OperateLog = 1,
        UnusualLog = 2
    }

    /// <summary>
    /// 第三方支付入账的账户类型（HotelConnect.SaveAccountForThirdPay 的 groupType），无出处，
    /// 按营销类型的次序（1 会员、2 单位）取，酒店账 3
    /// </summary>
    public enum AccoutTpye
    {
        UserAccount = 1,
        UnitAccout = 2,
        HotelAccount = 3
    }

    /// <summary>
    /// 选择客户窗口（021 SelectCustomer）的客户状态：GuestState.State / StateList 是 int，故为常量。
    /// AddReserveVM 为同样的用途传 State = 4, StateList = { 4, 2 }（021 SelectCustomerVm：4 会员、2 单位）
    /// </summary>
    public static class CustomStateJugment
    {
        public const int Checkouted = 4;
        public const int Maintenance = 2;
    }

    /// <summary>
    /// 选择客户窗口的用途（GuestState.UseType）：AddReserveVM 为同样的用途传 UseType = 0
    /// </summary>
    public static class QueryCustomUserType
    {
        public const int ForQueryCustoms = 0;
    }

    /// <summary>
    /// 打印模板：FrontRealPrint.FrontPrint 按模板名（渲染器类名）选渲染器
    /// </summary>
    public static class PrintTemplateController
    {
        public enum PrintTemplateTypeValue
        {
            ShiftRenderer
        }
    }
}
