// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.DishModel），成员按调用方（009、018、020、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 菜品；价格以分计
    /// </summary>
    [Serializable]
    public class DishModel : BaseViewModel
    {
        /// <summary>
        /// Every property below follows one shape. A private backing field is returned unchanged by
        /// the getter. The setter stores the new value and then calls the inherited
        /// RaisePropertyChanged with the property name as a string literal. Nothing compares the
        /// old and new values, so assigning the same value again still makes the call.
        /// </summary>
        private string _barCode;
        public string BarCode
        {
            get { return _barCode; }
            // The compiler does not tie the literal "BarCode" to the property. Renaming the
            // property without editing the string leaves the two out of step, and the same holds
            // for every setter in this class.
            set { _barCode = value; RaisePropertyChanged("BarCode"); }
        }

        private string _chefId;
        public string ChefId
        {
            get { return _chefId; }
            set { _chefId = value; RaisePropertyChanged("ChefId"); }
        }

        /// <summary>
        /// Costprice, Price, MemberPrice, EasyMenuFullPrice and MinConsume are nullable ints, so
        /// null and 0 are distinct states: null means nothing was assigned, and 0 is an explicit
        /// zero. Being ints, they top out at 2,147,483,647 cents, about 21.47 million in whole
        /// units.
        /// </summary>
        private int? _costprice;
        public int? Costprice
        {
            get { return _costprice; }
            set { _costprice = value; RaisePropertyChanged("Costprice"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        private string _dishCharacter;
        public string DishCharacter
        {
            get { return _dishCharacter; }
            set { _dishCharacter = value; RaisePropertyChanged("DishCharacter"); }
        }

        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        private string _dishImageName;
        public string DishImageName
        {
            get { return _dishImageName; }
            set { _dishImageName = value; RaisePropertyChanged("DishImageName"); }
        }

        /// <summary>
        /// DishImageSource holds a WPF BitmapImage, so this model needs the WPF imaging assembly. A
        /// BitmapImage that has not been frozen can only be used on the thread that created it, so
        /// set it on the UI thread or freeze it first.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage _dishImageSource;
        public System.Windows.Media.Imaging.BitmapImage DishImageSource
        {
            get { return _dishImageSource; }
            set { _dishImageSource = value; RaisePropertyChanged("DishImageSource"); }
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

        /// <summary>
        /// The setter stores the array reference it is given. Writing into the array's elements
        /// never goes through the setter and makes no RaisePropertyChanged call; only assigning a
        /// whole new array does.
        /// </summary>
        private byte[] _dishPhotoByte;
        public byte[] DishPhotoByte
        {
            get { return _dishPhotoByte; }
            set { _dishPhotoByte = value; RaisePropertyChanged("DishPhotoByte"); }
        }

        private string _dishSummary;
        public string DishSummary
        {
            get { return _dishSummary; }
            set { _dishSummary = value; RaisePropertyChanged("DishSummary"); }
        }

        private int? _dishTaste;
        public int? DishTaste
        {
            get { return _dishTaste; }
            set { _dishTaste = value; RaisePropertyChanged("DishTaste"); }
        }

        /// <summary>
        /// Code and display-name pairs are independent fields: DishTypeCode and TypeName, Goods and
        /// GoodsName, Warehouse and WarehouseName. Setting one does not update its partner, so code
        /// that changes a code must set the matching name itself.
        /// </summary>
        private string _dishTypeCode;
        public string DishTypeCode
        {
            get { return _dishTypeCode; }
            set { _dishTypeCode = value; RaisePropertyChanged("DishTypeCode"); }
        }

        private int? _easyMenuFullPrice;
        public int? EasyMenuFullPrice
        {
            get { return _easyMenuFullPrice; }
            set { _easyMenuFullPrice = value; RaisePropertyChanged("EasyMenuFullPrice"); }
        }

        /// <summary>
        /// Nothing here creates this list, so FilesList is null until assigned and must be checked
        /// before Count or Add. Adding or removing items does not pass through the setter and
        /// raises nothing for FilesList.
        /// </summary>
        private List<DishImageFilesModel> _filesList;
        public List<DishImageFilesModel> FilesList
        {
            get { return _filesList; }
            set { _filesList = value; RaisePropertyChanged("FilesList"); }
        }

        private string _goods;
        public string Goods
        {
            get { return _goods; }
            set { _goods = value; RaisePropertyChanged("Goods"); }
        }

        private string _goodsName;
        public string GoodsName
        {
            get { return _goodsName; }
            set { _goodsName = value; RaisePropertyChanged("GoodsName"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// Id is the only long here and starts null, so code must check HasValue before reading
        /// Value.
        /// </summary>
        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// The Is… members are nullable ints, not bools, so they can hold any int as well as null.
        /// Readers must compare with the exact value they expect. For example, IsDelete == 1 is
        /// false both for 0 and for null, because a lifted comparison with null is always false.
        /// </summary>
        private int? _isDelete;
        public int? IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("IsDelete"); }
        }

        private int? _isDifferencePrice;
        public int? IsDifferencePrice
        {
            get { return _isDifferencePrice; }
            set { _isDifferencePrice = value; RaisePropertyChanged("IsDifferencePrice"); }
        }

        private int? _isDiscount;
        public int? IsDiscount
        {
            get { return _isDiscount; }
            set { _isDiscount = value; RaisePropertyChanged("IsDiscount"); }
        }

        private int? _isGiving;
        public int? IsGiving
        {
            get { return _isGiving; }
            set { _isGiving = value; RaisePropertyChanged("IsGiving"); }
        }

        /// <summary>
        /// IsHitShelve is int? here but short? in RequiredDishModel and SelectDishInfoModel.
        /// Copying it to those models needs an explicit (short?) cast, and in an unchecked context
        /// a value outside the short range wraps, for example 40000 becomes -25536.
        /// </summary>
        private int? _isHitShelve;
        public int? IsHitShelve
        {
            get { return _isHitShelve; }
            set { _isHitShelve = value; RaisePropertyChanged("IsHitShelve"); }
        }

        private int? _isOutwarehouse;
        public int? IsOutwarehouse
        {
            get { return _isOutwarehouse; }
            set { _isOutwarehouse = value; RaisePropertyChanged("IsOutwarehouse"); }
        }

        private int? _isPackage;
        public int? IsPackage
        {
            get { return _isPackage; }
            set { _isPackage = value; RaisePropertyChanged("IsPackage"); }
        }

        /// <summary>
        /// IsTemporary is int? here but a plain int in SelectDishInfoModel. Copying it needs either
        /// a cast, which throws InvalidOperationException when the value is null, or
        /// GetValueOrDefault(), which turns null into 0.
        /// </summary>
        private int? _isTemporary;
        public int? IsTemporary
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

        private int? _memberPoint;
        public int? MemberPoint
        {
            get { return _memberPoint; }
            set { _memberPoint = value; RaisePropertyChanged("MemberPoint"); }
        }

        private int? _memberPrice;
        public int? MemberPrice
        {
            get { return _memberPrice; }
            set { _memberPrice = value; RaisePropertyChanged("MemberPrice"); }
        }

        private int? _minConsume;
        public int? MinConsume
        {
            get { return _minConsume; }
            set { _minConsume = value; RaisePropertyChanged("MinConsume"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        private int? _outNumber;
        public int? OutNumber
        {
            get { return _outNumber; }
            set { _outNumber = value; RaisePropertyChanged("OutNumber"); }
        }

        private string _outUnit;
        public string OutUnit
        {
            get { return _outUnit; }
            set { _outUnit = value; RaisePropertyChanged("OutUnit"); }
        }

        private int? _price;
        public int? Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        private int? _recommendation;
        public int? Recommendation
        {
            get { return _recommendation; }
            set { _recommendation = value; RaisePropertyChanged("Recommendation"); }
        }

        /// <summary>
        /// SearchTime is a non-nullable DateTime, so a new instance holds DateTime.MinValue rather
        /// than null until it is set.
        /// </summary>
        private DateTime _searchTime;
        public DateTime SearchTime
        {
            get { return _searchTime; }
            set { _searchTime = value; RaisePropertyChanged("SearchTime"); }
        }

        private int? _serialNo;
        public int? SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; RaisePropertyChanged("SerialNo"); }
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

        private string _typeName;
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; RaisePropertyChanged("TypeName"); }
        }

        /// <summary>
        /// UnitTitle is a plain string, not a reference to a DishUnitModel. Nothing here keeps it
        /// in step with any unit's UnitTitle.
        /// </summary>
        private string _unitTitle;
        public string UnitTitle
        {
            get { return _unitTitle; }
            set { _unitTitle = value; RaisePropertyChanged("UnitTitle"); }
        }

        private string _warehouse;
        public string Warehouse
        {
            get { return _warehouse; }
            set { _warehouse = value; RaisePropertyChanged("Warehouse"); }
        }

        private string _warehouseName;
        public string WarehouseName
        {
            get { return _warehouseName; }
            set { _warehouseName = value; RaisePropertyChanged("WarehouseName"); }
        }

        private string _whereDishTypeCode;
        public string WhereDishTypeCode
        {
            get { return _whereDishTypeCode; }
            set { _whereDishTypeCode = value; RaisePropertyChanged("WhereDishTypeCode"); }
        }

        private string _whereSietCode;
        public string WhereSietCode
        {
            get { return _whereSietCode; }
            set { _whereSietCode = value; RaisePropertyChanged("WhereSietCode"); }
        }

        private string _whereWxOrderType;
        public string WhereWxOrderType
        {
            get { return _whereWxOrderType; }
            set { _whereWxOrderType = value; RaisePropertyChanged("WhereWxOrderType"); }
        }

        /// <summary>
        /// WxOrderType is a short?, the same type as MenuDishDetailModel.WxOrderType, so the two
        /// can be assigned to each other directly. WhereWxOrderType above is a string and needs a
        /// conversion to go either way.
        /// </summary>
        private short? _wxOrderType;
        public short? WxOrderType
        {
            get { return _wxOrderType; }
            set { _wxOrderType = value; RaisePropertyChanged("WxOrderType"); }
        }

        // 补写：首次提交缺少勾选状态，按调用方（018 DishManageView 的勾选列，010 CheckDataGrid 读写 IsChecked）写出。
        private bool _isChecked;
        /// <summary>
        /// IsChecked is a plain bool that starts false, while MenuDishDetailModel and
        /// SelectDishInfoModel use bool?, which starts null. A test such as IsChecked == true
        /// compiles for all three, but if (!IsChecked) compiles only here, because negating a bool?
        /// yields a bool?.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }
    }
}
