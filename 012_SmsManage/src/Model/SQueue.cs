/*
 * Pairs a queued message record with a display name for binding; setting either property stores
 * the value and raises a change notification with that property's name.
 */
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.Models.Sms;

namespace SmsManage.Model
{
    /// <summary>
    /// 短信队列
    /// </summary>
    public class SQueue : BaseViewModel
    {
        //名称
        string _temName;

        public string TemName
        {
            get { return _temName; }
            set
            {
                _temName = value;
                RaisePropertyChanged("TemName");
            }
        }

        /// <summary>
        /// 队列实体
        /// </summary>
        TSQueue _tsQueue;
        public TSQueue TsQueue
        {
            get { return _tsQueue; }
            set
            {
                // Only replacing the whole record raises TsQueue; edits to fields of the held
                // record do not pass through this setter.
                _tsQueue = value;
                RaisePropertyChanged("TsQueue");
            }
        }
    }
}
