/*
 * Pairs a field record with a check flag for checkbox lists; each setter stores its value and then
 * raises a change notification named after that property.
 */
using MELREVIO.Server.Models.Sms;
using MELREVIO.Shared.BaseModel;

namespace SmsManage.Model
{
    /// <summary>
    /// 字段复选
    /// </summary>
    public class SmsField : BaseViewModel
    {
        /// <summary>
        /// 复选状态
        /// </summary>
        bool _isCheck = false;

        /// <summary>
        /// Starts false, so every wrapped field begins unchecked until the user or code sets it.
        /// </summary>
        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                _isCheck = value;
                RaisePropertyChanged("IsCheck");
            }
        }

        /// <summary>
        /// 字段实体
        /// </summary>
        TSField _tsField;
        public TSField TsField
        {
            get { return _tsField; }
            set
            {
                _tsField = value;
                RaisePropertyChanged("TsField");
            }
        }
    }
}
