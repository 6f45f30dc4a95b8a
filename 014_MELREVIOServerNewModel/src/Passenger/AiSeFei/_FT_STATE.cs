namespace MELREVIO.Server.NewModel.Passenger.AiSeFei
{
    /// <summary>
    /// -FT-c状态枚举
    /// </summary>
    public enum _FT_STATE
    {
        /// <summary>
        /// 服务请求(Y:是/N:否/R:消息)
        /// </summary>
        FT_STATE_Y_RNO = 0x0000,
        /// <summary>
        /// 服务请求完成(R:消息)
        /// </summary>
        FT_STATE_Y_RGO = 0x0001,
        /// <summary>
        /// 服务请求被驳回(R:消息)
        /// </summary>
        FT_STATE_Y_RHO = 0x0002,
        /// <summary>
        /// 服务请求取消(R:消息)
        /// </summary>
        FT_STATE_Y_RRO = 0x0003,
        /// <summary>
        /// 清扫请求(Y:是/N:否/R:消息)
        /// </summary>
        FT_STATE_Y_QWDR_Y = 0x0004,
        /// <summary>
        /// 清扫请求(N:否)
        /// </summary>
        FT_STATE_Y_QWDR_N = 0x0005,
        /// <summary>
        /// 是否有取件(Y:是)
        /// </summary>
        FT_STATE_Y_QQQJ_Y = 0x0006,
        /// <summary>
        /// 是否由取件(N:否)
        /// </summary>
        FT_STATE_Y_QQQJ_N = 0x0007,
        /// <summary>
        /// 房间没有创建(N:没有/C:清扫中/M:维护)
        /// </summary>
        FT_STATE_W_NCN = 0x0008,
        /// <summary>
        /// 房间未创建
        /// </summary>
        FT_STATE_W_NCM = 0x0009,
        /// <summary>
        /// 房间未创建
        /// </summary>
        FT_STATE_W_NCW = 0x000A,
        /// <summary>
        /// 请勿打扰(Y:是)
        /// </summary>
        FT_STATE_Y_BXX_Y = 0x000B,
        /// <summary>
        /// 请勿打扰(N:否)
        /// </summary>
        FT_STATE_Y_BXX_N = 0x000C,
        /// <summary>
        /// 免打扰(Y:是)
        /// </summary>
        FT_STATE_Y_MEN_Y = 0x000D,
        /// <summary>
        /// 请勿打扰(N:否)
        /// </summary>
        FT_STATE_Y_MEN_N = 0x000E,
        /// <summary>
        /// 服务请求状态(R:消息)
        /// </summary>
        FT_STATE_Y_RGI = 0x000F,
        /// <summary>
        /// 当前请求完成(Y:是)
        /// </summary>
        FT_STATE_Y_RCO_Y = 0x0010,
        /// <summary>
        /// 当前请求完成(N:否)
        /// </summary>
        FT_STATE_Y_RCO_N = 0x0011,
        /// <summary>
        /// 状态集合
        /// </summary>
        FT_STATE_MAX = 0x0012
    }
}
