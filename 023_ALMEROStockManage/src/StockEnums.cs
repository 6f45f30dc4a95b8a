// 补写：首次提交缺少本模块用到的这些枚举与常量类（各 VM 直接以裸名使用，也未 using 任何声明它们的命名空间），
// 按调用方写出，只含用到的成员。取值取自本模块对同一字段直接写的数，无从得知的在各处注明：
// 单据状态 0 未确认、1 已确认、2 取消（EnterWarehouseViewVM、DrawingOutWarehouseVM 的状态筛选，AllotVM 的 OkState/NoState）；
// 仓库状态 1 启用、0 禁用（各处 WarehouseState = 1 只查启用仓库，AllotVM 以 0 判禁用）；供应商 Stop 1 启用（032 SupplierModel）；
// 营业来源 1 酒店（配 TSQX 权限）、2 餐饮（配 CYTSQX 权限），与 036 Constants.BusinessSourceEnum 相同；
// 操作类型取 029 OperateTypeEnum 的值（StockAdjustVM 确认调整单直接传 8 = ConfirmAdjustOperate，AllotVM 取消传 2、反确认传 3）；
// 单位 IsStockCode / IsMainCode 为 1 即是（AddAdjustVM 直接写 1）；订单类型 1 采购单、2 申请单（SelectGoodsVM 字段注释）；
// 选货窗口的单据类型出库类传 0、入库类传 1（其余调用方直接写的数）；付款方式、查询方式取 StockConstants.PayModes2 / SearchModes 的首项。
using MELREVIO.Shared;

namespace ALMERO.StockManage
{
    /// <summary>
    /// 营业来源
    /// </summary>
    public enum BusinessSource
    {
        系统内部 = 1,
        Fandian = 1,
        stock = 1,
        酒店 = 2,
        Toucan = 2,
        cear = 2
    }

    /// <summary>
    /// 营业来源
    /// </summary>
    public enum BusinessSourceConstants
    {
        Hotel = 1,
        Labour = 2
    }

    /// <summary>
    /// 调拨单状态
    /// </summary>
    public enum AllotState : short
    {
        填写单 = 0,
        青菜出库 = 1
    }

    /// <summary>
    /// 调整单状态
    /// </summary>
    public enum AdjustStateEnum
    {
        Save = 0,
        Audit = 1
    }

    /// <summary>
    /// 单据保存状态（保存、审核）
    /// </summary>
    public enum StockStateEnum
    {
        Save = 0,
        Audit = 1
    }

    /// <summary>
    /// 退货单状态
    /// </summary>
    public enum OrderStateEnum : short
    {
        Confirm = 1,
        Cancel = 2
    }

    /// <summary>
    /// 退货单审核状态
    /// </summary>
    public enum YWState
    {
        UnExamine = 0,
        ExamineFinish = 1
    }

    /// <summary>
    /// 退货单确认标志
    /// </summary>
    public enum YWConfirmType
    {
        UnConfirm = 0
    }

    /// <summary>
    /// 领用出仓单状态
    /// </summary>
    public enum DrawingOutState : short
    {
        NotConfirm = 0
    }

    /// <summary>
    /// 仓库状态
    /// </summary>
    public enum StateItemEnum : short
    {
        Confirmed = 1
    }

    /// <summary>
    /// 仓库状态
    /// </summary>
    public enum HotelWarehouseState : short
    {
        StartUsing = 1
    }

    /// <summary>
    /// 启用状态
    /// </summary>
    public enum GoodsState : short
    {
        HALT = 0,
        RUNNING = 1
    }

    /// <summary>
    /// 供应商状态
    /// </summary>
    public enum StateEnum : short
    {
        GeneralState = 1
    }

    /// <summary>
    /// 是否存货单位
    /// </summary>
    public enum GoodsUnitIsStock
    {
        IsSto = 1
    }

    /// <summary>
    /// 是否主单位
    /// </summary>
    public enum GoodsUnitISMain
    {
        IsMain = 1
    }

    /// <summary>
    /// 订单类型（1 采购单，2 申请单）
    /// </summary>
    public enum DbOperationType
    {
        StockPurchase = 1,
        StockApply = 2
    }

    /// <summary>
    /// 选货窗口的单据类型
    /// </summary>
    public enum GoodsSelectStateEnum
    {
        outGoods = 0
    }

    /// <summary>
    /// 窗口操作（与 ViewModel.OperationType 的 Add、Modify 同值）
    /// </summary>
    public enum OperateType
    {
        Add = 0,
        Edit = 1
    }

    /// <summary>
    /// 调整单保存时记入的操作类型
    /// </summary>
    public enum SystemOperationEnum
    {
        Add = (int)OperateTypeEnum.MakeOperate,
        Mod = (int)OperateTypeEnum.UpdateOperate,
        OofO = (int)OperateTypeEnum.ConfirmAdjustOperate
    }

    /// <summary>
    /// 退货单操作流水的操作类型
    /// </summary>
    public enum OrderTypeEnum
    {
        Cancel = (int)OperateTypeEnum.CancelOperate,
        UnConfirm = (int)OperateTypeEnum.ReconfirmOperate,
        Confirm = (int)OperateTypeEnum.ConfirmReturnOutOperate
    }

    /// <summary>
    /// 操作流水的操作类型
    /// </summary>
    public static class YWOperateType
    {
        public const int Add = (int)OperateTypeEnum.MakeOperate;
        public const int Modify = (int)OperateTypeEnum.UpdateOperate;
        public const int Confirm = (int)OperateTypeEnum.ConfirmCheckOperate;
        public const int OperateTypeSave = (int)OperateTypeEnum.MakeOperate;
        public const int OperateTypeModify = (int)OperateTypeEnum.UpdateOperate;
    }

    /// <summary>
    /// 付款方式（StockConstants.PayModes2）
    /// </summary>
    public enum PayModeEnum : short
    {
        PAY = 1
    }

    /// <summary>
    /// 查询方式（StockConstants.SearchModes）
    /// </summary>
    public enum SearchModeEnum : short
    {
        PROVIDER = 1
    }

    /// <summary>
    /// 权限代码
    /// </summary>
    public static class AuthorityCode
    {
        public const string TSQX0082 = "TSQX0082";
        public const string CYTSQX0044 = "CYTSQX0044";
    }

    /// <summary>
    /// 通用状态
    /// </summary>
    public static class CommonEnum
    {
        public enum WarehouseState : short
        {
            Open = 1
        }

        public enum DeleteState : short
        {
            Normal = 0
        }
    }

    /// <summary>
    /// 入库单
    /// </summary>
    public static class StockEnum
    {
        public enum InWarehouseState
        {
            Edite = 0,
            Comfirm = 1
        }
    }
}
