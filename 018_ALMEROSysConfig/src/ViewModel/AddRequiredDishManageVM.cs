/*
 * Backs the add/edit dialog for a required dish rule. The rule names a dish and a required type: 1
 * means a set quantity, 2 means one per diner. The constructor first loads the list of selectable
 * dishes and the two type options, then, when editing, reloads the rule by Id. Save checks that a
 * dish is selected, and for type 1 that the quantity is positive. It copies the chosen type into
 * the rule, calls the add or the edit service, and closes the dialog by message on success.
 */
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SvcModel.Food;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using SvcConnect = ALMERO.Services.ServiceConnect.SysConnect;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.SysConfig.ViewModel
{
    public class AddRequiredDishManageVM : BaseViewModel, MELREVIO.Controls.ValidationRules.IValidationExceptionHandler
    {
        private bool _isValid = true;

        private bool _isAdd;
        public AddRequiredDishManageVM(RequiredDishModel requiredDish, bool isAdd)
        {
            // _isAdd must be set before InitDishList, because that method reads it to decide
            // whether to preselect the rule's type.
            this._isAdd = isAdd;
            InitDishList(requiredDish);
            if (!_isAdd)
            {
                // Null IsHitShelve and IsEnable are passed with the Id in the search model. First
                // throws if nothing comes back.
                RequiredDish = SvcConnect.SearchRequiredDish(new RequiredDishModel() { Id = requiredDish.Id, IsHitShelve = null, IsEnable = null }).First();
            }
        }

        private void InitDishList(RequiredDishModel requiredDish)
        {
            // Only dishes with IsDelete 0 and IsHitShelve 1 on the stock user's site are offered.
            DishList = SvcConnect.SearchBaseDishInfo(new BaseDishInfoModel()
            {
                IsDelete = 0,
                IsHitShelve = 1,
                SiteCode = StockUsers.GetStockUser().SiteCode
            });
            RequiredTypeList = new ObservableCollection<RequiredType>(){
                                            new RequiredType(){ Type=1,TypeName="指定数量"},
                                             new RequiredType(){Type=2,TypeName="与用餐人数相同"}
                                            };
            // Type 1 is the default. In edit mode it is replaced by the option whose Type equals
            // the rule's RequiredType, and First throws when no option matches.
            SeletedRequiredType = RequiredTypeList.First();
            if (!_isAdd)
            {
                SeletedRequiredType = RequiredTypeList.Where(x => x.Type.Equals(requiredDish.RequiredType)).First();
            }
        }
        #region 命令
        /// <summary>
        /// 保存操作
        /// </summary>
        private MELREVIO.Shared.BaseModel.RelayCommand _SaveCommand;
        public ICommand SaveCommand
        {
            get
            {
                return _SaveCommand ??
                    (_SaveCommand = new RelayCommand((param) =>
                    {
                        _SaveCom();
                    }));
            }
        }
        private void _SaveCom()
        {
            try
            {
                if (IsValid)
                {
                    // The SelectedDish getter never returns null; with nothing chosen it returns
                    // an empty model whose DishCode is null, which lands here.
                    if (SelectedDish.DishCode == null)
                    {
                        NotificationShow.ShowWarningBox("所选菜品无效！");
                        return;
                    }
                    // The quantity check applies only to type 1; for type 2 the quantity comes
                    // from the number of diners, so RequiredNum is not checked.
                    if (SeletedRequiredType.Type == 1 && RequiredDish.RequiredNum <= 0)
                    {
                        NotificationShow.ShowWarningBox("点菜数量必须大于0！");
                        return;
                    }
                    // The chosen option's Type is written back into the rule just before it is
                    // sent.
                    RequiredDish.RequiredType = SeletedRequiredType.Type;
                    var res = "";
                    if (_isAdd)
                    {
                        RequiredDish.Creater = User.GetUser().UserId;
                        // New rules are always created enabled; edits leave IsEnable as loaded.
                        RequiredDish.IsEnable = 1;
                        res = SvcConnect.AddRequiredDish(RequiredDish);
                    }
                    else
                    {
                        RequiredDish.Modifier = User.GetUser().UserId;
                        res = SvcConnect.EditRequiredDish(RequiredDish);
                    }
                    // A result ending with ERROR2 warns, SUCCESS closes the dialog by message to
                    // AddRequiredDishManage, Failure shows an error, and any other string shows
                    // nothing.
                    if (res.EndsWith(Constants.ERROR2)) { NotificationShow.ShowWarningBox(res); }
                    else if (res.Equals(Constants.SUCCESS))
                    {
                        NotificationShow.ShowSuccessBox(res);
                        Messenger.Default.Send<string, AddRequiredDishManage>("Close");
                    }
                    else if (res.Equals(Constants.Failure)) { NotificationShow.ShowErrorBox(res); }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 公有属性
        /// <summary>
        /// 输入验证标识
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                if (value == _isValid)
                    return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }
        private BaseDishInfoModel _selectedDish;
        public BaseDishInfoModel SelectedDish
        {
            get
            {
                return _selectedDish ?? (_selectedDish = new BaseDishInfoModel());
            }
            set
            {
                _selectedDish = value;
                RaisePropertyChanged("SelectedDish");
            }
        }

        private ObservableCollection<BaseDishInfoModel> _dishList;
        public ObservableCollection<BaseDishInfoModel> DishList
        {
            get
            {
                return _dishList ?? (_dishList = new ObservableCollection<BaseDishInfoModel>());
            }
            set
            {
                _dishList = value;
                RaisePropertyChanged("DishList");
            }
        }

        private RequiredType _seletedRequiredType;
        public RequiredType SeletedRequiredType
        {
            get
            {
                // A lazily created option has a null Type, which neither counts as type 1 in the
                // quantity check.
                return _seletedRequiredType ?? (_seletedRequiredType = new RequiredType());
            }
            set
            {
                _seletedRequiredType = value;
                RaisePropertyChanged("SeletedRequiredType");
            }
        }

        private ObservableCollection<RequiredType> _requiredTypeList;
        public ObservableCollection<RequiredType> RequiredTypeList
        {
            get
            {
                return _requiredTypeList ?? (_requiredTypeList = new ObservableCollection<RequiredType>());
            }
            set
            {
                _requiredTypeList = value;
                RaisePropertyChanged("RequiredTypeList");
            }
        }

        /// <summary>
        /// Holds one dropdown option: a type number and its display text.
        /// </summary>
        public class RequiredType
        {
            public int? Type { get; set; }
            public string TypeName { get; set; }
        }
        private RequiredDishModel _requiredDish;
        public RequiredDishModel RequiredDish
        {
            get
            {
                return _requiredDish ?? (_requiredDish = new RequiredDishModel());
            }
            set
            {
                _requiredDish = value;
                RaisePropertyChanged("RequiredDish");
            }
        }
        #endregion
    }
}
