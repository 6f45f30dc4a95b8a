/*
 * Carries a verification result as state text, a nullable numeric code and type text. Each setter
 * stores its value and then raises a change notification with the property's name, so any bound
 * view updates at once.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace SmsManage.Model
{
    /// <summary>
    /// 短信验证传递实体
    /// </summary>
    public class SmsCheckState:BaseViewModel
    {
        /// <summary>
        /// 状态
        /// </summary>
        string _state;

        public string State
        {
            get { return _state; }
            set
            {
                _state = value;
                RaisePropertyChanged("State");
            }
        }

        /// <summary>
        /// 代码
        /// </summary>
        int? _code;

        /// <summary>
        /// Nullable, so a null code stays distinct from a code of zero.
        /// </summary>
        public int? Code
        {
            get { return _code; }
            set {
                _code = value;
                RaisePropertyChanged("Code");
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        string _type;

        public string Type
        {
            get { return _type; }
            set {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }

        
    }
}
