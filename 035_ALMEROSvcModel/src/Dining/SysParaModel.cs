// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.SysParaModel），成员按调用方（009、017、018、021、022、027、042、044）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 餐饮系统参数（按参数编码取值）
    /// </summary>
    [Serializable]
    public class SysParaModel : BaseViewModel
    {
        /// <summary>
        /// Backing fields hold values directly. The properties add no validation or conversion, so
        /// whatever a caller or deserializer assigns, null included, is returned unchanged.
        /// </summary>
        private int? _canMod;
        /// <summary>
        /// CanMod is nullable, so a record without a value reads back as null rather than 0, and
        /// code comparing it must handle the null case.
        /// </summary>
        public int? CanMod
        {
            get { return _canMod; }
            // Each setter assigns the field first and then calls RaisePropertyChanged with the
            // property name as a literal string, so a listener that reads the property sees the
            // new value. Renaming a property without updating its string leaves the notification
            // under the old name.
            set { _canMod = value; RaisePropertyChanged("CanMod"); }
        }

        private string _code;
        public string Code
        {
            get { return _code; }
            // There is no equality check, so assigning the same value again still raises the
            // notification.
            set { _code = value; RaisePropertyChanged("Code"); }
        }

        private string _controlType;
        public string ControlType
        {
            get { return _controlType; }
            set { _controlType = value; RaisePropertyChanged("ControlType"); }
        }

        private string _firstValue;
        public string FirstValue
        {
            get { return _firstValue; }
            set { _firstValue = value; RaisePropertyChanged("FirstValue"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// Id is a nullable long, unlike the int? fields beside it, so a record that has not been
        /// given an Id holds null.
        /// </summary>
        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// IsLink is int? here, while TableStateModel declares IsLink as short?, so copying between
        /// the two needs an explicit conversion.
        /// </summary>
        private int? _isLink;
        public int? IsLink
        {
            get { return _isLink; }
            set { _isLink = value; RaisePropertyChanged("IsLink"); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private string _parentCode;
        public string ParentCode
        {
            get { return _parentCode; }
            set { _parentCode = value; RaisePropertyChanged("ParentCode"); }
        }

        private int? _parentTab;
        public int? ParentTab
        {
            get { return _parentTab; }
            set { _parentTab = value; RaisePropertyChanged("ParentTab"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        private string _secondValue;
        public string SecondValue
        {
            get { return _secondValue; }
            set { _secondValue = value; RaisePropertyChanged("SecondValue"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private int? _sort;
        public int? Sort
        {
            get { return _sort; }
            set { _sort = value; RaisePropertyChanged("Sort"); }
        }

        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; RaisePropertyChanged("Type"); }
        }

        /// <summary>
        /// ThirdValue is a plain string like FirstValue and SecondValue. Nothing in the class ties
        /// the three together or checks them against ControlType.
        /// </summary>
        private string _thirdValue;
        public string ThirdValue
        {
            get { return _thirdValue; }
            set { _thirdValue = value; RaisePropertyChanged("ThirdValue"); }
        }
    }
}
