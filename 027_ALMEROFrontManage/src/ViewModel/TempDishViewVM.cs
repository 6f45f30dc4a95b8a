/*
 * Edits the name, amount and price of a temporary dish for one of two callers. OrderType 0 wraps a
 * YUOrderDishes owned by an AccountsOrderVM, and OrderType 1 wraps a SelectDishInfoModel. Each
 * constructor copies the dish into the editable TempDishName, Amount and Price, showing the
 * integer price as a two-decimal string. It also sets whether the name and the price may be edited
 * from the user's role permissions. SetTempDish writes the edits back into the wrapped dish, and
 * IsSellOut checks a type 0 amount against the sell-out records.
 */
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Shared.Utils;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls;
using MELREVIO.Controls.CustomControls;
using ALMERO.SvcModel.Food;
using ALMERO.Services.ServiceConnect;

namespace ALMERO.FrontManage.ViewModel
{
    public class TempDishViewVM : BaseViewModel
    {
        /// <summary>
        /// Fields are filled only for a non-null dish with orderType 0. Otherwise only OrderType
        /// and the two permission flags are set, and _accountsOrderVM stays null.
        /// </summary>
        public TempDishViewVM(YUOrderDishes dishItem,int orderType, AccountsOrderVM accountsOrderVM)
        {
            OrderType = orderType;
            if (dishItem != null&&OrderType==0)
            {
                _accountsOrderVM = accountsOrderVM;
                _orderDishesItem = dishItem;
                OriginalDishName = dishItem.DishName;
                Amount = dishItem.Amount;
                TempDishName = dishItem.DishName;
                // Prices are held as int hundredths: 1250 becomes 12.50 and shows as "12.50".
                Price = Math.Round(((decimal)dishItem.Price / 100), 2).ToString("0.00");
            }
            // The name and price flags each depend on a separate role permission constant checked
            // for the current user.
            DishNameIsEnabled = ALMERO.Common.User.VerifyRolePerm(ALMERO.Common.Constants.CYTSQX0063);
            PriceIsEnabled = ALMERO.Common.User.VerifyRolePerm(ALMERO.Common.Constants.CYTSQX0062);
        }
        public TempDishViewVM(SelectDishInfoModel rserveTempDish, int orderType)
        {
            OrderType = orderType;
            // Fills fields only for a non-null dish with orderType 1, taking Amount from the
            // dish's OrderNum.
            if (rserveTempDish != null && OrderType == 1)
            {
                _rserveTempDish = rserveTempDish;
                OriginalDishName = rserveTempDish.DishName;
                Amount = rserveTempDish.OrderNum;
                TempDishName = rserveTempDish.DishName;
                Price = Math.Round(((decimal)rserveTempDish.Price / 100), 2).ToString("0.00");
            }
            DishNameIsEnabled = ALMERO.Common.User.VerifyRolePerm(ALMERO.Common.Constants.CYTSQX0063);
            PriceIsEnabled = ALMERO.Common.User.VerifyRolePerm(ALMERO.Common.Constants.CYTSQX0062);
        }
        public int OrderType { get; set; }
        #region Properties

        private AccountsOrderVM _accountsOrderVM;

        private YUOrderDishes _orderDishesItem;
        /// <summary>
        /// Created empty on first read. SetTempDish writes through the field instead, so it relies
        /// on the dish given to the constructor.
        /// </summary>
        public YUOrderDishes OrderDishesItem
        {
            get
            {
                if (_orderDishesItem == null)
                    _orderDishesItem = new YUOrderDishes();
                return _orderDishesItem;
            }
            set
            {
                _orderDishesItem = value;
                RaisePropertyChanged("OrderDishesItem");
            }
        }

        private SelectDishInfoModel _rserveTempDish;
        public SelectDishInfoModel RrserveTempDish
        {
            get
            {
                if (_rserveTempDish == null)
                    _rserveTempDish = new SelectDishInfoModel();
                return _rserveTempDish;
            }
            set
            {
                _rserveTempDish = value;
                RaisePropertyChanged("SelectDishInfoModel");
            }
        }
        private string _originalDishName;
        public string OriginalDishName
        {
            get { return _originalDishName; }
            set
            {
                _originalDishName = value;
                RaisePropertyChanged("OriginalDishName");
            }
        }

        private string _tempDishName;
        public string TempDishName
        {
            get { return _tempDishName; }
            set
            {
                _tempDishName = value;
                RaisePropertyChanged("TempDishName");
            }
        }

        private decimal? _amount;
        public decimal? Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                RaisePropertyChanged("Amount");
            }
        }

        private string _price;
        public string Price
        {
            get { return _price; }
            set
            {
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        private bool _dishNameIsEnabled;

        public bool DishNameIsEnabled
        {
            get { return _dishNameIsEnabled; }
            set
            {
                _dishNameIsEnabled = value;
                RaisePropertyChanged("DishNameIsEnabled");
            }
        }


        private bool _priceIsEnabled;        

        public bool PriceIsEnabled
        {
            get { return _priceIsEnabled; }
            set
            {
                _priceIsEnabled = value;
                RaisePropertyChanged("PriceIsEnabled");
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// 临时菜品赋值
        /// </summary>
        public void SetTempDish()
        {
            // Writes through the backing fields, so the constructor must have stored a dish of the
            // matching type. decimal.Parse reads Price with the current culture and throws on text
            // that is not a number.
            if (OrderType==0)
            {
                _orderDishesItem.Amount = _amount;
                // Example: "12.50" becomes 1250. The int cast truncates, so "12.345" becomes 1234.
                _orderDishesItem.Price = (int)(decimal.Parse(_price) * 100);

                _orderDishesItem.ViewAmount = _amount;
                _orderDishesItem.DishName = TempDishName;
                // SumMoney is Price times Amount truncated to int: Price 1250 and Amount 1.5 give
                // 1875.
                _orderDishesItem.SumMoney = (int)((decimal)_orderDishesItem.Price * _orderDishesItem.Amount);
            }
            else if (OrderType==1)
            {
                _rserveTempDish.DishName = OriginalDishName;
                // The view lets through only a whole amount above zero here, so the cast loses nothing.
                _rserveTempDish.OrderNum = (int)Amount;
                _rserveTempDish.DishName = TempDishName;
                // Same hundredths conversion and truncation as for type 0.
                _rserveTempDish.Price = (int)(decimal.Parse(_price) * 100);
            }

        }

        /// <summary>
        /// 是否已售完-较账
        /// </summary>
        /// <returns></returns>
        public bool IsSellOut()
        {          
            // Only type 0 is checked. Type 1, and a dish with no sell-out record, return true.
            if (OrderType==0)
            {
                List<YUSellout> datasource = new List<YUSellout>();
                // Queries sell-out records for the dish code, hotel and site, passing the current
                // time as CreateTime.
                datasource = FrontConnect.SearchSellOutForList(new YUSellout { CreateTime = DateTime.Now, HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode, SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode, DishCode = OrderDishesItem.DishCode });
                if (datasource.Count > 0)
                {
                    // The available quantity is the first record's SelloutNum minus the amount the
                    // owning AccountsOrderVM reports. Example: SelloutNum 10 minus 7 leaves 3, so
                    // Amount 4 returns false and Amount 3 returns true. A null SelloutNum or
                    // Amount makes the comparison false, which returns true.
                    decimal i = _accountsOrderVM.GetSelloutAmount(OrderDishesItem.DishCode);
                    decimal? num = datasource.First().SelloutNum - i;
                    if (Amount > num)
                        return false;
                }
            }           
            return true;
        }
        #endregion
    }
}
