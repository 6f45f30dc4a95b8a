/*
 * Holds an SMS check option made of a State label, a nullable Code and a Type. Each setter stores
 * its value without validation and raises change notification under the literal property name.
 */
using System.Net.Sockets;

using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    public class SmsCheckState : ModelsBase
    {
        private string _state;
        public string State
        {
            get { return _state; }
            set
            {
                _state = value;
                RaisePropertyChanged("State");
            }
        }

        private int? _code;
        /// <summary>
        /// 值
        /// </summary>
        public int? Code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }
        }

        /// <summary>
        /// Type is a string, so the numbered categories in its summary are held as text. Nothing
        /// here restricts it to those values or relates it to Code.
        /// </summary>
        private string _type;

        /// <summary>
        /// 短信修改类别（1.姓名 2.离店日期/住店日期 3.全部）
        /// </summary>
        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }
    }
}
