namespace MELREVIO.Server.NewModel.TelVerifyLogin
{
   /// <summary>
   /// This is the staff record for phone login. secret is the random value sent when asking for the
   /// verification code.
   /// </summary>
   public class UserInfo
    {
       /// <summary>
       /// 随机数用于获取验证码
       /// </summary>
       public string secret { get; set; }
       /// <summary>
       /// 门店编码
       /// </summary>
       public string hotelCode { get; set; }
       /// <summary>
       /// 连锁编码
       /// </summary>
       public string groupCode { get; set; }
       /// <summary>
       /// 手机号码
       /// </summary>
       public string telPhone { get; set; }
       /// <summary>
       /// 姓名
       /// </summary>
       public string name { get; set; }
       /// <summary>
       /// 员工职位
       /// </summary>
       public string profession { get; set; }
       /// <summary>
       /// 门店名称
       /// </summary>
       public string hotelName { get; set; }
    }
}
