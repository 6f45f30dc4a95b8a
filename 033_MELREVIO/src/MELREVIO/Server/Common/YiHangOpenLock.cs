/*
 * Two string-only models: a request naming store, room, order, occurrence type and time, and a
 * response with a code and message.
 */
namespace MELREVIO.Server.Common
{
   public class RequestGuangZhouMinYuan
    {
      public string Store { get; set; }
      public string Room { get; set; }
      public string Order { get; set; }
      public string OccurType { get; set; }
      public string OccurTime { get; set; }
    }
   public class ResponseGuaZhouMinYuan
    {

       public string Code { get; set; }
       public string Message { get; set; }
        
    }

}
