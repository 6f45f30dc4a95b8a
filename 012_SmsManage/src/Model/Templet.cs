/*
 * Pairs a template record with separate content text for display; each setter stores its value and
 * raises a change notification with the property's name, so bound views refresh.
 */
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.Models.Sms;

namespace SmsManage.Model
{
    /// <summary>
    /// 模板
    /// </summary>
    public class Templet : BaseViewModel
    {
        string _content;

        public string Content
        {
            get { return _content; }
            set
            {
                // Content is held apart from TsTemplet; setting one does not change the other.
                _content = value;
                RaisePropertyChanged("Content");
            }
        }

        /// <summary>
        /// 模板实体
        /// </summary>
        TSTemplet _tsTemplet;
        public TSTemplet TsTemplet
        {
            get { return _tsTemplet; }
            set
            {
                _tsTemplet = value;
                RaisePropertyChanged("TsTemplet");
            }
        }
    }
}
