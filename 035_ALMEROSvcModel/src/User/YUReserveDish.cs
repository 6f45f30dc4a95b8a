// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUReserveDish），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 预订菜品；金额以分计
    /// </summary>
    [Serializable]
    public class YUReserveDish : BaseViewModel
    {
        /// <summary>
        /// Amount and UnitPrice are plain ints that default to 0, while Price is a nullable int. A
        /// dish object that has not been filled in therefore shows 0 for Amount and UnitPrice but
        /// null for Price.
        /// </summary>
        private int _amount;
        public int Amount
        {
            get { return _amount; }
            // The notification string "Amount" must stay identical to the property name. This
            // holds for every setter in this class, each of which calls RaisePropertyChanged after
            // storing the value, with no equality check.
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        private string _cookAndDishGuid;
        public string CookAndDishGuid
        {
            get { return _cookAndDishGuid; }
            set { _cookAndDishGuid = value; RaisePropertyChanged("CookAndDishGuid"); }
        }

        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        /// <summary>
        /// DishFlag and IsWeighDish are nullable ints, while IsDelete and IsHitShelve are nullable
        /// shorts. Values beyond -32768..32767 cannot be stored in the short ones.
        /// </summary>
        private int? _dishFlag;
        public int? DishFlag
        {
            get { return _dishFlag; }
            set { _dishFlag = value; RaisePropertyChanged("DishFlag"); }
        }

        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        private short? _isDelete;
        public short? IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("IsDelete"); }
        }

        private short? _isHitShelve;
        public short? IsHitShelve
        {
            get { return _isHitShelve; }
            set { _isHitShelve = value; RaisePropertyChanged("IsHitShelve"); }
        }

        private int? _isWeighDish;
        public int? IsWeighDish
        {
            get { return _isWeighDish; }
            set { _isWeighDish = value; RaisePropertyChanged("IsWeighDish"); }
        }

        private string _menuAndDetailGuid;
        public string MenuAndDetailGuid
        {
            get { return _menuAndDetailGuid; }
            set { _menuAndDetailGuid = value; RaisePropertyChanged("MenuAndDetailGuid"); }
        }

        private string _menuCode;
        public string MenuCode
        {
            get { return _menuCode; }
            set { _menuCode = value; RaisePropertyChanged("MenuCode"); }
        }

        private int? _orderNumber;
        public int? OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; RaisePropertyChanged("OrderNumber"); }
        }

        /// <summary>
        /// Price is not computed from UnitPrice or Amount anywhere in this class; each of the three
        /// is set on its own.
        /// </summary>
        private int? _price;
        public int? Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        private string _reserveOrderNo;
        /// <summary>
        /// ReserveOrderNo is a plain string. The class does not enforce that it matches the OrderNo
        /// of any YUReserve, so the caller has to fill it in to link a dish to its reserve.
        /// </summary>
        public string ReserveOrderNo
        {
            get { return _reserveOrderNo; }
            set { _reserveOrderNo = value; RaisePropertyChanged("ReserveOrderNo"); }
        }

        private string _typeCode;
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

        private string _unitName;
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; RaisePropertyChanged("UnitName"); }
        }

        private int _unitPrice;
        /// <summary>
        /// UnitPrice is an int, so its largest value is 2,147,483,647. With the class's unit, 3500
        /// reads as 35.00 in the main unit.
        /// </summary>
        public int UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; RaisePropertyChanged("UnitPrice"); }
        }

        /// <summary>
        /// WxDiscount, WxDiscountMoney and WxDiscountWay are stored independently. None of them is
        /// recomputed when another one changes.
        /// </summary>
        private int? _wxDiscount;
        public int? WxDiscount
        {
            get { return _wxDiscount; }
            set { _wxDiscount = value; RaisePropertyChanged("WxDiscount"); }
        }

        private int? _wxDiscountMoney;
        public int? WxDiscountMoney
        {
            get { return _wxDiscountMoney; }
            set { _wxDiscountMoney = value; RaisePropertyChanged("WxDiscountMoney"); }
        }

        private short? _wxDiscountWay;
        public short? WxDiscountWay
        {
            get { return _wxDiscountWay; }
            set { _wxDiscountWay = value; RaisePropertyChanged("WxDiscountWay"); }
        }
    }
}
