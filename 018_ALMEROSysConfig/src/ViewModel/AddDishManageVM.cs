/*
 * Drives an add-or-edit form for a single dish in a WPF settings screen. The constructor records
 * the mode and fills the fixed choice lists. Refresh then either prepares defaults with a
 * suggested next number or reloads the stored dish and restores the selections from it. Most
 * selections are bound properties whose getters hand back empty models rather than null, and Save
 * relies on that when it falls back to typed-in values. Save validates, writes the unit, copies
 * the selections into Dish and calls the add or edit service, showing a notification for the
 * result.
 */
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ShowImage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ALMERO.SysConfig.ViewModel
{
    public   class AddDishManageVM : BaseViewModel
    {
        #region 字段属性模块

        /// <summary>
        /// Chooses add or edit behaviour in Refresh and Save; it is also exposed through IsAdd.
        /// </summary>
        public bool _isAdd = false;
        /// <summary>
        /// When either of these public flags is true, DataValidation rejects the save without
        /// showing any message.
        /// </summary>
        public bool _isUnValidateUnit = false;//判断单位、货号是否成功查询数据库（已创建）
        public bool _isUnValidateGoods = false;
        /// <summary>
        /// Both commands are created on the first read of their properties and then kept.
        /// </summary>
        private RelayCommand _outwarehouseCommand;
        private RelayCommand _selectGoodsCommand;

        /// <summary>
        /// InitList runs before Refresh so the placeholder character and the default order type
        /// exist first; in edit mode Refresh then overwrites them from the dish.
        /// </summary>
        public AddDishManageVM(DishModel dish, bool isAdd)
        {
            _isAdd = isAdd;
            InitList();
            Refresh(dish);
        }

        /// <summary>
        /// 取临近编号
        /// </summary>
        /// <returns></returns>
        public string GetNearNumber()
        {
            // Asks the service for the nearest existing non-package, non-deleted dish and returns
            // its number plus one. With no dish found it starts from "99", giving "100"; a found
            // number "205" yields "206". A null number, or one that is not a plain integer, gives
            // null.
            try
            {
                var model = ServiceConnect.SysConnect.GetNearNumberDishInfo(new DishModel() { IsPackage = 0, IsHitShelve = null, IsDelete = 0 });
                string number = null;
                if (model != null)
                {
                    number = model.DishNumber;
                }
                else
                {
                    number = "99";
                }
                if (number != null)
                {
                    int tmpNumber = 99;
                    // The 99 seed is overwritten by TryParse either way; on failure the method
                    // returns null rather than a number.
                    if (int.TryParse(number, out tmpNumber))
                    {
                        int curNumber = tmpNumber + 1;
                        return curNumber.ToString();
                    }
                    return null;
                }
                return null;

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="dish"></param>
        public void Refresh(DishModel dish)
        {
            // Loads the enabled sites bound to the current user and hotel; both branches look up
            // the selected site in this list.
            BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness() { BusinessCode = User.GetUser().UserId, BusinessType = 1, HotelCode = User.GetUser().HotelCode, State = 1 });
            if (_isAdd)
            {
                // Add mode fills the fresh Dish from the getter with the suggested number and sets
                // IsHitShelve, MemberPoint and MinConsume to 1.
                Dish.DishNumber = GetNearNumber();
                Dish.IsHitShelve = 1;
                Dish.MemberPoint = 1;
                Dish.MinConsume = 1;
                // Picks the current login site; if it is not in the list, the getter substitutes
                // an empty site model, so the type query below runs with a null SiteCode.
                SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).FirstOrDefault();
                ObservableCollection<DishTypeModel> tempList = new ObservableCollection<DishTypeModel>();
                // Types are copied into a new collection and assigned at once, so a single change
                // notification replaces the list; the first type becomes the default selection.
                ServiceConnect.SysConnect.SearchDishType(new DishTypeModel { IsDelete = 0, SiteCode = SelectBusinessSiteInfo.SiteCode }).ToList().ForEach(x => tempList.Add(x));
                DishTypeList = tempList;
                SelctedDishType = DishTypeList.FirstOrDefault();
            }
            else
            {

                // Edit mode reloads the dish by Id from the service; First throws if the returned
                // list is empty.
                var dishs = ServiceConnect.SysConnect.SearchDish(new DishModel { Id = dish.Id, IsHitShelve = null, IsDelete = null }, null);
                Dish = dishs.List.First();
                // Must follow the Dish assignment because it reads IsOutwarehouse and the goods
                // and warehouse fields of the reloaded dish.
                OutwarehouseCom();
                // A stored member price turns the checkbox on; Save turns the price back into null
                // when the checkbox is off.
                if (Dish.MemberPrice != null)
                {
                    IsMemberPrice = true;
                }
                SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == Dish.SiteCode).FirstOrDefault();
                ObservableCollection<DishTypeModel> tempList = new ObservableCollection<DishTypeModel>();
                ServiceConnect.SysConnect.SearchDishType(new DishTypeModel { IsDelete = 0, SiteCode = SelectBusinessSiteInfo.SiteCode }).ToList().ForEach(x => tempList.Add(x));
                DishTypeList = tempList;
                // Selects the dish's saved type; with no match, the getter yields an empty model
                // whose null TypeCode DataValidation rejects.
                SelctedDishType = DishTypeList.Where(x => x.TypeCode == Dish.DishTypeCode).FirstOrDefault();
                // Reads the character from the passed-in dish rather than the reloaded one,
                // mapping the stored "无" marker back to the placeholder; Save maps it the other
                // way.
                SelctedCharacter = dish.DishCharacter == "无" ? "请选择" : dish.DishCharacter;
                // If the stored WxOrderType is not one of 1, 2 or 3, including null, no choice
                // matches and the getter yields an empty model.
                SelectWxOrderTypeSiteInfo = WxOrderTypeInfoList.Where(x => ((int?)x.Value) == ((int?)dish.WxOrderType)).FirstOrDefault();
            }

            // The photo is decoded only in edit mode and only when bytes exist; otherwise
            // DishPhoto keeps its previous value.
            if (!_isAdd && Dish.DishPhotoByte != null)
            {
                DishPhoto = ImageCommon.ShowImg(Dish.DishPhotoByte);
            }
            // Uses the passed-in dish in both modes, so the caller must pass a non-null dish even
            // when adding.
            ManualInputUnit = dish.UnitTitle;

            // Cooks are fetched for the hotel and filtered on IsCook again locally; a placeholder
            // user goes first so the picker can show no chef.
            var tempUserList = ServiceConnect.UserConnect.SearchUserForList(new UsersModel { HotelCode = User.GetUser().HotelCode, IsCook = 1, Forbidden = 0 });
            var cookList = tempUserList.Where(x => x.IsCook == 1).ToObservableCollection();
            cookList.Insert(0, new UsersModel { Name = "请选择" });
            this.CookList = cookList;
            // Matches the dish's ChefId; Save copies a ChefId only when the selected cook has a
            // UserId, otherwise it leaves ChefId as it is.
            this.SelctedCook = this.CookList.FirstOrDefault(x => x.UserId == Dish.ChefId);
        }

        /// <summary>
        /// 初始化集合
        /// </summary>
        public void InitList()
        {
            // Loads all dish units with an empty filter model; Save reloads this list after
            // writing a unit.
            DishUnitList = ServiceConnect.SysConnect.SearchDishUnit(new DishUnitModel());

            // Clearing first keeps repeated calls from duplicating entries; the placeholder sits
            // at index 0 and is selected by default.
            CharacterList.Clear();
            CharacterList.Add("请选择");
            CharacterList.Add(Constants.BDZP);
            CharacterList.Add(Constants.BYXC);
            CharacterList.Add(Constants.XSTJ);
            SelctedCharacter = CharacterList.ToList().First();
            // Defaults the order type to the first fixed entry, whose Value is 1.
            SelectWxOrderTypeSiteInfo = WxOrderTypeInfoList.First();
        }

        /// <summary>
        /// 根据经营场地得到菜品类型
        /// </summary>
        /// <param name="business"></param>
        public void SelectBusinessByDishType(YUSubjectionBusiness business)
        {
            try
            {
                // Replaces the type list with the given site's non-deleted types and selects the
                // first. An empty result leaves SelctedDishType as the getter's empty model, which
                // DataValidation rejects. Exceptions, including one from a null business,
                // propagate through the rethrow.
                ObservableCollection<DishTypeModel> tempList = new ObservableCollection<DishTypeModel>();
                ServiceConnect.SysConnect.SearchDishType(new DishTypeModel { IsDelete = 0, SiteCode = business.SiteCode }).ToList().ForEach(x => tempList.Add(x));
                DishTypeList = tempList;
                SelctedDishType = DishTypeList.FirstOrDefault();
            }
            catch (Exception )
            {

                throw;
            }
        }

        /// <summary>
        /// 保存菜单 
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            try
            {
                // Each failing check shows its own warning inside DataValidation, so Save only
                // returns false here.
                if (!DataValidation())
                    return false;
                // When no listed unit is chosen, the getter's empty model has a null title, and
                // the typed-in unit is used instead.
                var unitCode = SelectedDishUnit.UnitCode;
                string unitTitle = SelectedDishUnit.UnitTitle == null ? ManualInputUnit : SelectedDishUnit.UnitTitle;

                // The unit is written before the dish, so it stays in place even if the dish call
                // below fails; a Failure result stops the save without a message.
                if (ServiceConnect.SysConnect.EditDishUnit(new DishUnitModel { UnitCode = unitCode, UnitTitle = unitTitle }).Equals(Constants.Failure))
                {
                    return false;
                }


                // Reloads units so the new one appears and reselects it by title; if the title
                // matches nothing, the getter later yields an empty model.
                DishUnitList = ServiceConnect.SysConnect.SearchDishUnit(new DishUnitModel());
                SelectedDishUnit = DishUnitList.Where(x => x.UnitTitle == unitTitle).FirstOrDefault();

                // Stock-out fields are copied only when the dish is flagged; otherwise the Goods,
                // Warehouse and OutUnit the dish already has are kept. DataValidation has already
                // refused the placeholder out unit, which has no GoodsCode.
                if (Dish.IsOutwarehouse == 1)
                {
                    Dish.Goods = GoodsCode;
                    Dish.Warehouse = WarehouseCode;
                    Dish.OutUnit = SelectedOutUnit.UnitCode;
                }
                Dish.DishTypeCode = SelctedDishType.TypeCode;
                Dish.UnitTitle = unitTitle;
                // The placeholder maps to the stored "无" marker, the reverse of Refresh.
                Dish.DishCharacter = SelctedCharacter == "请选择" ? "无" : SelctedCharacter;
                Dish.HotelCode = User.GetUser().HotelCode;
                // An empty site model from the getter leaves the dish's existing SiteCode
                // unchanged.
                if (!string.IsNullOrEmpty(SelectBusinessSiteInfo.SiteCode))
                    Dish.SiteCode = SelectBusinessSiteInfo.SiteCode;
                // DataValidation has already rejected an empty number or name, for example when
                // GetNearNumber returned null and the field was left empty.
                Dish.DishNumber = Dish.DishNumber.Trim();
                Dish.DishName = Dish.DishName.Trim();
                // The getter's empty fallback model has a null Value, which clears WxOrderType.
                Dish.WxOrderType =SelectWxOrderTypeSiteInfo.Value;
                if (SelctedCook != null && SelctedCook.UserId != null)
                {
                    Dish.ChefId = SelctedCook.UserId;
                }
                // Example: checkbox on with no price gives 0, on with 12 keeps 12, and off gives
                // null whatever price was typed.
                Dish.MemberPrice = IsMemberPrice ? (Dish.MemberPrice == null ? 0 : Dish.MemberPrice) : null;
                // A null temporary flag becomes 0; other values pass through.
                Dish.IsTemporary = Dish.IsTemporary == null ? 0 : (int)Dish.IsTemporary;
                string result = "";
                if (_isAdd)
                {
                    // Only adds stamp the creator and force IsPackage to 0, matching the
                    // non-package filter that GetNearNumber uses.
                    Dish.Creater = User.GetUser().UserId;
                    Dish.IsPackage = 0;

                    result = ServiceConnect.SysConnect.AddDish(Dish);

                }
                else
                {
                    Dish.Modifier = User.GetUser().UserId;
                    result = ServiceConnect.SysConnect.EditDish(Dish);
                }

                // EndsWith ERROR2 is tested first, then exact SUCCESS and Failure; any other text
                // is shown as a warning. Only SUCCESS returns true.
                if (result.EndsWith(Constants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(result);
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
                    return false;
                }
                else
                {
                    NotificationShow.ShowWarningBox(result);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller, and no result box is shown for them.
                throw ex;
            }
        }

        /// <summary>
        /// Checks stop at the first failure and show one warning for it; status is never set to
        /// false, so reaching the end means the form is valid.
        /// </summary>
        private bool DataValidation()
        {
            bool status = true;

            if (_isUnValidateUnit)
            {
                return false;
            }
            if (_isUnValidateGoods)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(Dish.DishNumber))
            {
                NotificationShow.ShowWarningBox("菜品编号不允许为空！");
                return false;
            }
            if (string.IsNullOrWhiteSpace(Dish.DishName))
            {
                NotificationShow.ShowWarningBox("菜品名称不允许为空！");
                return false;
            }
            // Also catches the empty model that the getter substitutes when no type is selected.
            if (SelctedDishType.TypeCode == null)
            {
                NotificationShow.ShowWarningBox("菜品分类不允许为空！");
                return false;
            }

            // Passes when either a listed unit with a code is selected or a unit was typed in.
            if (SelectedDishUnit.UnitCode == null && string.IsNullOrEmpty(ManualInputUnit))
            {
                NotificationShow.ShowWarningBox("菜品单位不允许为空！");
                return false;
            }
            // Stock-out checks apply only when the dish is flagged for stock-out.
            if (Dish.IsOutwarehouse == 1)
            {


                // Both name and code must be set; SelectGoodsCom and OutwarehouseCom fill them
                // together.
                if (string.IsNullOrWhiteSpace(GoodsName) || string.IsNullOrWhiteSpace(GoodsCode))
                {
                    NotificationShow.ShowWarningBox("出库货品不允许为空！");
                    return false;
                }

                if (string.IsNullOrWhiteSpace(WarehouseName) || string.IsNullOrWhiteSpace(WarehouseCode))
                {
                    NotificationShow.ShowWarningBox("出库仓库不允许为空！");
                    return false;
                }

                if (SelectedOutUnit == null)
                {
                    NotificationShow.ShowWarningBox("出库单位不允许为空！");
                    return false;
                }
                // The placeholder entry inserted into OutUnitList has no GoodsCode, so this check
                // rejects it with the same message as an empty selection.
                if (SelectedOutUnit.GoodsCode == null)
                {
                    NotificationShow.ShowWarningBox("出库单位不允许为空！");
                    return false;
                }

                // Null and zero quantities are both refused; any other value passes this check.
                if (Dish.OutNumber == null || Dish.OutNumber == 0)
                {
                    NotificationShow.ShowWarningBox("出库数量不允许设置为零！");
                    return false;
                }
            }



            return status;
        }

        #endregion

        #region 出库模块
        /// <summary>
        /// 出库是否可用
        /// </summary>
        public ICommand OutwarehouseCommand
        {
            get
            {
                // The command ignores its parameter and has no can-execute rule; each run
                // re-evaluates the stock-out panel from the current Dish.
                if (_outwarehouseCommand == null)
                {
                    _outwarehouseCommand = new RelayCommand(param => OutwarehouseCom());
                }
                return _outwarehouseCommand;
            }
        }
        /// <summary>
        /// 出库是否可用
        /// </summary>
        private Visibility _outWarehouseVisbility = Visibility.Collapsed;
        private void OutwarehouseCom()
        {
            try
            {
                // Shows or hides the stock-out panel according to the dish flag.
                if (Dish.IsOutwarehouse == 1)
                {
                    OutWarehouseVisbility = Visibility.Visible;
                    // Goods-unit relations are fetched only while the cache is empty; later calls,
                    // and SelectGoodsCom, filter this cache.
                    if (!AllOutUnitList.Any())
                    {
                        AllOutUnitList = ServiceConnect.SysConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());
                    }

                    // Loads the hotel's stock-out settings to check the dish's warehouse against
                    // the current site.
                    var allList = ServiceConnect.SysConnect.SearchOutWarehouseSettingForList(new StockModels.ModelSet.OutWarehouseSettingModel() { HotelCode = User.GetUser().HotelCode });

                    // If the saved warehouse has no setting, or its setting does not list the
                    // current site, the dish's goods and warehouse are cleared and the method
                    // returns. The panel stays visible, and the form's goods and warehouse fields
                    // keep what they held before.
                    if (allList.Where(x => x.WarehouseCode == Dish.Warehouse).FirstOrDefault() == null || allList.Where(x => x.WarehouseCode == Dish.Warehouse).FirstOrDefault().BusinessSourceList.Where(y => y.Code == User.GetSiteCode().SiteCode).FirstOrDefault() == null)
                    {

                        Dish.Goods = null;
                        Dish.GoodsName = null;
                        Dish.Warehouse = null;
                        Dish.WarehouseName = null;
                        return;
                    }

                    // Copies the saved goods and warehouse into the bound fields; with no goods
                    // saved, there is nothing to build units for.
                    GoodsCode = Dish.Goods;
                    GoodsName = Dish.GoodsName;
                    WarehouseCode = Dish.Warehouse;
                    WarehouseName = Dish.WarehouseName;
                    if (GoodsCode == null)
                    {
                        return;
                    }

                    // Builds a fresh list filtered to the goods and headed by a placeholder, then
                    // assigns it so bindings refresh.
                    OutUnitList.Clear();
                    var list = AllOutUnitList.Where(x => x.GoodsCode == GoodsCode).ToObservableCollection();
                    list.Insert(0, new GoodsUnitRelaModel { UnitName = "请选择" });
                    OutUnitList = list;
                    // Restores the saved out unit; Single requires exactly one cached relation
                    // with that unit and goods and throws otherwise. Without a saved unit, the
                    // placeholder is selected.
                    if (!string.IsNullOrWhiteSpace(Dish.OutUnit) && Dish.Goods == GoodsCode)
                    {
                        SelectedOutUnit = AllOutUnitList.Where(x => x.UnitCode == Dish.OutUnit && x.GoodsCode == Dish.Goods).Single();
                    }
                    else
                    {
                        SelectedOutUnit = OutUnitList.First();
                    }
                }
                else
                {
                    OutWarehouseVisbility = Visibility.Collapsed;
                }
            }
            catch (Exception )
            {

                throw;
            }

        }
        /// <summary>
        /// 菜品图片
        /// </summary>
        private ImageSource _dishSource;
        /// <summary>
        /// Image shown for the dish; Refresh sets it from stored bytes in edit mode.
        /// </summary>
        public ImageSource DishPhoto
        {
            get { return _dishSource; }
            set
            {
                _dishSource = value;
                this.RaisePropertyChanged("DishPhoto");
            }
        }

        /// <summary>
        /// 出库是否可用
        /// </summary>
        public Visibility OutWarehouseVisbility
        {
            get { return _outWarehouseVisbility; }
            set
            {
                _outWarehouseVisbility = value;
                this.RaisePropertyChanged("OutWarehouseVisbility");
            }
        }
        /// <summary>
        /// 出库单位
        /// </summary>
        private GoodsUnitRelaModel _SelectedOutUnit;
        public GoodsUnitRelaModel SelectedOutUnit
        {
            get { return _SelectedOutUnit; }
            set
            {
                _SelectedOutUnit = value;
                this.RaisePropertyChanged("SelectedOutUnit");
            }
        }
        /// <summary>
        /// 出库单位集合
        /// </summary>
        private ObservableCollection<GoodsUnitRelaModel> _OutUnitList;
        /// <summary>
        /// The getter creates an empty collection on first read; the list is rebuilt for each goods
        /// choice.
        /// </summary>
        public ObservableCollection<GoodsUnitRelaModel> OutUnitList
        {
            get
            {
                if (_OutUnitList == null)
                    _OutUnitList = new ObservableCollection<GoodsUnitRelaModel>();

                return _OutUnitList;
            }
            set
            {
                _OutUnitList = value;
                this.RaisePropertyChanged("OutUnitList");
            }
        }

        private ObservableCollection<GoodsUnitRelaModel> _AllOutUnitList;
        /// <summary>
        /// Cache of goods-unit relations, filled by OutwarehouseCom only while it is empty.
        /// </summary>
        public ObservableCollection<GoodsUnitRelaModel> AllOutUnitList
        {
            get
            {
                if (_AllOutUnitList == null)
                    _AllOutUnitList = new ObservableCollection<GoodsUnitRelaModel>();

                return _AllOutUnitList;
            }
            set
            {
                _AllOutUnitList = value;
                this.RaisePropertyChanged("AllOutUnitList");
            }
        }
        #endregion

        /// <summary>
        /// 菜品模型
        /// </summary>
        private DishModel _dish;
        /// <summary>
        /// Never returns null: the first read creates a blank model, which add mode then fills in.
        /// </summary>
        public DishModel Dish
        {
            get
            {
                if (_dish == null)
                    _dish = new DishModel();
                return _dish;
            }
            set
            {
                _dish = value;
                this.RaisePropertyChanged("Dish");
            }
        }

        /// <summary>
        /// 是否使用会员价
        /// </summary>
        private bool isMemberPrice;
        public bool IsMemberPrice
        {
            get { return isMemberPrice; }
            set
            {
                isMemberPrice = value;
                this.RaisePropertyChanged("IsMemberPrice");
            }
        }

        /// <summary>
        /// 选中的菜品分类对象
        /// </summary>
        private DishTypeModel _selctedDishType;
        /// <summary>
        /// The getter substitutes an empty model when nothing is selected, so callers can read
        /// TypeCode without a null check.
        /// </summary>
        public DishTypeModel SelctedDishType
        {
            get
            {
                if (_selctedDishType == null)
                    _selctedDishType = new DishTypeModel();
                return _selctedDishType;
            }
            set
            {
                _selctedDishType = value;
                this.RaisePropertyChanged("SelctedDishType");
            }
        }

        /// <summary>
        /// 菜品分类集合
        /// </summary>
        private ObservableCollection<DishTypeModel> _dishTypeList;
        public ObservableCollection<DishTypeModel> DishTypeList
        {
            get
            {
                if (_dishTypeList == null)
                    _dishTypeList = new ObservableCollection<DishTypeModel>();

                return _dishTypeList;
            }
            set
            {
                _dishTypeList = value;
                this.RaisePropertyChanged("DishTypeList");
            }
        }

        /// <summary>
        /// 手工输入菜品单位
        /// </summary>
        private string _manualInputUnit;
        public string ManualInputUnit
        {
            get
            {
                return _manualInputUnit;
            }
            set
            {
                _manualInputUnit = value;
                this.RaisePropertyChanged("ManualInputUnit");
            }
        }
        private DishUnitModel _selctedDishUnit;
        /// <summary>
        /// The empty fallback model is how Save and DataValidation detect that no listed unit is
        /// chosen, through its null code and title.
        /// </summary>
        public DishUnitModel SelectedDishUnit
        {
            get
            {
                if (_selctedDishUnit == null)
                    _selctedDishUnit = new DishUnitModel();
                return _selctedDishUnit;
            }
            set
            {
                _selctedDishUnit = value;
                this.RaisePropertyChanged("SelectedDishUnit");
            }
        }


        private ObservableCollection<DishUnitModel> _dishUnitList;
        public ObservableCollection<DishUnitModel> DishUnitList
        {

            get
            {
                if (_dishUnitList == null)
                    _dishUnitList = new ObservableCollection<DishUnitModel>();

                return _dishUnitList;
            }
            set
            {
                _dishUnitList = value;
                this.RaisePropertyChanged("DishUnitList");
            }
        }
        /// <summary>
        /// 选中的菜品特性
        /// </summary>

        private string _selctedCharacter;
        /// <summary>
        /// Holds either the placeholder or one of the listed characters; Save maps the placeholder
        /// to the stored marker.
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
                this.RaisePropertyChanged("SelctedCharacter");
            }
        }
        /// <summary>
        /// 可做厨师
        /// </summary>
        private ObservableCollection<UsersModel> _CookList = new ObservableCollection<UsersModel>();
        /// <summary>
        /// 厨师列表数据
        /// </summary>
        public ObservableCollection<UsersModel> CookList
        {
            get { return _CookList; }
            set
            {
                _CookList = value;
                this.RaisePropertyChanged("CookList");
            }
        }
        /// <summary>
        /// 菜品特性集合
        /// </summary>
        private ObservableCollection<string> _characterList;
        public ObservableCollection<string> CharacterList
        {
            get
            {
                if (_characterList == null)
                    _characterList = new ObservableCollection<string>();

                return _characterList;
            }
            set
            {
                _characterList = value;
                this.RaisePropertyChanged("CharacterList");
            }
        }


        /// <summary>
        ///设置：选中的厨师 
        /// </summary>
        private UsersModel _SelctedCook;
        /// <summary>
        /// Unlike most selections here it has no getter fallback, so it can be null.
        /// </summary>
        public UsersModel SelctedCook
        {
            get
            {
                return _SelctedCook;
            }
            set
            {
                _SelctedCook = value;
                this.RaisePropertyChanged("SelctedCook");
            }
        }

        /// <summary>
        /// 经营场点集合
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get
            {
                if (_businessSiteInfoList == null)
                    _businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>();

                return _businessSiteInfoList;
            }
            set
            {
                _businessSiteInfoList = value;
                this.RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        /// <summary>
        /// 选择经营场点
        /// </summary>
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// The getter falls back to an empty site model with a null SiteCode; Refresh passes that
        /// null to the type query, and Save then keeps the dish's existing site.
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get
            {
                if (_selectBusinessSiteInfo == null)
                    _selectBusinessSiteInfo = new YUSubjectionBusiness();

                return _selectBusinessSiteInfo;
            }
            set
            {
                _selectBusinessSiteInfo = value;
                this.RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }


        /// <summary>
        /// 场点编码集合
        /// </summary>
        private List<string> _siteCodeList;
        public List<string> SiteCodeList
        {
            // The first read assigns through the setter, so it raises a change notification as a
            // side effect.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                this.RaisePropertyChanged("SiteCodeList");
            }
        }

        /// <summary>
        /// 添加字段
        /// </summary>
        public bool IsAdd
        {
            // Refresh and Save read _isAdd directly; setting this after construction does not
            // re-run Refresh.
            get { return _isAdd; }
            set
            {
                _isAdd = value;
                this.RaisePropertyChanged("IsAdd");
            }
        }

        /// <summary>
        /// 货品名字
        /// </summary>
        private string _goodsName;
        public string GoodsName
        {
            get { return _goodsName; }
            set
            {
                _goodsName = value;
                this.RaisePropertyChanged("GoodsName");
            }
        }


        /// <summary>
        /// 货品编码
        /// </summary>
        private string _goodsCode;
        public string GoodsCode
        {
            get { return _goodsCode; }
            set
            {
                _goodsCode = value;
                this.RaisePropertyChanged("GoodsCode");
            }
        }


        /// <summary>
        /// 仓库名字
        /// </summary>
        private string _warehouseName;
        public string WarehouseName
        {
            get { return _warehouseName; }
            set
            {
                _warehouseName = value;
                this.RaisePropertyChanged("WarehouseName");
            }
        }


        /// <summary>
        /// 仓库编码
        /// </summary>
        private string _warehouseCode;
        public string WarehouseCode
        {
            get { return _warehouseCode; }
            set
            {
                _warehouseCode = value;
                this.RaisePropertyChanged("WarehouseCode");
            }
        }


        /// <summary>
        /// 选择货品
        /// </summary>
        public ICommand SelectGoodsCommand
        {
            get
            {
                if (_selectGoodsCommand == null)
                {
                    _selectGoodsCommand = new RelayCommand(param => SelectGoodsCom());
                }
                return _selectGoodsCommand;
            }
        }

        /// <summary>
        /// 选择货品
        /// </summary>
        private void SelectGoodsCom()
        {
            // Opens the goods picker modally; goods and warehouse are read from its view model
            // only when its flag reports a confirmed choice.
            SelectCommonGoodsView view = new SelectCommonGoodsView();
            view.ShowDialog();
            if (view.flag)
            {
                this.GoodsName = view._vm.SelectGoodsInfoUnit.GoodsName;
                this.GoodsCode = view._vm.SelectGoodsInfoUnit.GoodsCode;
                this.WarehouseName = view._vm.SelectWarehouseItem.WarehouseName;
                this.WarehouseCode = view._vm.SelectWarehouseItem.WarehouseCode;
                // Filters the cache that OutwarehouseCom loads; if that cache has not been filled
                // yet, the list holds only the placeholder.
                OutUnitList.Clear();
                var list = AllOutUnitList.Where(x => x.GoodsCode == GoodsCode).ToObservableCollection();
                list.Insert(0, new GoodsUnitRelaModel { UnitName = "请选择" });
                OutUnitList = list;
                // Keeps the saved out unit only when the picked goods equals the dish's saved
                // goods; any other goods starts at the placeholder. Single throws unless exactly
                // one cached relation matches.
                if (!string.IsNullOrWhiteSpace(Dish.OutUnit) && Dish.Goods == GoodsCode)
                {
                    SelectedOutUnit = AllOutUnitList.Where(x => x.UnitCode == Dish.OutUnit && x.GoodsCode == Dish.Goods).Single();
                }
                else
                {
                    SelectedOutUnit = OutUnitList.First();
                }
            }

        }



        /// <summary>
        /// 点餐方式集合
        /// </summary>
        private ObservableCollection<WxOrderTypeModel> _wxOrderTypeInfoList;
        public ObservableCollection<WxOrderTypeModel> WxOrderTypeInfoList
        {
            get
            {
                // Fixed entries with Values 1, 2 and 3; Refresh matches the stored WxOrderType
                // against these values.
                if (_wxOrderTypeInfoList == null)
                    _wxOrderTypeInfoList = new ObservableCollection<WxOrderTypeModel> { 
                    new WxOrderTypeModel(){ Value=1,Name="堂食"},
                    new WxOrderTypeModel(){ Value=2,Name="外卖"},
                    new WxOrderTypeModel(){ Value=3 , Name="堂食+外卖"}
            };

                return _wxOrderTypeInfoList;
            }
            set
            {
                _wxOrderTypeInfoList = value;
                this.RaisePropertyChanged("WxOrderTypeInfoList");
            }
        }


        /// <summary>
        /// 选择点餐方式
        /// </summary>
        private WxOrderTypeModel _selectWxOrderTypeSiteInfo;
        public WxOrderTypeModel SelectWxOrderTypeSiteInfo
        {
            get
            {
                if (_selectWxOrderTypeSiteInfo == null)
                    _selectWxOrderTypeSiteInfo = new WxOrderTypeModel();

                return _selectWxOrderTypeSiteInfo;
            }
            set
            {
                _selectWxOrderTypeSiteInfo = value;
                this.RaisePropertyChanged("SelectWxOrderTypeSiteInfo");
            }
        }

      

        /// <summary>
        /// Value is a nullable short; Refresh widens both sides to int? so the comparison works
        /// against the dish's stored order type.
        /// </summary>
        public class WxOrderTypeModel
        {
            public short? Value { get; set; }
            public string Name { get; set; }
        }
    }
}
