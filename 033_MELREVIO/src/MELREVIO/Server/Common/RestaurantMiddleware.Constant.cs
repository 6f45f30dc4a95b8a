/*
 * String-only models for sending a password message with contact, template, time and parameter
 * text, and for reading a code, msg and data reply.
 */
namespace MELREVIO.Server.Common
{
   public class RequestSendPassword
    {
       /// <summary>
       /// 预定人名称
       /// </summary>
      public string contactName { get; set; }
       //预定人手机号码
      public string contactMobile { get; set; }
        //短信模版编号
      public string smsTemplateNo { get; set; }
       //渠道订单时间
      public string timestamp { get; set; }
       //自定义参数，以 key-value 对的形式定义
      public string busParas { get; set; }
        
    }

   /// <summary>
   /// This class shares its name with RequestSendPassword.busParas, which is a string, so an
   /// instance must be turned into text before it can be stored there.
   /// </summary>
   public class busParas
   {
       //酒店编号
       public string hotelId { get; set; }
       //房间编号
       public string roomId { get; set; }
       //密码
       public string password { get; set; }
       //离店时间
       public string checkOutTime { get; set; }
    }
   public class ResponseData
   {
       public string code { get; set; }
       public string msg { get; set; }
       public string data { get; set; }
   }
}
