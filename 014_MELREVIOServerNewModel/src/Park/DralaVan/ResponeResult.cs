namespace MELREVIO.Server.NewModel.Park.DralaVan
{
    /// <summary>
    /// 响应数据
    /// </summary>
   public class ResponeResult
    {
       /// <summary>
       /// 酒店商编
       /// </summary>
       public string ID { get; set; }
       /// <summary>
       /// 响应当前日期与时间（ yyyyMMddhhmmss ， 范围为服务器日期正负 15 分钟，如不在设定阀值范围内，将禁止相关收费拦闸系统）
       /// </summary>
       public string date { get; set; }
       /// <summary>
       /// 详见返回码列表，对方根据返回码识别数据是否修改成功
       /// </summary>
       public string code { get; set; }
       /// <summary>
       /// 请求命令名，为 CarInterface 将禁止相关收费拦闸系统，resCar = 更新车辆、resQuick = 更新车辆、resCarPort = 更新车辆 ,车位没足够字段暂定.
       /// </summary>
       public string requestType { get; set; }
       /// <summary>
       /// 保留项
       /// </summary>
       public string CarManage { get; set; }
       /// <summary>
       /// OK/EXCEPTION 请求正确/异常
       /// </summary>
       public string status { get; set; }
    }
}
