// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.MenuDishDetailModel），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 套餐明细菜品；价格以分计
    /// </summary>
    [Serializable]
    public class MenuDishDetailModel : BaseViewModel
    {
        /// <summary>
        /// Amount is decimal? here but int? in SelectDishInfoModel. Converting it needs an explicit
        /// cast, which truncates the fraction: (int?)2.7m gives 2. Price beside it is an int? in
        /// cents, so the two fields do not share a type.
        /// </summary>
        private decimal? _amount;
        public decimal? Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        private short? _changeDishType;
        public short? ChangeDishType
        {
            get { return _changeDishType; }
            set { _changeDishType = value; RaisePropertyChanged("ChangeDishType"); }
        }

        private string _dishCode;
        /// <summary>
        /// DishCode, DishName, DishNumber, DishShortName and DishTypeName are stored independently.
        /// Nothing refreshes them from a DishModel, so changing one leaves the others as they were.
        /// </summary>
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

        private string _dishNumber;
        public string DishNumber
        {
            get { return _dishNumber; }
            set { _dishNumber = value; RaisePropertyChanged("DishNumber"); }
        }

        private string _dishShortName;
        public string DishShortName
        {
            get { return _dishShortName; }
            set { _dishShortName = value; RaisePropertyChanged("DishShortName"); }
        }

        private string _dishTypeName;
        public string DishTypeName
        {
            get { return _dishTypeName; }
            set { _dishTypeName = value; RaisePropertyChanged("DishTypeName"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private int? _isAlternative;
        public int? IsAlternative
        {
            get { return _isAlternative; }
            set { _isAlternative = value; RaisePropertyChanged("IsAlternative"); }
        }

        /// <summary>
        /// IsChecked is a bool? with three states and starts null. A test such as IsChecked == true
        /// treats null and false the same way.
        /// </summary>
        private bool? _isChecked;
        public bool? IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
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

        private int? _price;
        public int? Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        /// <summary>
        /// SearchTime is a non-nullable DateTime and holds DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime _searchTime;
        public DateTime SearchTime
        {
            get { return _searchTime; }
            set { _searchTime = value; RaisePropertyChanged("SearchTime"); }
        }

        /// <summary>
        /// SelectedCount and SelloutNum are independent nullable ints. Nothing here keeps
        /// SelectedCount within SelloutNum or within a group's ChoiceCount.
        /// </summary>
        private int? _selectedCount;
        public int? SelectedCount
        {
            get { return _selectedCount; }
            set { _selectedCount = value; RaisePropertyChanged("SelectedCount"); }
        }

        private int? _selloutNum;
        public int? SelloutNum
        {
            get { return _selloutNum; }
            set { _selloutNum = value; RaisePropertyChanged("SelloutNum"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private short? _wxOrderType;
        public short? WxOrderType
        {
            get { return _wxOrderType; }
            set { _wxOrderType = value; RaisePropertyChanged("WxOrderType"); }
        }

        /// <summary>
        /// CodeList is null until assigned; unlike the lists in SelectDishInfoModel, its getter
        /// never creates one. Callers must check for null before Add or Count, and mutating the
        /// list does not call the setter.
        /// </summary>
        private List<string> _codeList;
        public List<string> CodeList
        {
            get { return _codeList; }
            set { _codeList = value; RaisePropertyChanged("CodeList"); }
        }
    }
}
