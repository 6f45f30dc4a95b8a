/*
 * Drives the window for adding or editing a package dish, whose details are either a quick list of
 * dishes (IsPackage 1) or named groups, each with a choice count (IsPackage 2). The constructor
 * sets the mode, Init loads the sites, dish types and fixed option lists, and Refresh either fills
 * defaults for a new package or loads the stored package and its details from the service. The
 * commands and public methods open dish pickers and edit the two detail lists. They keep order
 * numbers consecutive and, for the quick list, keep the running totals current through
 * PropertyChanged handlers on each row. Save validates, copies the selections into Dish, sends the
 * package to the add or edit service call and reports the outcome in a notification.
 */
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using System.Windows;
using ALMERO.Common.Control;
using ALMERO.SysConfig.ChildWindow;
using MELREVIO.Controls.CustomControls;
using System.ComponentModel;


namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// Most collection and model properties create an empty instance in their getters, so reading
    /// them never yields null; a blank object stands in when nothing has been set or selected.
    /// </summary>
    class AddDishMenuManageVM : BaseViewModel
    {
        #region  初始化

        /// <summary>
        /// Used only as the Owner of the alternative-dish dialog that EasyChoiceCommandFun opens.
        /// </summary>
        private Window _hostWindow;
        private ObservableCollection<SelectDishInfoModel> _AllDishList = new ObservableCollection<SelectDishInfoModel>();
        /// <summary>
        /// Chooses between the add path and the edit path in Init, Refresh and Save.
        /// </summary>
        private bool _isAdd;
        public bool IsAdd
        {
            get
            {
                return _isAdd;
            }
            set
            {
                _isAdd = value;
                RaisePropertyChanged("IsAdd");
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="window">窗口</param>
        /// <param name="dish">选中的菜品</param>
        /// <param name="isAdd">是否添加菜品</param>
        public AddDishMenuManageVM(Window window, DishModel dish, bool isAdd)
        {
            _hostWindow = window;
            // IsAdd must be set before Init and Refresh, because both branch on it. Init must run
            // before Refresh: the edit branch of Refresh looks up the dish's type in the
            // DishTypeList that Init loads, and it overrides Init's default type and order type.
            IsAdd = isAdd;
            Init(dish);
            Refresh(dish);

        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="dish"></param>
        public void Refresh(DishModel dish)
        {
            // Add mode: the form starts from defaults and one empty group.
            if (_isAdd)
            {
                // A new package gets the next number after the nearest existing one; see
                // GetMenuDishNumber. The result is null when that number is not an integer.
                Dish.DishNumber = GetMenuDishNumber();
                Dish.IsHitShelve = 1;
                Dish.MemberPoint = 1;
                Dish.MinConsume = 1;
                IsEnabledEasyDishMenuRbtn = true;
                IsEnabledGroupMenuRbtn = true;
                // Starts the group list with one empty group numbered 1, so a new package already
                // has a group to fill. ChoiceCount 0 makes DataValidation reject it while the
                // group panel is visible, until a positive count is entered.
                GroupMenuDetailModel groupMenu = new GroupMenuDetailModel();
                groupMenu.ChildName = "组合1";
                groupMenu.ChildOrderNumber = 1;
                groupMenu.ChoiceCount = 0;
                ObservableCollection<MenuDishDetailModel> dishList = new ObservableCollection<MenuDishDetailModel>();
                groupMenu.listDishs = dishList;
                groupMenu.AllCount = 0;
                GroupMenuDetailList.Insert(0, groupMenu);
            }
            else
            {
                // Reloads the whole package from the service for the dish passed in. The loaded
                // dishModel replaces Dish, so the form edits the stored values rather than the
                // passed-in object.
                DishMenuModel dishMenuModel = ServiceConnect.SysConnect.SelectDishMenuByDishCode(dish);
                Dish = dishMenuModel.dishModel;

                // Any stored member price, zero included, switches the member-price option on;
                // Save clears the price again if the option is later turned off.
                if (Dish.MemberPrice != null)
                {
                    IsMemberPrice = true;
                }
                // IsPackage 1 is the quick list and 2 the group list. The radio button of the
                // other type is disabled, and only the matching detail list is loaded.
                if (Dish.IsPackage == 1)
                {
                    IsEnabledEasyDishMenuRbtn = true;
                    IsEnabledGroupMenuRbtn = false;
                    EasyDishMenuDetailModelList = dishMenuModel.EasylistDishs;
                    foreach (MenuDishDetailModel item in EasyDishMenuDetailModelList)
                    {
                        // Each loaded row gets the same Amount handler that EasyDishMenuChoiceFun
                        // attaches to new rows, so editing a quantity recomputes the totals.
                        item.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(EasyDetailModel_PropertyChanged);
                    }
                    EasyCountTotal();
                }
                else if (Dish.IsPackage == 2)
                {
                    IsEnabledEasyDishMenuRbtn = false;
                    IsEnabledGroupMenuRbtn = true;
                    // Group rows are taken as loaded and no handlers are attached; the totals
                    // cover only the quick list.
                    GroupMenuDetailList = dishMenuModel.GroupMenuDetailList;
                }
                // Matches on the passed-in dish's type code. With no match, SelctedDishType is set
                // to null and its getter then hands back a blank DishTypeModel.
                SelctedDishType = DishTypeList.Where(x => x.TypeCode == dish.DishTypeCode).FirstOrDefault();
                // If the stored WxOrderType is not one of the three listed values, including
                // null, no choice matches and the getter yields an empty model.
                SelectWxOrderTypeSiteInfo = WxOrderTypeInfoList.Where(x => x.Value == Dish.WxOrderType).FirstOrDefault();
            }
            // Only an edited dish with stored bytes gets a preview image; otherwise DishPhoto
            // stays null.
            if (!_isAdd && Dish.DishPhotoByte != null)
            {
                DishPhoto = MELREVIO.Controls.ShowImage.ImageCommon.ShowImg(Dish.DishPhotoByte);
            }
            // Reads the character from the passed-in dish parameter, not from the Dish reloaded
            // above.
            SelctedCharacter = dish.DishCharacter;
        }

        /// <summary>
        /// Loads the choices the form needs: the three fixed character options, the user's active
        /// sites, the dish types of the chosen site and the default order type.
        /// </summary>
        public void Init(DishModel dish)
        {
            // Cleared first so that the three options are not doubled if Init runs again.
            CharacterList.Clear();
            CharacterList.Add(Constants.BDZP);
            CharacterList.Add(Constants.BYXC);
            CharacterList.Add(Constants.XSTJ);

            // Lists the business sites tied to the current user for the user's hotel, with
            // business type HR and state 1.
            var resultList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = ALMERO.Common.User.GetUser().UserId,
                BusinessType = (short)BusinessTypeEnum.HR,
                HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                State = 1,
            });
            if (_isAdd)
            {
                // With no sites, the list stays empty and SelectBusinessSiteInfo later falls back
                // to the blank model from its getter.
                if (resultList.Any())
                {
                    BusinessSiteInfoList = resultList;
                    // Falls back to the first site when the login site is not among the user's sites.
                    SelectBusinessSiteInfo = resultList.Where(x => x.SiteCode == ALMERO.Common.User.GetSiteCode().SiteCode).FirstOrDefault() ?? resultList.First();
                }
            }
            else
            {
                if (resultList.Any())
                {
                    // When editing, the dish's own site must be among the user's sites. If it is
                    // not, neither the list nor the selection is filled.
                    var selctedBusinessSiteinfo = resultList.Where(x => x.SiteCode == dish.SiteCode).FirstOrDefault();
                    if (selctedBusinessSiteinfo != null)
                    {
                        BusinessSiteInfoList = resultList;
                        SelectBusinessSiteInfo = selctedBusinessSiteinfo;
                    }
                }
            }
            // Dish types are loaded for whichever site ended up selected; if none was set, the
            // query takes the codes of the blank site model.
            DishTypeList = ServiceConnect.SysConnect.SearchDishType(new DishTypeModel() { IsDelete = (int)Enums.isDeleteEnum.NoDelete, SiteCode = SelectBusinessSiteInfo.SiteCode, HotelCode = SelectBusinessSiteInfo.HotelCode }).ToObservableCollection();
            SelctedDishType = DishTypeList.FirstOrDefault();
            // Records the starting site as the baseline that SiteSelectionChangedCommandFun
            // compares against and restores.
            SaveLastSelectBusinessSiteInfo = SelectBusinessSiteInfo;
            // Defaults the order type to the first entry, Value 1; the edit branch of Refresh then
            // replaces it with the stored one.
            SelectWxOrderTypeSiteInfo = WxOrderTypeInfoList.First();
        }

        /// <summary>
        /// One order-type choice. Save writes Value to Dish.WxOrderType, and the dish pickers
        /// receive it when they are opened.
        /// </summary>
        public class WxOrderTypeModel
        {
            public short? Value { get; set; }
            public string Name { get; set; }
        }

        #endregion
        /// <summary>
        /// 保存，执行确定按钮操作
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            try
            {
                // On failure DataValidation has already shown its own warning, and nothing is
                // copied into Dish.
                if (!DataValidation())
                {
                    Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                    return false;
                }
                // The form's selections are copied into Dish only after validation, so a rejected
                // save leaves Dish's type, character and order type as they were.
                Dish.DishTypeCode = SelctedDishType.TypeCode;
                Dish.DishCharacter = SelctedCharacter;
                Dish.WxOrderType = SelectWxOrderTypeSiteInfo.Value;
                // With the option on, the member price is kept and a null becomes 0, so no price
                // entered saves 0. With the option off, the price is cleared to null.
                if (IsMemberPrice)
                {
                    Dish.MemberPrice = Dish.MemberPrice == null ? 0 : Dish.MemberPrice;
                }
                else
                {
                    Dish.MemberPrice = null;
                }
                // The visible detail panel decides the package type: the quick list when
                // EasyVisibility is Visible, the group list otherwise. The backing field starts as
                // Visibility.Visible, the enum's default value.
                if (EasyVisibility == System.Windows.Visibility.Visible)
                {
                    Dish.IsPackage = 1;
                    // The full price is the sum of Amount times Price over every row, alternatives
                    // included, and the int cast truncates it. For example, rows (2 × 1250) and (1
                    // × 300.5) give 2800.5, which is stored as 2800. Unlike EasyCountTotal, this
                    // sum is not divided by 100.
                    Dish.EasyMenuFullPrice = (int?)EasyDishMenuDetailModelList.Select(x => ((decimal?)x.Amount ?? decimal.Zero) * ((decimal?)x.Price ?? decimal.Zero)).Sum();
                }
                else
                {
                    Dish.IsPackage = 2;
                }
                string result = "";
                DishMenuModel dishMenuModel = new DishMenuModel();
                // Both detail lists are sent in the request whatever the package type.
                dishMenuModel.EasylistDishs = EasyDishMenuDetailModelList;
                dishMenuModel.GroupMenuDetailList = GroupMenuDetailList;
                // DataValidation has already rejected an empty DishName.
                Dish.DishName = Dish.DishName.Trim();
                if (_isAdd)
                {
                    // A new dish takes its hotel and site codes from the selected site and gets
                    // unit, creator and IsTemporary 0. An edited dish keeps the codes it was
                    // loaded with and only gets a Modifier.
                    Dish.UnitTitle = "份";
                    Dish.Creater = ALMERO.Common.User.GetUser().UserId;
                    Dish.HotelCode = SelectBusinessSiteInfo.HotelCode;
                    Dish.SiteCode = SelectBusinessSiteInfo.SiteCode;
                    dishMenuModel.dishModel = Dish;
                    Dish.IsTemporary = 0;
                    result = ServiceConnect.SysConnect.AddDishMenu(dishMenuModel);
                }
                else
                {
                    Dish.Modifier = ALMERO.Common.User.GetUser().UserId;
                    dishMenuModel.dishModel = Dish;
                    result = ServiceConnect.SysConnect.EditDishMenu(dishMenuModel);
                }
                // ERROR2 is matched as a suffix and checked before the exact SUCCESS and Failure
                // matches. A warning or an error returns false; a success returns true.
                if (result.EndsWith(Constants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(result);
                    Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                    return false;
                }
                else if (result.Equals(Constants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(result);
                    return true;

                }
                else if (result.Equals(Constants.Failure))
                {
                    NotificationShow.ShowErrorBox(result);
                    Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// 数据验证
        /// </summary>
        /// <returns></returns>
        private bool DataValidation()
        {
            bool result = true;
            // Only two-character numbers are checked here. A value below 10, such as "05" parsing
            // to 5, has a leading zero and is rejected; "10" and up pass.
            if (Dish.DishNumber.Length == 2)
            {
                if (int.Parse(Dish.DishNumber) < 10)
                {
                    NotificationShow.ShowWarningBox("套餐编码第一位不能为0！");
                    return false;
                }
            }
            if (string.IsNullOrWhiteSpace(Dish.DishName))
            {
                NotificationShow.ShowWarningBox("菜品名称不允许为空！");
                return false;
            }
            // SelctedDishType never returns null, so an unselected type arrives as a blank model,
            // and its TypeCode is what gets checked.
            if (SelctedDishType.TypeCode == null)
            {
                NotificationShow.ShowWarningBox("菜品分类不允许为空！");
                return false;
            }
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                NotificationShow.ShowWarningBox("请先选择营业点");
                return false;
            }
            // For each group, the choice count must not exceed the number of dishes (AllCount 2
            // with ChoiceCount 3 fails), and it must be a positive number. No two groups may share
            // a name. An empty group list passes.
            if (GroupVisibility == System.Windows.Visibility.Visible)
            {
                foreach (var item in GroupMenuDetailList)
                {
                    if (item.AllCount < item.ChoiceCount && (item.AllCount != null && item.ChoiceCount != null))
                    {
                        NotificationShow.ShowWarningBox(item.ChildName + "所选数量不能大于可选数量");
                        return false;
                    }
                    if (item.ChoiceCount == null || item.ChoiceCount <= 0)
                    {
                        NotificationShow.ShowWarningBox(item.ChildName + "可选数量必须大于0");
                        return false;
                    }
                    // This scans the whole list on every pass. It therefore fires on the first
                    // group whenever any name repeats anywhere, and the warning carries that first
                    // group's name.
                    if (GroupMenuDetailList.GroupBy(x => x.ChildName).Where(g => g.Count() > 1).Count() > 0)
                    {
                        NotificationShow.ShowWarningBox(item.ChildName + "组合名称重复");
                        return false;
                    }
                }
            }
            // The quick list must have at least one row when its panel is visible; the group list
            // has no such count check.
            if (EasyVisibility == System.Windows.Visibility.Visible && EasyDishMenuDetailModelList.Count <= 0)
            {
                NotificationShow.ShowWarningBox("请添加菜品，套餐明细不能为空");
                return false;
            }
            return result;
        }


        #region 营业点改变事件

        private MELREVIO.Shared.BaseModel.RelayCommand _SiteSelectionChangedCommand;
        public ICommand SiteSelectionChangedCommand
        {
            get
            {
                // Created once and cached in the field; the command parameter is ignored.
                return _SiteSelectionChangedCommand ?? (_SiteSelectionChangedCommand = new MELREVIO.Shared.BaseModel.RelayCommand(pamar =>
                     {
                         SiteSelectionChangedCommandFun();
                     }));
            }
        }

        /// <summary>
        /// Runs after the site selection changes. Sites are compared by SiteName against the
        /// baseline saved in Init or at the last confirmed change.
        /// </summary>
        public void SiteSelectionChangedCommandFun()
        {
            // In add mode, the starter group from Refresh keeps GroupMenuDetailList non-empty. The
            // prompt therefore appears even before any dish is picked, as long as that group is
            // still there.
            if (EasyDishMenuDetailModelList.Count > 0 || GroupMenuDetailList.Count > 0)
            {
                if (SelectBusinessSiteInfo.SiteName != SaveLastSelectBusinessSiteInfo.SiteName)
                {
                    bool? result = UMessageBox.Show("提示", "修改营业点将会清空所有套餐明细，是否确认修改营业点？");
                    // Confirming clears both detail lists and moves the baseline to the new site;
                    // declining puts the previous site back.
                    if (result == true)
                    {
                        EasyDishMenuDetailModelList.Clear();
                        GroupMenuDetailList.Clear();
                        SaveLastSelectBusinessSiteInfo = SelectBusinessSiteInfo;
                    }
                    else
                    {
                        SelectBusinessSiteInfo = SaveLastSelectBusinessSiteInfo;
                    }
                    Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                }
            }
            // Reloads the dish types for the selected site and preselects the first, the same way
            // Init does.
            if (SelectBusinessSiteInfo.SiteName != SaveLastSelectBusinessSiteInfo.SiteName)
            {
                DishTypeList = ServiceConnect.SysConnect.SearchDishType(new DishTypeModel() { IsDelete = (int)Enums.isDeleteEnum.NoDelete, SiteCode = SelectBusinessSiteInfo.SiteCode, HotelCode = SelectBusinessSiteInfo.HotelCode }).ToObservableCollection();
                SelctedDishType = DishTypeList.FirstOrDefault();
            }
        }

        #endregion
        /// <summary>
        /// Bound to the member-price option. Refresh sets it for a stored member price, and Save
        /// reads it to keep or clear Dish.MemberPrice.
        /// </summary>
        private bool isMemberPrice;
        /// <summary>
        /// 是否会员价
        /// </summary>
        public bool IsMemberPrice
        {
            get
            {
                return isMemberPrice;
            }

            set
            {
                isMemberPrice = value;
                RaisePropertyChanged("IsMemberPrice");
            }
        }
        #region 快捷套餐菜品及统计数据
        /// <summary>
        /// 快捷套餐菜品列表
        /// </summary>
        private ObservableCollection<MenuDishDetailModel> _easyDishMenuDetailModelList;
        /// <summary>
        /// Rows of a quick package. Rows with IsAlternative 1 are alternatives, which
        /// EasyCountTotal leaves out of the totals.
        /// </summary>
        public ObservableCollection<MenuDishDetailModel> EasyDishMenuDetailModelList
        {
            get
            {
                return _easyDishMenuDetailModelList ?? (_easyDishMenuDetailModelList = new ObservableCollection<MenuDishDetailModel>());
            }
            set
            {
                _easyDishMenuDetailModelList = value;
                RaisePropertyChanged("EasyDishMenuDetailModelList");
            }
        }


        /// <summary>
        /// 上次点击的
        /// </summary>
        private MenuDishDetailModel _selectEasyDishMenuDetail;
        /// <summary>
        /// EasyDeleteCommandFun reads the backing field instead of this getter, so it sees a
        /// missing selection as null rather than as a blank row.
        /// </summary>
        public MenuDishDetailModel SelectEasyDishMenuDetail
        {
            get
            {
                return _selectEasyDishMenuDetail ?? (_selectEasyDishMenuDetail = new MenuDishDetailModel());
            }
            set
            {
                _selectEasyDishMenuDetail = value;
                RaisePropertyChanged("SelectEasyDishMenuDetail");
            }
        }
        /// <summary>
        /// Read by Save to set IsPackage and by DataValidation to require a non-empty quick list.
        /// </summary>
        private Visibility _easyVisibility;
        /// <summary>
        /// 显示快捷菜品
        /// </summary>
        public Visibility EasyVisibility
        {
            get
            {
                return _easyVisibility;
            }

            set
            {
                _easyVisibility = value;
                RaisePropertyChanged("EasyVisibility");
            }
        }
        /// <summary>
        /// 禁用套餐菜品单选按钮
        /// </summary>
        private bool _IsEnabledEasyDishMenuRbtn;
        public bool IsEnabledEasyDishMenuRbtn
        {
            get
            {
                return _IsEnabledEasyDishMenuRbtn;
            }

            set
            {
                _IsEnabledEasyDishMenuRbtn = value;
                RaisePropertyChanged("IsEnabledEasyDishMenuRbtn");
            }
        }

        /// <summary>
        /// 合计份数
        /// </summary>
        private decimal? _easyCountAmount;
        /// <summary>
        /// Never yields null: an unset total reads as 0. The same holds for EasyCountMoney below.
        /// </summary>
        public decimal? EasyCountAmount
        {
            get
            {
                decimal? decValue = _easyCountAmount;
                return new decimal?(decValue.HasValue ? decValue.GetValueOrDefault() : decimal.Zero);
            }

            set
            {
                _easyCountAmount = value;
                RaisePropertyChanged("EasyCountAmount");
            }
        }
        /// <summary>
        /// 合计金额
        /// </summary>
        private decimal? _easyCountMoney;
        public decimal? EasyCountMoney
        {
            get
            {
                decimal? decValue = _easyCountMoney;
                return new decimal?(decValue.HasValue ? decValue.GetValueOrDefault() : decimal.Zero);
            }

            set
            {
                _easyCountMoney = value;
                RaisePropertyChanged("EasyCountMoney");
            }
        }
        /// <summary>
        /// 显示组合菜品
        /// </summary>
        private Visibility _groupVisibility;
        /// <summary>
        /// Gates the per-group checks in DataValidation.
        /// </summary>
        public Visibility GroupVisibility
        {
            get
            {
                return _groupVisibility;
            }

            set
            {
                _groupVisibility = value;
                RaisePropertyChanged("GroupVisibility");
            }
        }
        /// <summary>
        /// 禁用组合菜品单选按钮
        /// </summary>
        private bool _IsEnabledGroupMenuRbtn;
        public bool IsEnabledGroupMenuRbtn
        {
            get
            {
                return _IsEnabledGroupMenuRbtn;
            }

            set
            {
                _IsEnabledGroupMenuRbtn = value;
                RaisePropertyChanged("IsEnabledGroupMenuRbtn");
            }
        }

        /// <summary>
        /// 套餐明细菜品组合列表
        /// </summary>
        private ObservableCollection<GroupMenuDetailModel> _GroupMenuDetailList;
        /// <summary>
        /// Each group carries ChildOrderNumber, its position counted from 1, and its dishes carry
        /// the same number in OrderNumber. DeleteGroupFun keeps the two in step, and
        /// DeleteGroupDish relies on that.
        /// </summary>
        public ObservableCollection<GroupMenuDetailModel> GroupMenuDetailList
        {
            get
            {
                return _GroupMenuDetailList ?? (_GroupMenuDetailList = new ObservableCollection<GroupMenuDetailModel>());
            }
            set
            {
                _GroupMenuDetailList = value;
                RaisePropertyChanged("GroupMenuDetailList");
            }
        }
        /// <summary>
        /// 上次点击套餐菜品
        /// </summary>
        private GroupMenuDetailModel _selectGroupMenuDetail;
        /// <summary>
        /// Matched to its group by ChildOrderNumber in AddGroupMenuDishFun and DeleteGroupFun.
        /// </summary>
        public GroupMenuDetailModel SelectGroupMenuDetail
        {
            get
            {
                return _selectGroupMenuDetail ?? (_selectGroupMenuDetail = new GroupMenuDetailModel());
            }
            set
            {
                _selectGroupMenuDetail = value;
                RaisePropertyChanged("SelectGroupMenuDetail");
            }
        }
        /// <summary>
        /// 上次点击套餐菜品
        /// </summary>
        private MenuDishDetailModel _SelectGroupMenuDish;
        /// <summary>
        /// DeleteGroupDish locates this dish by its OrderNumber together with its DishCode.
        /// </summary>
        public MenuDishDetailModel SelectGroupMenuDish
        {
            get
            {
                return _SelectGroupMenuDish ?? (_SelectGroupMenuDish = new MenuDishDetailModel());
            }
            set
            {
                _SelectGroupMenuDish = value;
                RaisePropertyChanged("SelectGroupMenuDish");
            }
        }
        #region 方法
        /// <summary>
        /// 合计计算
        /// </summary>
        public void EasyCountTotal()
        {
            // Checks the backing field, so an untouched list is not created here; in that case the
            // totals keep their previous values.
            if (_easyDishMenuDetailModelList != null)
            {
                int sumAmount = 0;
                decimal dec;
                dec = decimal.Zero;
                // The totals are reset before the loop, so each call rebuilds them rather than
                // adding to old values.
                EasyCountAmount = dec;
                dec = decimal.Zero;
                EasyCountMoney = dec;
                sumAmount = (0);
                foreach (MenuDishDetailModel item in EasyDishMenuDetailModelList)
                {
                    if (item.IsAlternative != 1)
                    {
                        EasyCountAmount = (EasyCountAmount + (item.Amount.HasValue ? item.Amount.GetValueOrDefault() : decimal.Zero));
                        sumAmount = (sumAmount + ((int)((item.Amount.HasValue ? item.Amount.GetValueOrDefault() : decimal.Zero) * (item.Price.HasValue ? item.Price.GetValueOrDefault() : 0))));
                    }
                }
                double? tempAmount = ((double?)sumAmount / 100);
                EasyCountMoney = Math.Round((decimal)tempAmount.Value, 2);
            }
        }

        /// <summary>
        /// 获取菜品套餐新编码
        /// </summary>
        /// <returns></returns>
        public string GetMenuDishNumber()
        {
            try
            {
                DishModel model = ServiceConnect.SysConnect.GetNearNumberDishInfo(new DishModel() { IsPackage = (int)Enums.WhetherEnum.True, IsHitShelve = null, IsDelete = (int)Enums.isDeleteEnum.NoDelete });
                var code = model == null ? "0" : model.DishNumber;
                if (code != null)
                {
                    int result = 0;
                    if (int.TryParse(code, out result))
                    {
                        result += 1;

                        return result.ToString();
                    }
                    return null;
                }
                return null;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #endregion
        #region 快捷套餐菜品选择
        /// <summary>
        /// 选择快捷台卡菜品按钮
        /// </summary>
        private MELREVIO.Shared.BaseModel.RelayCommand _AddDishMenuChoiceCommand;

        /// <summary>
        /// 套餐菜品添加
        /// </summary>
        public ICommand AddEasyDishMenuCommand
        {
            get
            {
                return _AddDishMenuChoiceCommand ?? (_AddDishMenuChoiceCommand = new MELREVIO.Shared.BaseModel.RelayCommand(pamar =>
                     {
                         EasyDishMenuChoiceFun();
                     }));
            }
        }
        /// <summary>
        /// 快捷菜品选择方法
        /// </summary>
        public void EasyDishMenuChoiceFun()
        {
            const int amount = 1;
            // A site must be chosen first, because the picker is opened with it.
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                NotificationShow.ShowWarningBox("请先选择营业点");
                Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                return;
            }
            MenuSelectDish menuDishWindow = new MenuSelectDish(SelectBusinessSiteInfo, SelectWxOrderTypeSiteInfo.Value, 0);
            menuDishWindow.ShowDialog();
            if ((menuDishWindow._vm.SelectDishesItemList != null) && (menuDishWindow._vm.SelectDishesItemList.Count > 0))
            {
                int OrderNumber = 1;
                if (EasyDishMenuDetailModelList.Count > 0)
                {
                    // Numbering continues after the last row, and a null number counts as 0. If
                    // the last row has OrderNumber 3, the next picks get 4, 5 and so on.
                    OrderNumber = (EasyDishMenuDetailModelList.LastOrDefault().OrderNumber ?? 0) + 1;
                }
                foreach (SelectDishInfoModel selectModel in menuDishWindow._vm.SelectDishesItemList)
                {
                    // A dish already present as a main row is skipped with a warning. The number
                    // advances only for rows actually added, so the numbers stay consecutive.
                    MenuDishDetailModel b = EasyDishMenuDetailModelList.Where(x => x.DishCode == selectModel.DishCode && x.IsAlternative == 0).FirstOrDefault();
                    if (b != null)
                    {
                        NotificationShow.ShowWarningBox(b.DishName + "菜不能重复");
                        Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                        continue;
                    }
                    else
                    {
                        MenuDishDetailModel menuModel = new MenuDishDetailModel();
                        menuModel.OrderNumber = OrderNumber;
                        menuModel.DishName = selectModel.DishName;
                        menuModel.DishCode = selectModel.DishCode;
                        menuModel.Amount = amount;
                        menuModel.Price = selectModel.Price;
                        menuModel.IsAlternative = 0;
                        menuModel.MenuCode = Dish.DishCode;
                        // ChangeDishType 3 is the same value that EasyChoiceCommandFun sets for
                        // dialog flag 3.
                        menuModel.ChangeDishType = 3;
                        // Without this handler, editing the row's Amount would leave the totals
                        // unchanged.
                        menuModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(EasyDetailModel_PropertyChanged);
                        EasyDishMenuDetailModelList.Add(menuModel);
                        OrderNumber++;
                    }
                }
                EasyCountTotal();
            }
        }

        /// <summary>
        /// 快捷菜品数据修改时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void EasyDetailModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Amount changes trigger a recount; edits to other properties do not.
            if (e.PropertyName == "Amount")
            {
                EasyCountTotal();
            }
        }
        #endregion
        #region 快捷备选菜品选择
        /// <summary>
        /// Opens the alternative-dish dialog for the selected quick row and stores the outcome on
        /// that row: the dialog's Flag becomes ChangeDishType, and CodeList is refilled to match.
        /// </summary>
        public void EasyChoiceCommandFun()
        {
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                NotificationShow.ShowWarningBox("请先选择营业点");
                Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                return;
            }
            SelectedAlternativeDishView alternativeDishView = new SelectedAlternativeDishView(SelectBusinessSiteInfo.SiteCode, SelectEasyDishMenuDetail, SelectWxOrderTypeSiteInfo.Value.Value);
            // An owned window stays above its owner, here the host window of this form.
            alternativeDishView.Owner = _hostWindow;
            alternativeDishView.ShowDialog();
            switch (alternativeDishView._vm.Flag)
            {
                // Flag 1 stores the chosen dish codes and flag 2 the codes of the chosen dish-type
                // tree nodes. Flags 3 and 4 only clear the codes. Any other flag leaves the row
                // unchanged.
                case 1:
                    SelectEasyDishMenuDetail.CodeList.Clear();
                    SelectEasyDishMenuDetail.ChangeDishType = 1;
                    foreach (MenuDishDetailModel item in alternativeDishView._vm.AllSelectedDishList)
                    {
                        SelectEasyDishMenuDetail.CodeList.Add(item.DishCode);
                    }
                    break;
                case 2:
                    SelectEasyDishMenuDetail.CodeList.Clear();
                    SelectEasyDishMenuDetail.ChangeDishType = 2;
                    foreach (DeptsTree item in alternativeDishView._vm.SelectedDishTypeList)
                    {
                        SelectEasyDishMenuDetail.CodeList.Add(item.DeptCode);
                    }
                    break;
                case 3:
                    SelectEasyDishMenuDetail.CodeList.Clear();
                    SelectEasyDishMenuDetail.ChangeDishType = 3;
                    break;
                case 4:
                    SelectEasyDishMenuDetail.CodeList.Clear();
                    SelectEasyDishMenuDetail.ChangeDishType = 4;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 快捷删除菜品套餐选择
        public void EasyDeleteCommandFun()
        {
            if (_selectEasyDishMenuDetail != null)
            {
                // Deleting a main row removes every row with its OrderNumber and closes the gap.
                // For example, numbers 1, 2, 2, 3 with row 2 deleted become 1, 2. The i-- makes
                // the loop revisit the index that the next row moved into after RemoveAt.
                if (_selectEasyDishMenuDetail.IsAlternative == 0)
                {
                    var orderNumber = _selectEasyDishMenuDetail.OrderNumber;
                    for (int i = 0; i < _easyDishMenuDetailModelList.Count; i++)
                    {
                        if (_easyDishMenuDetailModelList[i].OrderNumber == orderNumber)
                        {
                            EasyDishMenuDetailModelList.RemoveAt(i);
                            i--;
                        }
                        else if (_easyDishMenuDetailModelList[i].OrderNumber > orderNumber)
                        {
                            _easyDishMenuDetailModelList[i].OrderNumber = _easyDishMenuDetailModelList[i].OrderNumber - 1;
                        }
                    }
                }
                else
                {
                    // An alternative row is removed on its own, and the numbering is unchanged.
                    EasyDishMenuDetailModelList.Remove(_selectEasyDishMenuDetail);
                }
                EasyCountTotal();
            }
        }

        #endregion

        #region 组合菜品选择

        /// <summary>
        /// 新增组合
        /// </summary>
        public void GroupAddCommand()
        {
            const int AMOUNT = 1;
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                NotificationShow.ShowWarningBox("请先选择营业点");
                Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                return;
            }
            MenuSelectDish menuChoice = new MenuSelectDish(SelectBusinessSiteInfo, SelectWxOrderTypeSiteInfo.Value, 0);
            menuChoice.ShowDialog();

            GroupMenuDetailModel model = new GroupMenuDetailModel();
            // Name and number come from the current count: with two groups, the new one is 组合3
            // with ChildOrderNumber 3. It is inserted at index 0, so newer groups appear first.
            model.ChildName = "组合" + (GroupMenuDetailList.Count + 1).ToString();
            model.ChildOrderNumber = GroupMenuDetailList.Count + 1;
            model.ChoiceCount = 0;
            ObservableCollection<MenuDishDetailModel> dishList = new ObservableCollection<MenuDishDetailModel>();
            foreach (SelectDishInfoModel item in menuChoice._vm.SelectDishesItemList)
            {
                MenuDishDetailModel dish = new MenuDishDetailModel()
                {
                    DishCode = item.DishCode,
                    DishName = item.DishName,
                    Price = item.Price,
                    Amount = AMOUNT,
                    OrderNumber = model.ChildOrderNumber,
                };
                dishList.Add(dish);
            }
            model.listDishs = dishList;
            // AllCount is the number of dishes in the group, which DataValidation uses as the
            // upper bound for ChoiceCount.
            model.AllCount = dishList.Count;
            GroupMenuDetailList.Insert(0, model);
        }

        /// <summary>
        /// 选择组合明细菜品 
        /// </summary>
        public void AddGroupMenuDishFun()
        {
            const int AMOUNT = 1;
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                NotificationShow.ShowWarningBox("请先选择营业点");
                Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                return;
            }
            MenuSelectDish menuChoice = new MenuSelectDish(SelectBusinessSiteInfo, SelectWxOrderTypeSiteInfo.Value, 0);
            menuChoice.ShowDialog();
            if (SelectGroupMenuDetail != null)
            {
                // The selected group is found again in the list by ChildOrderNumber; if none
                // matches, the picked dishes are dropped.
                GroupMenuDetailModel currentModel = GroupMenuDetailList.Where(x => x.ChildOrderNumber == SelectGroupMenuDetail.ChildOrderNumber).FirstOrDefault();
                if (currentModel == null)
                {
                    return;
                }
                foreach (SelectDishInfoModel dishModel in menuChoice._vm.SelectDishesItemList)
                {
                    // Duplicates are checked only within this group, so the same dish may appear
                    // in several groups.
                    Boolean IsHave = SelectGroupMenuDetail.listDishs.Where(x => x.DishCode == dishModel.DishCode).FirstOrDefault() != null ? true : false;
                    if (IsHave)
                    {
                        NotificationShow.ShowWarningBox(dishModel.DishName + "菜不能重复");
                        Messenger.Default.Send<string>("AddDishMenuManageSetActivate");
                        continue;
                    }

                    // New dishes carry the group's number so that DeleteGroupDish and
                    // DeleteGroupFun can tie them to this group.
                    MenuDishDetailModel dish = new MenuDishDetailModel()
                    {
                        DishName = dishModel.DishName,
                        Price = dishModel.Price,
                        Amount = AMOUNT,
                        OrderNumber = SelectGroupMenuDetail.ChildOrderNumber,
                        DishCode = dishModel.DishCode,
                        MenuCode = Dish.DishCode,
                    };
                    if (currentModel != null)
                    {
                        currentModel.listDishs.Insert(currentModel.listDishs.Count, dish);
                    }
                }
                // AllCount always equals the group's dish count after adding.
                currentModel.AllCount = currentModel.listDishs.Count();
            }

        }

        /// <summary>
        /// 删除组合
        /// </summary>
        public void DeleteGroupFun()
        {
            if (SelectGroupMenuDetail != null)
            {
                foreach (GroupMenuDetailModel item in GroupMenuDetailList)
                {
                    var childOrderNumber = SelectGroupMenuDetail.ChildOrderNumber;
                    if (item.ChildOrderNumber == childOrderNumber)
                    {
                        GroupMenuDetailList.Remove(item);
                        // The break right after Remove is needed, because continuing a foreach
                        // over an ObservableCollection after changing it throws.
                        break;
                    }
                }
                for (int i = 0; i < GroupMenuDetailList.Count; i++)
                {
                    GroupMenuDetailList[i].ChildOrderNumber = (i + 1);
                    if (GroupMenuDetailList[i].listDishs != null)
                    {
                        foreach (MenuDishDetailModel d in GroupMenuDetailList[i].listDishs)
                        {
                            d.OrderNumber = (i + 1);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 删除某个菜品
        /// </summary>
        public void DeleteGroupDish()
        {
            if (SelectGroupMenuDish.OrderNumber != null)
            {
                foreach (GroupMenuDetailModel item in GroupMenuDetailList)
                {
                    MenuDishDetailModel delectDish = item.listDishs.Where(x => x.OrderNumber == SelectGroupMenuDish.OrderNumber && x.DishCode == SelectGroupMenuDish.DishCode).FirstOrDefault();
                    if (delectDish != null)
                    {
                        item.listDishs.Remove(delectDish);

                        // listDishs is then replaced by a new collection of the remaining dishes,
                        // and AllCount is set to their count.
                        ObservableCollection<MenuDishDetailModel> tempList = new ObservableCollection<MenuDishDetailModel>();
                        foreach (MenuDishDetailModel d in item.listDishs)
                        {
                            tempList.Add(d);
                        }
                        item.listDishs = tempList;
                        item.AllCount = item.listDishs.Count();
                        break;
                    }
                }

            }
        }
        #endregion

        #region 选择菜品图片
        /// <summary>
        /// 选择菜品图片
        /// </summary>
        private ImageSource _dishSource;
        /// <summary>
        /// A preview only. Refresh sets it from stored bytes, and Save does not write it back to
        /// Dish.
        /// </summary>
        public ImageSource DishPhoto
        {
            get
            {
                return _dishSource;
            }
            set
            {
                _dishSource = value;
                RaisePropertyChanged("DishPhoto");
            }
        }
        #endregion

        #region 添加菜品数据绑定属性


        private DishModel _dish;
        /// <summary>
        /// 添加菜品数据绑定属性
        /// </summary>
        public DishModel Dish
        {
            get
            {
                return _dish ?? (_dish = new DishModel());
            }

            set
            {
                _dish = value;
                RaisePropertyChanged("Dish");
            }
        }
        private DishTypeModel _selctedDishType;
        /// <summary>
        /// 选择的菜品类型
        /// </summary>
        public DishTypeModel SelctedDishType
        {
            get
            {
                return _selctedDishType ?? (_selctedDishType = new DishTypeModel());
            }

            set
            {
                _selctedDishType = value;
                RaisePropertyChanged("SelctedDishType");
            }
        }

        private ObservableCollection<DishTypeModel> _dishTypeList;
        /// <summary>
        /// 菜品类型列表
        /// </summary>
        public ObservableCollection<DishTypeModel> DishTypeList
        {
            get
            {
                return _dishTypeList ?? (_dishTypeList = new ObservableCollection<DishTypeModel>());
            }

            set
            {
                _dishTypeList = value;
                RaisePropertyChanged("DishTypeList");
            }
        }

        private string _selctedCharacter;
        /// <summary>
        /// 选择的菜品性格
        /// </summary>
        public string SelctedCharacter
        {
            get
            {
                return _selctedCharacter;
            }

            set
            {
                _selctedCharacter = value;
                RaisePropertyChanged("SelctedCharacter");
            }
        }

        private ObservableCollection<string> _characterList;
        /// <summary>
        /// 菜品性格列表
        /// </summary>
        public ObservableCollection<string> CharacterList
        {
            get
            {
                return _characterList ?? (_characterList = new ObservableCollection<string>());
            }
            set
            {
                _characterList = value;
                RaisePropertyChanged("CharacterList");
            }
        }
        /// <summary>
        /// 营业点列表
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        /// <summary>
        /// Filled by Init only when a usable site is found; otherwise it stays empty.
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get
            {
                return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>());
            }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// 选中的营业点
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get
            {
                return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness());
            }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        private YUSubjectionBusiness _saveLastSelectBusinessSiteInfo;
        /// <summary>
        /// 保存最后一次选择的营业点，来恢复用
        /// </summary>
        public YUSubjectionBusiness SaveLastSelectBusinessSiteInfo
        {
            get
            {
                return _saveLastSelectBusinessSiteInfo ?? (_saveLastSelectBusinessSiteInfo = new YUSubjectionBusiness());
            }
            set
            {
                _saveLastSelectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        /// <summary>
        /// 销售下单方式列表
        /// </summary>
        private ObservableCollection<WxOrderTypeModel> _wxOrderTypeInfoList;
        public ObservableCollection<WxOrderTypeModel> WxOrderTypeInfoList
        {
            get
            {
                // Built on first read with three fixed choices, Value 1, 2 and 3.
                if (_wxOrderTypeInfoList == null)
                {
                    _wxOrderTypeInfoList = new ObservableCollection<WxOrderTypeModel>()
                    {
                        new WxOrderTypeModel() { Value=1,Name="堂食"},
                        new WxOrderTypeModel() { Value=2,Name="外卖"},
                        new WxOrderTypeModel() { Value=3,Name="堂食+外卖"},
                    };
                }
                return _wxOrderTypeInfoList;
            }
            set
            {
                _wxOrderTypeInfoList = value;
                RaisePropertyChanged("WxOrderTypeInfoList");
            }
        }

        private WxOrderTypeModel _selectWxOrderTypeSiteInfo;
        /// <summary>
        /// 选中的下单方式
        /// </summary>
        public WxOrderTypeModel SelectWxOrderTypeSiteInfo
        {
            get
            {
                return _selectWxOrderTypeSiteInfo ?? (_selectWxOrderTypeSiteInfo = new WxOrderTypeModel());
            }
            set
            {
                _selectWxOrderTypeSiteInfo = value;
                RaisePropertyChanged("SelectWxOrderTypeSiteInfo");
            }
        }

        public ObservableCollection<SelectDishInfoModel> AllDishList
        {
            get
            {
                return _AllDishList ?? (_AllDishList = new ObservableCollection<SelectDishInfoModel>());
            }
            set
            {
                _AllDishList = value;
                RaisePropertyChanged("AllDishList");
            }
        }
        #endregion
    }
}
