namespace MELREVIO.Server.NewModel.TelVerifyLogin
{
  /// <summary>
  /// mobiles is one string. Several numbers go in it separated by commas, in the bracketed form
  /// shown.
  /// </summary>
  public  class VerifyInfo
    {
      /// <summary>
      /// 手机号码 多个手机号码使用英文逗号分号如：[‘18900000000’,’17700000000’]
      /// </summary>
     
      public string mobiles { get; set; }
      /// <summary>
      /// 验证短信内容
      /// </summary>
      public string content { get; set; }
      
    }
}
