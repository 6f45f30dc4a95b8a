// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.SelectDishInfoModel），按调用方（009、018、020、022、027）用到的成员写出，类型参照同名字段的近似模型；
// 做法、套餐明细两个列表调用方直接 Count、Clear、Add，故取时为空即建。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 点菜界面上的一行菜品（含做法、套餐明细）；金额以分计
    /// </summary>
    [Serializable]
    public class SelectDishInfoModel : BaseViewModel
    {
        /// <summary>
        /// Amount, Price, CookAddMoney and SumMoney are stored separately. No property here
        /// computes SumMoney from the others, so any code that changes a quantity or price must
        /// recompute SumMoney itself.
        /// </summary>
        private int? _amount;
        public int? Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        private string _barCode;
        public string BarCode
        {
            get { return _barCode; }
            set { _barCode = value; RaisePropertyChanged("BarCode"); }
        }

        /// <summary>
        /// CookAddMoney is a plain int that starts at 0, while Price is int?. Lifted arithmetic
        /// makes Price + CookAddMoney null whenever Price is null: null + 300 gives null, not 300.
        /// </summary>
        private int _cookAddMoney;
        public int CookAddMoney
        {
            get { return _cookAddMoney; }
            set { _cookAddMoney = value; RaisePropertyChanged("CookAddMoney"); }
        }

        /// <summary>
        /// CookAndDishGuid and MenuAndDetailGuid are plain strings. Nothing here generates, formats
        /// or checks them, so their values come entirely from the caller.
        /// </summary>
        private string _cookAndDishGuid;
        public string CookAndDishGuid
        {
            get { return _cookAndDishGuid; }
            set { _cookAndDishGuid = value; RaisePropertyChanged("CookAndDishGuid"); }
        }

        private string _cookAndRemark;
        public string CookAndRemark
        {
            get { return _cookAndRemark; }
            set { _cookAndRemark = value; RaisePropertyChanged("CookAndRemark"); }
        }

        /// <summary>
        /// The getter creates and stores an empty list on first read, without calling
        /// RaisePropertyChanged. This means Count, Clear and Add never meet null. Assigning null
        /// resets the field, and the next read creates a fresh empty list. Items are
        /// SelectDishInfoModel instances, so rows can nest, and nothing here limits the depth.
        /// </summary>
        private List<SelectDishInfoModel> _cookList;
        public List<SelectDishInfoModel> CookList
        {
            get { return _cookList ?? (_cookList = new List<SelectDishInfoModel>()); }
            set { _cookList = value; RaisePropertyChanged("CookList"); }
        }

        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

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

        private string _dishNumber;
        public string DishNumber
        {
            get { return _dishNumber; }
            set { _dishNumber = value; RaisePropertyChanged("DishNumber"); }
        }

        private string _dishTypeCode;
        public string DishTypeCode
        {
            get { return _dishTypeCode; }
            set { _dishTypeCode = value; RaisePropertyChanged("DishTypeCode"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// IsChecked is a bool? and starts null, unlike DishModel's plain bool, which starts false.
        /// </summary>
        private bool? _isChecked;
        public bool? IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }

        /// <summary>
        /// IsDelete and IsHitShelve are short?, matching RequiredDishModel, so assigning between
        /// the two compiles directly. Values copied from DishModel's int? fields need an explicit
        /// cast.
        /// </summary>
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

        private int? _isPackage;
        public int? IsPackage
        {
            get { return _isPackage; }
            set { _isPackage = value; RaisePropertyChanged("IsPackage"); }
        }

        /// <summary>
        /// IsShowDetail is a plain bool that starts false. Unlike the nullable flags, it cannot be
        /// null.
        /// </summary>
        private bool _isShowDetail;
        public bool IsShowDetail
        {
            get { return _isShowDetail; }
            set { _isShowDetail = value; RaisePropertyChanged("IsShowDetail"); }
        }

        /// <summary>
        /// IsTemporary is a plain int that starts at 0. Copying DishModel.IsTemporary, an int?,
        /// needs a cast that throws InvalidOperationException on null, or GetValueOrDefault(),
        /// which yields 0.
        /// </summary>
        private int _isTemporary;
        public int IsTemporary
        {
            get { return _isTemporary; }
            set { _isTemporary = value; RaisePropertyChanged("IsTemporary"); }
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

        /// <summary>
        /// MenuDishDetail follows the same create-on-read rule as CookList but is a separate list
        /// object. Clearing or replacing one list leaves the other untouched, and adding items does
        /// not call either setter.
        /// </summary>
        private List<SelectDishInfoModel> _menuDishDetail;
        public List<SelectDishInfoModel> MenuDishDetail
        {
            get { return _menuDishDetail ?? (_menuDishDetail = new List<SelectDishInfoModel>()); }
            set { _menuDishDetail = value; RaisePropertyChanged("MenuDishDetail"); }
        }

        /// <summary>
        /// OrderNum and OrderNumber are two independent fields. Setting one does not update the
        /// other.
        /// </summary>
        private int? _orderNum;
        public int? OrderNum
        {
            get { return _orderNum; }
            set { _orderNum = value; RaisePropertyChanged("OrderNum"); }
        }

        private int? _orderNumber;
        public int? OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; RaisePropertyChanged("OrderNumber"); }
        }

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

        private int? _selloutNum;
        public int? SelloutNum
        {
            get { return _selloutNum; }
            set { _selloutNum = value; RaisePropertyChanged("SelloutNum"); }
        }

        private string _shortName;
        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; RaisePropertyChanged("ShortName"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// SumMoney is a stored int? in cents. It is not kept in step with Price, Amount or
        /// CookAddMoney.
        /// </summary>
        private int? _sumMoney;
        public int? SumMoney
        {
            get { return _sumMoney; }
            set { _sumMoney = value; RaisePropertyChanged("SumMoney"); }
        }

        private string _typeName;
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; RaisePropertyChanged("TypeName"); }
        }

        private string _unitTitle;
        public string UnitTitle
        {
            get { return _unitTitle; }
            set { _unitTitle = value; RaisePropertyChanged("UnitTitle"); }
        }

        /// <summary>
        /// WxDiscount, WxDiscountMoney and WxDiscountWay are three independent values. Nothing here
        /// derives WxDiscountMoney from the other two, or checks that they agree.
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
