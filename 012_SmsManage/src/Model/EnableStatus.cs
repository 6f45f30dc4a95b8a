/*
 * Holds one enable-status option as a nullable ID and a display name; each setter stores its value
 * and then raises a change notification named after that property, so bound views refresh.
 */
using MELREVIO.Shared.BaseModel;

namespace SmsManage.Model
{
    /// <summary>
    /// 启用状态
    /// </summary>
   public class EnableStatus : BaseViewModel
   {
       private int? _enableId;
       public int? EnableId {
           get { return _enableId; }
           set {
               _enableId = value;
               RaisePropertyChanged("EnableId");
           }
       }
       private string _enableName;
       public string EnableName {
           get { return _enableName; }
           set {
               _enableName = value;
               RaisePropertyChanged("EnableName");
           }
       }
   }
}
