/*
 * Holds one send-status option as a nullable ID and a display name; each setter stores its value
 * and then raises a change notification named after that property, so bound views refresh.
 */
using MELREVIO.Shared.BaseModel;

namespace SmsManage.Model
{
    /// <summary>
    /// 发送状态
    /// </summary>
   public  class SendStatus:BaseViewModel
   {
       private int? _statusId;
       public int? StatusId {
           get { return _statusId; }
           set {
               _statusId = value;
               RaisePropertyChanged("StatusId");
           }
       }
       private string _statusName;
       public string StatusName {
           get { return _statusName; }
           set {
               _statusName = value;
               RaisePropertyChanged("StatusName");
           }
       }
   }
}
