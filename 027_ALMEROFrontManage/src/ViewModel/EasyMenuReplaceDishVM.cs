/*
 * Backs a dialog for choosing a dish to replace one item of a set menu. It keeps the full dish
 * list and, through Refresh, shows either that list or the subset matching the search text, while
 * it tracks the chosen dish and its name. Save checks that a dish is chosen and, when a menu
 * amount was given, that its stock covers that amount; it then sets IsSave and sends the close
 * message. A failed check sends an activate message instead. Cancel clears IsSave and closes the
 * same way, so the caller reads IsSave and SelectEasyMenuDish after the dialog closes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Input;
using ALMERO.SvcModel.Food;
using MELREVIO.Controls.NotificationShowMessage;
namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// ViewModel-套菜替换
    /// </summary>
    public class EasyMenuReplaceDishVM : BaseViewModel
    {
        /// <summary>
        /// Number of set menus being replaced; only the constructor that enables the stock check
        /// sets it, otherwise it stays null.
        /// </summary>
        private decimal? _menuAmount;

        /// <summary>
        /// Result flag read after the close message; it is true only after a save that passed every
        /// check.
        /// </summary>
        public bool IsSave = false;
        /// <summary>
        /// 是否检测沽清
        /// </summary>
        bool _isSellOut = false;

        /// <summary>
        /// Unfiltered source for Refresh; ListDishs starts as this same collection instance.
        /// </summary>
        ObservableCollection<MenuDishDetailModel> _allDishList;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="listDishs">套餐菜品列表</param>
        /// <param name="menuAmount">套餐数量</param>
        /// <param name="dishName">当前选择的菜品名称</param>
        /// <param name="price">当前选择的菜品价格</param>
        public EasyMenuReplaceDishVM(ObservableCollection<MenuDishDetailModel> listDishs, decimal menuAmount, string dishName, int price)
        {
            // This overload turns on the stock check against menuAmount.
            _allDishList = listDishs;
            ListDishs = listDishs;
            _menuAmount = menuAmount;
            DishName = dishName;
            _isSellOut = true;
            Price = price;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="listDishs">套餐菜品列表</param>
        /// <param name="dishName">当前选择的菜品名称</param>
        /// <param name="price">当前选择的菜品价格</param>
        public EasyMenuReplaceDishVM(ObservableCollection<MenuDishDetailModel> listDishs, string dishName, int price)
        {
            // No amount is given here, so saving skips the stock check.
            _allDishList = listDishs;
            ListDishs = listDishs;
            DishName = dishName;
            _isSellOut = false;
            Price = price;
        }

        /// <summary>
        /// 刷新菜品信息
        /// </summary>
        public void Refresh()
        {
            // An empty search restores the full list.
            if (string.IsNullOrEmpty(DishNameStr))
            {
                ListDishs = _allDishList; return;
            }
            // Name and number are matched against the text as typed, while the short name is
            // matched against the upper-cased text; for example, "gb" finds a short name
            // containing "GB" but finds a name only if it contains "gb" as written.
            ListDishs = _allDishList.Where(x => x.DishName.Contains(DishNameStr) || x.DishNumber.Contains(DishNameStr) || x.DishShortName.Contains(DishNameStr.ToUpper())).ToObservableCollection();
        }

        #region 保存
        RelayCommand _saveCommand;
        /// <summary>
        /// 保存
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return _saveCommand ?? (_saveCommand = new RelayCommand(x => SaveCommandFun()));
            }
        }

        public void SaveCommandFun()
        {
            // SelectEasyMenuDish never returns null because its getter creates an empty model, so
            // a missing choice shows up as a null DishCode.
            if (SelectEasyMenuDish.DishCode == null)
            {
                NotificationShow.ShowWarningBox("请选择需要替换的菜品!");
                // A failed check sends the activate message and returns without the close message,
                // leaving IsSave unchanged.
                Messenger.Default.Send<string>("EasyMenuReplaceSetActivate");
                return;
            }
            // Stock must be at least the menu amount: SelloutNum 2 with an amount of 3 is
            // rejected, while 3 passes; a lifted comparison with a null side is false, so a
            // missing value does not block saving.
            if (_isSellOut && (decimal?)SelectEasyMenuDish.SelloutNum < _menuAmount)
            {
                NotificationShow.ShowWarningBox("菜品:" + SelectEasyMenuDish.DishName + "库存不足");
                Messenger.Default.Send<string>("EasyMenuReplaceSetActivate");
                return;
            }
            IsSave = true;
            Messenger.Default.Send<string>("EasyMenuReplaceDishClose");
        }

        #endregion

        #region 取消
        RelayCommand _CancelCommand;
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _CancelCommand ?? (_CancelCommand = new RelayCommand(x => CancelCommandFun()));
            }
        }

        public void CancelCommandFun()
        {
            IsSave = false;
            Messenger.Default.Send<string>("EasyMenuReplaceDishClose");
        }
        #endregion

        #region 属性
        private MenuDishDetailModel _SelectEasyMenuDish;
        /// <summary>
        /// 选择套餐菜品
        /// </summary>
        public MenuDishDetailModel SelectEasyMenuDish
        {
            get
            {
                return _SelectEasyMenuDish ?? (_SelectEasyMenuDish = new MenuDishDetailModel());
            }
            set
            {
                _SelectEasyMenuDish = value;
                // Keeps SelectedDishName in step with the selection; assigning null clears the
                // name, although the getter then returns a new empty model.
                SelectedDishName = _SelectEasyMenuDish == null ? null : _SelectEasyMenuDish.DishName;
                RaisePropertyChanged("SelectEasyMenuDish");
            }
        }
        private ObservableCollection<MenuDishDetailModel> _listDishs;

        /// <summary>
        /// 菜品列表
        /// </summary>
        public ObservableCollection<MenuDishDetailModel> ListDishs
        {
            get
            {
                return _listDishs ?? (_listDishs = new ObservableCollection<MenuDishDetailModel>());
            }
            set
            {
                _listDishs = value;
                RaisePropertyChanged("ListDishs");
            }
        }
        private string _DishName;

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName
        {
            get
            {
                return _DishName;
            }
            set
            {
                _DishName = value;
                RaisePropertyChanged("DishName");
            }
        }

        private string _selectedDishName;

        /// <summary>
        /// 显示当前选中的菜品名称
        /// </summary>
        public string SelectedDishName
        {
            get
            {
                return _selectedDishName;
            }
            set
            {
                _selectedDishName = value;
                RaisePropertyChanged("SelectedDishName");
            }
        }

        private string _dishNameStr;
        /// <summary>
        /// 搜索菜品名称
        /// </summary>
        public string DishNameStr
        {
            get
            {
                return _dishNameStr;
            }
            set
            {
                // Setting the text does not filter the list; Refresh must be called to apply it.
                _dishNameStr = value;
                RaisePropertyChanged("DishNameStr");
            }
        }
        private int _price;

        public int Price
        {
            get 
            {
                return _price;
            }
            set 
            {
                _price = value; 
                RaisePropertyChanged("Price");
            }
        }
        #endregion
    }
}
