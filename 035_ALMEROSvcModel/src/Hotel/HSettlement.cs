// 补写：首次提交缺少此类（ALMERO.SvcModel.Hotel.HSettlement），成员按调用方（001、009、022、027、044）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Hotel
{
    /// <summary>
    /// 结算方式（付款方式）
    /// </summary>
    [Serializable]
    public class HSettlement : BaseViewModel
    {
        /// <summary>
        /// Each setter below stores the value and then passes the property's own name to
        /// RaisePropertyChanged as a string literal. Renaming a property leaves that literal
        /// unchanged, so both must be edited together.
        /// </summary>
        private string _code;
        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("Code"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// ParentCode is a plain string, not a reference to another HSettlement. Nothing in this
        /// class checks that it matches an existing Code.
        /// </summary>
        private string _parentCode;
        public string ParentCode
        {
            get { return _parentCode; }
            set { _parentCode = value; RaisePropertyChanged("ParentCode"); }
        }
    }
}
