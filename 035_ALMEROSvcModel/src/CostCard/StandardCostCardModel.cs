// 补写：首次提交缺少此类（ALMERO.SvcModel.CostCard.StandardCostCardModel），成员按调用方（009、018、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.CostCard
{
    /// <summary>
    /// 标准成本卡（菜品的标准成本与毛利率）；金额以分计
    /// </summary>
    [Serializable]
    public class StandardCostCardModel : BaseViewModel
    {
        /// <summary>
        /// Holds a dish's codes, name, unit, price, standard cost and gross profit margin,
        /// alongside a hotel code, a WhereSietCode string, an IsShowHitShelveDish value and a
        /// modifier. Each setter stores the value and then calls RaisePropertyChanged with the
        /// property name, and no field is derived from another.
        /// </summary>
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

        private string _dishTypeCode;
        public string DishTypeCode
        {
            get { return _dishTypeCode; }
            set { _dishTypeCode = value; RaisePropertyChanged("DishTypeCode"); }
        }

        /// <summary>
        /// GrossProfitMargin is stored as an int? and is not recomputed when Price or StandardCost
        /// changes.
        /// </summary>
        private int? _grossProfitMargin;
        public int? GrossProfitMargin
        {
            get { return _grossProfitMargin; }
            set { _grossProfitMargin = value; RaisePropertyChanged("GrossProfitMargin"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// An int? rather than a bool, with no named constants here.
        /// </summary>
        private int? _isShowHitShelveDish;
        public int? IsShowHitShelveDish
        {
            get { return _isShowHitShelveDish; }
            set { _isShowHitShelveDish = value; RaisePropertyChanged("IsShowHitShelveDish"); }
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
        /// StandardCost is kept apart from the StandardCostCardDetail lines; no code here sums the
        /// details into it.
        /// </summary>
        private int? _standardCost;
        public int? StandardCost
        {
            get { return _standardCost; }
            set { _standardCost = value; RaisePropertyChanged("StandardCost"); }
        }

        private string _unitName;
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; RaisePropertyChanged("UnitName"); }
        }

        /// <summary>
        /// The name is used as spelled, and the raised string matches it exactly, so renaming one
        /// without the other breaks the match.
        /// </summary>
        private string _whereSietCode;
        public string WhereSietCode
        {
            get { return _whereSietCode; }
            set { _whereSietCode = value; RaisePropertyChanged("WhereSietCode"); }
        }
    }
}
