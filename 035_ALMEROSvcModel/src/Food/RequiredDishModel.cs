// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.RequiredDishModel），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 必点菜设置；价格以分计
    /// </summary>
    [Serializable]
    public class RequiredDishModel : BaseViewModel
    {
        /// <summary>
        /// Every property uses a backing field and a setter that calls RaisePropertyChanged with a
        /// literal name. There is no equality check, so repeating a value still triggers the call.
        /// </summary>
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// IsEnable is a nullable int, not a bool. A check such as IsEnable == 1 is false for null
        /// as well as for 0.
        /// </summary>
        private int? _isEnable;
        public int? IsEnable
        {
            get { return _isEnable; }
            set { _isEnable = value; RaisePropertyChanged("IsEnable"); }
        }

        // 补写：原写作 int?；027 AccountsOrderVM 把它赋给 YUOrderDishes.IsHitShelve（short?），故改为 short?（018 只以常量 1 赋值）
        private short? _isHitShelve;
        /// <summary>
        /// Because IsHitShelve is short?, it assigns directly to other short? fields such as
        /// SelectDishInfoModel.IsHitShelve. Copying from DishModel.IsHitShelve, which is int?,
        /// needs an explicit (short?) cast, and in an unchecked context 40000 becomes -25536.
        /// </summary>
        public short? IsHitShelve
        {
            get { return _isHitShelve; }
            set { _isHitShelve = value; RaisePropertyChanged("IsHitShelve"); }
        }

        /// <summary>
        /// Price and MemberPrice are separate nullable ints. Nothing here falls back from one to
        /// the other when one is null.
        /// </summary>
        private int? _memberPrice;
        public int? MemberPrice
        {
            get { return _memberPrice; }
            set { _memberPrice = value; RaisePropertyChanged("MemberPrice"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        private int? _price;
        public int? Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        /// <summary>
        /// Nothing here validates RequiredNum or RequiredType, so RequiredNum may arrive as null, 0
        /// or a negative number, and callers must decide how to treat each case.
        /// </summary>
        private int? _requiredNum;
        public int? RequiredNum
        {
            get { return _requiredNum; }
            set { _requiredNum = value; RaisePropertyChanged("RequiredNum"); }
        }

        private int? _requiredType;
        public int? RequiredType
        {
            get { return _requiredType; }
            set { _requiredType = value; RaisePropertyChanged("RequiredType"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// UnitTitle is a plain string copy. It is not linked to any DishUnitModel or DishModel,
        /// and changes to those do not reach it.
        /// </summary>
        private string _unitTitle;
        public string UnitTitle
        {
            get { return _unitTitle; }
            set { _unitTitle = value; RaisePropertyChanged("UnitTitle"); }
        }

        // 补写：首次提交缺少以下成员，按调用方（027 AccountsOrderVM 把必点菜加进点菜明细 YUOrderDishes）写出，类型照 YUOrderDishes 的 DishTypeCode、DishTypeName、IsDelete、IsAllowGive
        private string _typeCode;
        /// <summary>
        /// TypeCode and TypeName are independent strings. Nothing checks that the name belongs to
        /// the code.
        /// </summary>
        public string TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; RaisePropertyChanged("TypeCode"); }
        }

        private string _typeName;
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; RaisePropertyChanged("TypeName"); }
        }

        /// <summary>
        /// IsDelete and IsAllowGive are short?, so they assign directly to other short? fields.
        /// Values coming from DishModel's int? flags need an explicit cast.
        /// </summary>
        private short? _isDelete;
        public short? IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("IsDelete"); }
        }

        private short? _isAllowGive;
        public short? IsAllowGive
        {
            get { return _isAllowGive; }
            set { _isAllowGive = value; RaisePropertyChanged("IsAllowGive"); }
        }
    }
}
