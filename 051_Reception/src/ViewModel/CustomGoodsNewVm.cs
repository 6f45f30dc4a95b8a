/*
 * Holds the editing state for one commodity sold as a custom item. The constructor takes the
 * chosen TWCommodityClinet, resets its quantity and CustomPrice, and derives two flags from the
 * commodity's own settings: IsPrice follows IsBargainingPrice and Employycheck follows
 * IsEmployeePrice. Toggling Bargaining later rewrites CustomPrice on that same commodity object,
 * so the view and the caller share one instance and see the same values. TWCommodityList and
 * IsEmployeePrice are only stored here and raised for binding.
 */
using MELREVIO.Server.Models.Depot;
using Model;
using Model.DepotModels;
using Model.UserModels;
using System;
using System.Collections.ObjectModel;

namespace Reception.ViewModel
{
    /// <summary>
    /// 自定义商品
    /// </summary>
    public class CustomGoodsNewVm : Common.ViewModelBase.BaseViewModel
    {
        /// <summary>
        /// Bound flag kept apart from the commodity's own IsEmployeePrice number; the constructor
        /// does not set it, so it starts false.
        /// </summary>
        bool _IsEmployeePrice;

        public bool IsEmployeePrice
        {
            get { return _IsEmployeePrice; }
            set { _IsEmployeePrice = value; RaisePropertyChanged("IsEmployeePrice"); }
        }

        public CustomGoodsNewVm(TWCommodityClinet selectTWCommodity)
        {
            SelectTWCommodity = selectTWCommodity;
            // The caller's commodity object is changed in place: its quantity starts at 1 each
            // time this view model is built, whatever it held before.
            SelectTWCommodity.CustomNum = 1;
            IsPrice = false;
            Employycheck = true;
            // Only the value 1 enables bargaining; any other value, including 0, leaves IsPrice
            // false.
            if (selectTWCommodity.IsBargainingPrice == 1)
            {
                IsPrice = true;
            }
            // Only 0 turns the employee-price option off; any other value keeps it on.
            if (selectTWCommodity.IsEmployeePrice == 0)
            {
                Employycheck = false;
            }
            // A missing sale price becomes 0. Math.Round uses banker's rounding by default, so
            // 12.345 becomes 12.34.
            SelectTWCommodity.CustomPrice = Math.Round(Convert.ToDecimal(selectTWCommodity.SalePrice ?? 0), 2);
        }

        TWCommodityClinet _selectTWCommodity;
        /// <summary>
        /// 当前选中商品类
        /// </summary>
        public TWCommodityClinet SelectTWCommodity
        {
            get
            {
                if (_selectTWCommodity == null)
                {
                    _selectTWCommodity = new TWCommodityClinet();
                }
                return _selectTWCommodity;
            }
            set { _selectTWCommodity = value; RaisePropertyChanged("SelectTWCommodity"); }
        }

        ObservableCollection<TWCommodity> _TWCommodityList;
        /// <summary>
        /// 商品列表
        /// </summary>
        public ObservableCollection<TWCommodity> TWCommodityList
        {
            get
            {
                if (_TWCommodityList == null)
                {
                    _TWCommodityList = new ObservableCollection<TWCommodity>();
                }
                return _TWCommodityList;
            }
            set { _TWCommodityList = value; RaisePropertyChanged("TWCommodityList"); }
        }

      
        public bool _isprice;
        public bool IsPrice
        {
            get { return _isprice; }
            set { _isprice = value;RaisePropertyChanged("IsPrice"); }
        }

        /// <summary>
        /// 是否议价
        /// </summary>
        public bool _bargaining;
        public bool Bargaining
        {
            // Setting this property sets CustomPrice: the employee price while bargaining is on,
            // otherwise the sale price, rounded to two places.
            get 
            {
                return _bargaining;
            }
            set
            {
                _bargaining = value;
                if (_bargaining)
                {
                    // Unlike the sale-price branch below, no fallback to 0 is applied to
                    // EmployeePrice before conversion.
                    SelectTWCommodity.CustomPrice = Math.Round(Convert.ToDecimal(SelectTWCommodity.EmployeePrice), 2);
                }
                else
                {
                    SelectTWCommodity.CustomPrice = Math.Round(Convert.ToDecimal(SelectTWCommodity.SalePrice ?? 0), 2);
                }
                RaisePropertyChanged(" Bargaining");
            }
        }

        /// <summary>
        /// 员工价
        /// </summary>
        public bool _Employycheck;
        public bool Employycheck
        {
            get { return _Employycheck; }
            set
            {
                _Employycheck = value;
                RaisePropertyChanged("Employycheck");
            }
        }
    }
}
