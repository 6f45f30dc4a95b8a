/// <summary>
/// 通用的接口返回值
/// </summary>
public class BaseResp
{
    /// <summary>
    /// 状态
    /// </summary>
    public string retCode { get; set; }
    /// <summary>
    /// 数据
    /// </summary>
    public string data { get; set; }
    /// <summary>
    /// 错误信息
    /// </summary>
    public string reason { get; set; }
}
