// 补写：首次提交缺少各报表视图用到的这些枚举（视图以裸名或全名使用，仓库里无处声明），按调用方（031 各报表视图）写出，只含用到的成员。
// 取值：营业点类型 1 销售点、隶属对象 店家 1（001 AddUserVM 写 BusinessType = 1“商户角色”）、营业点状态 1 启用（调用方注释“销售点 1”，018 查营业点直接写 BusinessType = 1、State = 1）；
// 订单（就餐）类型 0 散席、1 宴席、2 团餐（本部分 DishStandardCostAnalyzeRptView 直接写的数，027 QueryAccVM 同）；
// 营业来源 爽翼POS 取 2 餐饮（036 Constants.BusinessSourceEnum.CYSource、009 ReportConnect 直接写的 2）；YORN.Y 取 1。
// 客户类别 CT001 散客、CT002 会员、CT003 单位 的数无从得知，按编码尾数取 1、2、3，须与服务端的取值核对。
namespace Report
{
    /// <summary>
    /// 营业点类型
    /// </summary>
    public enum SiteRemoteType
    {
        /// <summary>
        /// 销售点
        /// </summary>
        SiteRemotePoint = 1
    }

    /// <summary>
    /// 营业点状态
    /// </summary>
    public enum SiteMonitorState
    {
        /// <summary>
        /// 营业（启用）
        /// </summary>
        SiteMonitorStateOpen = 1
    }

    /// <summary>
    /// 隶属对象类型
    /// </summary>
    public enum SubjectionBusinessType
    {
        /// <summary>
        /// 店家（用户隶属的营业点）
        /// </summary>
        店家 = 1
    }

    /// <summary>
    /// 启用状态
    /// </summary>
    public enum EnableStatus
    {
        Enable = 1
    }

    /// <summary>
    /// 隶属营业点的取值
    /// </summary>
    public static class EnumList
    {
        /// <summary>
        /// 隶属对象类型
        /// </summary>
        public enum YUBusinessType
        {
            POS = 1
        }

        /// <summary>
        /// 状态
        /// </summary>
        public enum YUState
        {
            Enable = 1
        }
    }

    /// <summary>
    /// 客户类别
    /// </summary>
    public enum MarketClassfyType
    {
        /// <summary>
        /// 散客
        /// </summary>
        CT001 = 1,
        /// <summary>
        /// 会员
        /// </summary>
        CT002 = 2,
        /// <summary>
        /// 单位
        /// </summary>
        CT003 = 3
    }

    /// <summary>
    /// 是否
    /// </summary>
    public enum YORN
    {
        Y = 1
    }
}

namespace ALMERO.SvcModel
{
    /// <summary>
    /// 营业来源
    /// </summary>
    public enum EnumBusinessSource
    {
        爽翼POS = 2
    }
}

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 就餐类型
    /// </summary>
    public enum DinnerType
    {
        /// <summary>
        /// 散席
        /// </summary>
        SCDiner = 0,
        /// <summary>
        /// 宴席
        /// </summary>
        YXDiner = 1,
        /// <summary>
        /// 团餐
        /// </summary>
        TC = 2
    }
}

namespace CY.Order.CommonClass
{
    /// <summary>
    /// 订单类型
    /// </summary>
    public enum OrderType
    {
        散台 = 0,
        宴席 = 1,
        团餐 = 2
    }
}
