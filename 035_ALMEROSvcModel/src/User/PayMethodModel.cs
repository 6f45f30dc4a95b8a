// 补写：首次提交缺少此类（ALMERO.SvcModel.User.PayMethodModel），成员按调用方（009、022、027、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 付款方式
    /// </summary>
    [Serializable]
    public class PayMethodModel : BaseViewModel
    {
        /// <summary>
        /// Each setter stores the value first and then calls RaisePropertyChanged with a hand-typed
        /// name. There is no equality check, so assigning the same value again still notifies. The
        /// compiler doesn't tie the literal to the property, so a rename must change both.
        /// </summary>
        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// PayCode and PayName are set independently; assigning PayCode doesn't look up or fill
        /// PayName.
        /// </summary>
        private string _payCode;
        public string PayCode
        {
            get { return _payCode; }
            set { _payCode = value; RaisePropertyChanged("PayCode"); }
        }

        private string _payName;
        public string PayName
        {
            get { return _payName; }
            set { _payName = value; RaisePropertyChanged("PayName"); }
        }
    }
}
