namespace MarketingManagement.MarketingModel
{
    /// <summary>
    /// 活动类型
    /// </summary>
    enum EventTypeEnums
    {
        /// <summary>
        /// 积分换房活动
        /// </summary>
        积分换房活动 = 1,

        /// <summary>
        /// 房价活动
        /// </summary>
        房价活动 = 2
    }
    /// <summary>
    /// 客户类型
    /// </summary>
    enum CustomerTypeEnum
    {
        /// <summary>
        /// These values may be persisted or compared as integers, so existing numbers should not be
        /// renumbered.
        /// </summary>
        会员 = 1,
        单位 = 2,
        中介 = 3,
        /// <summary>
        /// 会员类型
        /// </summary>
        会员类型 = 4
    }
    
    /// <summary>
    /// 活动对象
    /// </summary>
    enum EventTargetEnum
    {
        /// <summary>
        /// 指定会员
        /// </summary>
        指定会员 = 1,
        /// <summary>
        /// 指定单位
        /// </summary>
        指定单位 = 2,
        /// <summary>
        /// 指定中介
        /// </summary>
        指定中介 = 3,
        /// <summary>
        /// 全部会员
        /// </summary>
        全部会员 = 4,
        /// <summary>
        /// 全部单位
        /// </summary>
        全部单位 = 5,
        /// <summary>
        /// 全部中介
        /// </summary>
        全部中介 = 6,
        /// <summary>
        /// 全部客户
        /// </summary>
        全部客户 = 7,
        /// <summary>
        /// 全部散客
        /// </summary>
        全部散客 = 8        
    }
    /// <summary>
    /// 活动状态
    /// </summary>
    enum EventStateEnum
    {
        /// <summary>
        /// Zero means no filter here, so it must never be stored as an actual event state.
        /// </summary>
        全部 = 0,
        当前生效 = 1,
        未过期 = 2,
        已过期 = 3
    }
    /// <summary>
    /// 活动启用状态
    /// </summary>
    enum EventEnbaleEnum
    {
        /// <summary>
        /// Zero means no filter, matching the state enum above; stored enable flags use only 1 or
        /// 2.
        /// </summary>
        全部 = 0,
        启用 = 1,
        禁用 = 2,         
    }
    /// <summary>
    /// 入住类型
    /// </summary>
    enum CheckInTypeEnums
    {
        全天房 = 1,
        钟点房 = 2,
        特殊房 = 3        
    }

    
}
