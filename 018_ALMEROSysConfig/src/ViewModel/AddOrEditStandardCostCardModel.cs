/*
 * Backs the window that edits a dish's standard cost card. The constructor copies the card's
 * header values, then loads the card's goods lines from the service. The user adds goods through a
 * modal goods picker or removes the selected line. After every change, CountStandardCost sums the
 * line totals into StandardCost and derives a gross profit margin from the dish price. Confirm
 * checks the lines, sends the header and all lines in one update call and closes the host window
 * only when the service reports success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.StockManage.ChildWindow;
using ALMERO.SvcModel.CostCard;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;

namespace ALMERO.SysConfig.ViewModel
{
    public class AddOrEditStandardCostCardModel : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        ICommand _commandAddNewItem;
        ICommand _commandRemoveItem;
        /// <summary>
        /// Both confirm (on success) and cancel close this window.
        /// </summary>
        readonly Window _hostWindow;
        ICommand _commandCancel;
        ICommand _commandConfirm;
        ObservableCollection<StandardCostCardDetail> _items;
        StandardCostCardModel _standardCostCardModel;
        StandardCostCardDetail _selectedItem;
        int _standardCost = 0;
        /// <summary>
        /// Holds the margin as a percentage multiplied by 100 (70% is stored as 7000); see
        /// CountStandardCost.
        /// </summary>
        decimal _StandardGrossProfitMargin = 0;

        public string DishName { get; set; }
        public string UnitName { get; set; }
        public int Price { get; set; }

        /// <summary>
        /// Chains to the main constructor with no host window and no card.
        /// </summary>
        public AddOrEditStandardCostCardModel()
            : this(null, null)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="host">所属的窗体</param>
        /// <param name="standardCostCardModel">编辑标准成本卡</param>
        public AddOrEditStandardCostCardModel(Window host, StandardCostCardModel standardCostCardModel)
        {
            _hostWindow = host;
            _standardCostCardModel = standardCostCardModel;
            // Init copies the header first; Fresh then replaces Items with the lines stored on the
            // server for the same DishCode.
            Init();
            Fresh();
        }

        private void Init()
        {
            DishName = _standardCostCardModel.DishName;
            UnitName = _standardCostCardModel.UnitName;
            // Null price, cost and margin all start at 0.
            Price = _standardCostCardModel.Price ?? 0;
            StandardCost = _standardCostCardModel.StandardCost ?? 0;
            StandardGrossProfitMargin = _standardCostCardModel.GrossProfitMargin ?? 0;
        }
        private void Fresh()
        {
            Items = SysConnect.SearchStandardCostCarDetailForList(new StandardCostCardDetail()
            {
                DishCode = _standardCostCardModel.DishCode,
            }).ToObservableCollection();
        }

        #region 属性

        public ICommand CommandConfirm
        {
            get
            {
                return _commandConfirm ?? (_commandConfirm = new RelayCommand(ConfirmFunc));//保存
            }
        }

        public ICommand CommandCancel
        {
            get
            {
                return _commandCancel ?? (_commandCancel = new RelayCommand(CancelFunc));//取消
            }
        }
        public ICommand CommandAddNewItem
        {
            get
            {
                return _commandAddNewItem ?? (_commandAddNewItem = new RelayCommand(AddNewItemFunc));//添加新的货品
            }
        }
        public ICommand CommandRemoveItem
        {
            get
            {
                return _commandRemoveItem ?? (_commandRemoveItem = new RelayCommand(RemoveItemFunc));//删除货品
            }
        }

        #endregion

        private void ConfirmFunc()
        {
            // A card with no goods lines cannot be saved.
            if (Items.Count <= 0)
            {
                NotificationShow.ShowWarningBox("请添加货品！");
                return;
            }
            // Only the first line with an amount of zero or less is reported; the save stops
            // there.
            var amount0 = Items.Where(x => x.Amount <= 0m).FirstOrDefault();
            if (amount0 != null)
            {
                NotificationShow.ShowWarningBox("货品：" + amount0.GoodsName + "数量必须大于0！");
                return;
            }
            #region 保存
            var result = SysConnect.UpdateStandardCostCard(new StandardCostCardModel()
            {
                DishCode = _standardCostCardModel.DishCode,
                StandardCost = StandardCost,
                GrossProfitMargin = (int)StandardGrossProfitMargin,
                Modifier = User.GetUser().UserId,
            }, Items.ToList());
            // Success is recognised only by the literal result "成功"; any other string is shown as
            // a warning, and the window stays open.
            if (result.Equals("成功"))
            {
                NotificationShow.ShowSuccessBox("成功");
            }
            else
            {
                NotificationShow.ShowWarningBox(result);
                return;
            }
            #endregion

            _hostWindow.Close();
        }
        private void CancelFunc()
        {
            _hostWindow.Close();
        }

        private void AddNewItemFunc()
        {
            int amount = 1;
            // ShowDialog blocks until the picker closes; its view model's GoodsInfoUnitList is
            // read afterwards.
            SelectGoodsView win = new SelectGoodsView(null, false, 2);
            win.ShowDialog();
            foreach (var item in win._vm.GoodsInfoUnitList)
            {
                // Goods already present, matched by GoodsCode, are skipped, so picking the same
                // goods twice adds no duplicate line.
                if (Items.Where(x => x.GoodsCode == item.GoodsCode).FirstOrDefault() == null)
                {
                    StandardCostCardDetail detail = new StandardCostCardDetail();
                    detail.DishCode = _standardCostCardModel.DishCode;
                    detail.GoodsName = item.GoodsName;
                    detail.GoodsCode = item.GoodsCode;
                    // The unit is the one flagged IsStockCode == 1, or null when no unit carries
                    // that flag.
                    detail.UnitName = item.GoodsUnitRelaList.Where(x => x.IsStockCode == 1).FirstOrDefault()?.UnitName;
                    detail.StandardPrice = item.StandardCostPrice ?? 0;
                    detail.Amount = amount;
                    // The product is computed first and ?? applies to it; the int cast then
                    // truncates. For example, amount 1 at price 12.8 gives 12.8, stored as 12.
                    detail.TotalMoney = (int)(detail.Amount * detail.StandardPrice ?? decimal.Zero);
                    Items.Add(detail);
                }
            }
            CountStandardCost();
        }

        private void CountStandardCost()
        {
            // Lines with a null TotalMoney count as 0.
            StandardCost = Items.Sum(x => x.TotalMoney ?? 0);
            if ((_standardCostCardModel.Price ?? 0) == 0)
            {
                StandardGrossProfitMargin = 0;
            }
            else
            {
                // With a price of 0 the margin is forced to 0, which avoids dividing by zero.
                // Example: cost 30 and price 100 give (1 − 0.3) × 100 = 70, rounded to 70.00 and
                // multiplied by 100, so the stored value is 7000.
                StandardGrossProfitMargin = (decimal)Math.Round((1 - (StandardCost * 1.0) / _standardCostCardModel.Price.Value) * 100, 2) * 100;
            }
        }

        private void RemoveItemFunc()
        {
            // Without a selection nothing is removed and the totals are not recounted.
            if (SelectedItem != null)
            {
                Items.Remove(_selectedItem);
                CountStandardCost();
            }
        }

        public ObservableCollection<StandardCostCardDetail> Items
        {
            get { return _items; }
            set { _items = value; RaisePropertyChanged("Items"); }
        }

        public StandardCostCardDetail SelectedItem
        {
            get { return _selectedItem; }
            set { _selectedItem = value; RaisePropertyChanged("SelectedItem"); }
        }

        public int StandardCost
        {
            get { return _standardCost; }
            set { _standardCost = value; RaisePropertyChanged("StandardCost"); }
        }
        public decimal StandardGrossProfitMargin
        {
            get { return _StandardGrossProfitMargin; }
            set { _StandardGrossProfitMargin = value; RaisePropertyChanged("StandardGrossProfitMargin"); }
        }

        public void AmountChange()
        {
            if (SelectedItem == null) { return; }
            // The total is recalculated only for a line that has a DishCode. Lines added by
            // AddNewItemFunc always have one.
            if (SelectedItem.DishCode != null)
            {
                // The decimal product is truncated to int. For example, amount 2.5 at price 3
                // gives 7.5, stored as 7.
                SelectedItem.TotalMoney = (int)((SelectedItem.Amount * (decimal)(SelectedItem.StandardPrice ?? 0)) ?? 0m);
                CountStandardCost();
            }
        }

        public class CostCardItem : MELREVIO.Shared.BaseModel.BaseViewModel
        {
            public string GoodsCode { get; set; }
            public string Name { get; set; }
            public double Price { get; set; }
            double _amount = 0;
            public double Amount
            {
                get { return _amount; }
                // Setting Amount also raises Total, so a bound Total refreshes; Price changes
                // raise nothing.
                set { _amount = value; RaisePropertyChanged("Amount"); RaisePropertyChanged("Total"); }
            }
            public double Total
            {
                get { return Price * Amount; }
            }
        }
    }
}
