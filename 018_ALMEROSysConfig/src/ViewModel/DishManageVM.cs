/*
 * Drives a WPF dish management screen: it builds the filter choices (business sites, dish types,
 * package categories, feature tags, order types) and pages dishes from the SysConnect service into
 * DishList. Each time Refresh runs, it copies the current filter properties into a fresh DishModel
 * query, using StrSiteCode for the site clause, and flips IsBusy around the AsyncLoadData call.
 * Commands open the add, menu, edit and import dialogs and reload when those report success. They
 * also set shelf state for the selected rows in bulk and delete one dish after confirmation.
 * Export runs the same filter query without a PageUtil and writes it to Excel, converting money
 * fields and codes to text. Init has to run before Refresh, because Refresh reads the selections
 * that Init sets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ChildWindow;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 菜品管理业务
    /// </summary>
    public class DishManageVM : BaseViewModel
    {

        /// <summary>
        /// 加载菜品类型
        /// </summary>
        public DishManageVM()
        {

            // Init must come first: Refresh calls SelctedCharacter.ToString(), and
            // SelctedCharacter stays null until Init assigns it. Refresh also reads the site and
            // type selections that Init fills in.
            Init();
            // Loads the first page with every filter at its "全部" or placeholder value.
            Refresh(new DishModel(),Constants.PageIndex);
        }

        private void Init()
        {
            try
            {
                // 查询数据点信息 ，初始按钮集合
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = 1,
                    State = 1,
                    HotelCode = User.GetUser().HotelCode
                });//加载所有的数据点信息
                // Site codes are collected before the "全部" row is inserted, so SiteCodeList holds
                // only real sites. StrSiteCode uses this list when "全部" is selected. Init is
                // called only from the constructor here, so the list is filled once.
                BusinessSiteInfoList.ToList().ForEach(x => { SiteCodeList.Add(x.SiteCode); });

                // The "全部" row has no SiteCode. StrSiteCode tests SiteCode for null to recognise
                // it.
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness { SiteName = "全部" }); //菜品类型查询添加全部选项

                // Index 0 is now "全部", so the dish type query below spans all of the user's sites.
                SelectBusinessSiteInfo = BusinessSiteInfoList.First();//显示数据点信息

                // SelectBusinessSiteInfo must already be set at this point, because StrSiteCode
                // reads it to build the site clause.
                DishTypeList = ServiceConnect.SysConnect.SearchDishType(new DishTypeModel()
                {
                    IsDelete = 0,
                    HotelCode = User.GetUser().HotelCode,
                    WhereSietCode = StrSiteCode()//添加数据点查询 
                });
                // The "全部" type leaves TypeCode at its default, and Refresh passes that value as
                // DishTypeCode.
                DishTypeList.Insert(0, new DishTypeModel() { TypeName = "全部" });//菜品类型查询添加全部选项              
              
                SelectDishType = DishTypeList.First();

                // The DishCategoryList getter builds its four fixed entries on first read, so
                // First() is "全部" with Value null. Refresh then sends IsPackage as null.
                SelectDishCategory = DishCategoryList.First();//加载菜品类别选项
                // Adds one sort option whose Id is the DishNumber property name.
                SortList.Add(new TypeName() { Name = "菜品编码", Id = "DishNumber" }); //菜品编码码

                // The lambda is built and invoked at once, on the same thread. Clear makes sure
                // "全部" sits at index 0 whatever the list held before.
                new System.Action(() =>
                {
                    DishCharacteristicList.Clear();
                    DishCharacteristicList.Add("全部");
                    DishCharacteristicList.Add(Constants.BDZP);
                    DishCharacteristicList.Add(Constants.BYXC);
                    DishCharacteristicList.Add(Constants.XSTJ);
                    DishCharacteristicList.Add(Constants.WU);
                    // Selects "全部", which Refresh and the export query both turn into a null
                    // DishCharacter.
                    SelctedCharacter = DishCharacteristicList.ElementAtOrDefault(0);

                    // The first order type is the "请选择" placeholder with Value 0, which becomes a
                    // null WxOrderType in the queries.
                    SelectOrederTypeItem = WXOrederTypeList.First();
                })();
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Every filter field on the passed dish is overwritten with the current view-model state,
        /// so a caller's values for those fields are lost. All shown callers pass a new DishModel
        /// and choose only the page index.
        /// </summary>
        public void Refresh(DishModel dish, int pageindex)
        {
            // The second callback given to LoadData sets IsBusy back to false.
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                {
                    dish.IsDelete = 0;
                    // DishKey is the search text set by DishSearchCom. It stays null until a
                    // search has run.
                    dish.DishNumber = DishKey;
                    dish.HotelCode = User.GetUser().HotelCode;
                    // With site "A01" selected this is "'A01'". With "全部" selected and codes A01
                    // and B02 it is "'A01','B02'".
                    dish.WhereSietCode = StrSiteCode();
                    dish.DishTypeCode = SelectDishType.TypeCode;
                    dish.IsPackage = SelectDishCategory.Value;
                    // "全部" maps to null; any other selection is sent as its text.
                    dish.DishCharacter = SelctedCharacter.ToString() == "全部" ? null : SelctedCharacter.ToString();
                    // Value 0 is the "请选择" placeholder and is sent as null. Values 1 to 3 are sent
                    // as they are.
                    dish.WxOrderType = (SelectOrederTypeItem.Value == 0) ? null : SelectOrederTypeItem.Value;
                    // IsShelve is read inverted: while it is false the query asks for IsHitShelve
                    // = 1, and while it is true the field keeps the DishModel default. The flags
                    // below are set to 1 only when their box is true and otherwise keep the
                    // default.
                    if (!IsShelve)
                        dish.IsHitShelve = 1;
                    if (IsOutWarehouse)
                        dish.IsOutwarehouse = 1;
                    if (IsTemporary)
                        dish.IsTemporary = 1;
                    if (IsWeighDish)
                        dish.IsWeighDish = 1;
                    if (IsGiving)
                        dish.IsGiving = 1;
                    if (IsDiscount)
                        dish.IsDiscount = 1;
                    if (IsMemberPrice)
                        dish.MemberPrice = 1;
                    // Page keeps the returned PageUtil. AddCom and AddMenuCom later read its
                    // PageIndex to reload the same page.
                    Page = ServiceConnect.SysConnect.SearchDish(dish, new PageUtil(1)
                    {
                        PageIndex = pageindex,
                        Pagesize = Constants.PageSize
                    });
                    // Assigning a new collection raises DishList's PropertyChanged, so bindings
                    // pick up the new page.
                    DishList = Page.List;
                }
            }, () =>
            {
                IsBusy = false;
            });

        }

        //菜品分类加载
        public void DishTypMethod()
        {
            // Reloads the dish types for the site chosen right now and resets the selection to
            // "全部". These are the same steps Init performs.
            DishTypeList = ServiceConnect.SysConnect.SearchDishType(new DishTypeModel()
            {
                IsDelete = 0,
                HotelCode = User.GetUser().HotelCode,
                WhereSietCode = StrSiteCode()//添加数据点查询
            });
            DishTypeList.Insert(0, new DishTypeModel() { TypeName = "全部" });
            SelectDishType = DishTypeList.First();
        }

        /// <summary>
        /// 将获取的数据点信息以字符串的形式返回
        /// </summary>
        /// <returns></returns>
        private string StrSiteCode()
        {
            // The result is a quoted, comma-separated list inserted into the WhereSietCode query
            // field.
            string sitecode = "";
            // A null SiteCode means either the "全部" row or the getter's default
            // YUSubjectionBusiness. Both cases expand to every code in SiteCodeList.
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                // If SiteCodeList is empty, this yields "''": two quote characters around an empty
                // join.
                sitecode = "'" + string.Join("','", SiteCodeList) + "'";
            }
            else
            {
                sitecode = "'" + SelectBusinessSiteInfo.SiteCode + "'";
            }
            return sitecode;
        }

        #region 菜品菜单管理
        /// <summary>
        /// The command is created on first access and reused after that.
        /// </summary>
        private RelayCommand _addMenuCommand = null;
        public ICommand AddMenuCommand
        {
            get
            {
                if (_addMenuCommand == null)
                    _addMenuCommand = new RelayCommand(param => this.AddMenuCom());
                return _addMenuCommand;
            }
        }
        public void AddMenuCom()
        {
            // The new menu entry starts with the selected dish type's code. Owner makes the dialog
            // belong to the main window.
            AddDishMenuManage add = new AddDishMenuManage(new DishModel() { DishTypeCode = SelectDishType.TypeCode }, true)
            {
                Owner = Application.Current.MainWindow
            };
            add.ShowDialog();
            // result is true only when the dialog reports that it saved something. Reloading at
            // Page.PageUtil.PageIndex keeps the user on the current page.
            if (add.result)
            {
                //AddDish.xaml 界面会调用insert refresh方法  add.result是控制增加一条记录标志
                this.Refresh(new DishModel(), Page.PageUtil.PageIndex);
            }
        }
        #endregion

        #region 菜品新增
        private RelayCommand _addCommand = null;
        public ICommand AddCommand
        {
            get
            {
                if (_addCommand == null)
                    _addCommand = new RelayCommand(param => this.AddCom());
                return _addCommand;
            }
        }
        public void AddCom()
        {
            // Same flow as AddCom for menus, except that this dialog gets no Owner.
            AddDishManage add = new AddDishManage(new DishModel() { DishTypeCode = SelectDishType.TypeCode }, true);
            add.ShowDialog();
            if (add.result)
            {
                //AddDish.xaml 界面会调用insert refresh方法  add.result是控制增加一条记录标志
                this.Refresh(new DishModel(), Page.PageUtil.PageIndex);
            }
        }
        #endregion

        #region 菜品搜索
        public GalaSoft.MvvmLight.Command.RelayCommand<Object> DishSearchCommand
        {
            get
            {
                // Unlike the RelayCommand fields above, this getter returns a new command object
                // on every read.
                return new GalaSoft.MvvmLight.Command.RelayCommand<Object>((obj) => DishSearchCom(obj));
            }
        }
        public void DishSearchCom(object obj)
        {
            // Any argument that is not a string sets DishKey to null, which sends a null
            // DishNumber.
            DishKey = obj as string;
            // A new search always goes back to the first page.
            this.Refresh(new DishModel(), ALMERO.Common.Constants.PageIndex);
        }
        #endregion

        #region 菜品上下架
        public GalaSoft.MvvmLight.Command.RelayCommand<Object> BatchCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<Object>((obj) => BatchCom(obj));
            }
        }
        public void BatchCom(object obj)
        {
            // The argument "0" sets the selected dishes to IsHitShelve = 0. Any other value,
            // including null, sets them to 1.
            string models = obj as string;
            if (SelectDishLists.Count > 0)//如果有数据
            {
                // Each selected object is cast to DishModel, so a non-dish item would throw here.
                // The items keep their identity, so the IsHitShelve change below is made on the
                // same objects the grid shows, before the service replies.
                var selectDishItems = new ObservableCollection<DishModel>();
                SelectDishLists.ToList().ForEach(x =>
                    selectDishItems.Add((DishModel)x));
                if (models == "0")
                {
                    selectDishItems.ToList().ForEach(x => x.IsHitShelve = 0);
                }
                else
                {
                    selectDishItems.ToList().ForEach(x => x.IsHitShelve = 1);
                }
                // Sends the whole list in one service call and gets back a status string.
                var result = ServiceConnect.SysConnect.BatchUpdateDish(selectDishItems.ToList());
                // Only the SUCCESS and Failure constants produce a message; any other result
                // string shows nothing.
                if (result.Equals(ALMERO.Common.Constants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(result);
                    // After success the list reloads at the first page. The check-all box is
                    // cleared, and a fresh selection collection replaces the old one.
                    this.Refresh(new DishModel(), Constants.PageIndex);
                    IsAllCheck = false;
                    SelectDishLists = new ObservableCollection<object>();
                }
                else if (result.Equals(ALMERO.Common.Constants.Failure))
                {
                    NotificationShow.ShowErrorBox(result);
                }
            }
            else
            {
                NotificationShow.ShowWarningBox("选择数据为空！");
            }
        }
        #endregion

        #region 菜品删除
        public GalaSoft.MvvmLight.Command.RelayCommand<Object> DelCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<Object>((obj) => DelCom(obj));
            }
        }
        /// <summary>
        /// 删除菜品
        /// </summary>
        public void DelCom(object obj)
        {
            try
            {
                // If obj is not a DishModel, dish is null, and reading dish.Id throws once the
                // user confirms.
                DishModel dish = obj as DishModel;
                // Only an explicit true answer goes ahead; false or null cancels.
                bool? result = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
                if (result != true)
                {
                    return;
                }
                // Only the identifying fields are sent, with IsDelete = 1.
                string str = ServiceConnect.SysConnect.DeleteDish(new DishModel()
                {
                    Id = dish.Id,
                    IsDelete = 1,
                    DishCode = dish.DishCode,
                    SiteCode = dish.SiteCode,
                    HotelCode = dish.HotelCode
                });
                // Success is detected by the literal "成功". Any other reply is shown to the user as
                // a warning.
                if (str.Equals("成功"))
                {
                    this.Refresh(new DishModel(), Constants.PageIndex);
                }
                else
                {
                    NotificationShow.ShowWarningBox(str);
                }
            }
            catch (Exception)
            {

                throw;
            }

        }
        #endregion

        #region 菜品修改
        private RelayCommand _modifyCommand = null;
        public ICommand ModifyCommand
        {
            get
            {
                if (_modifyCommand == null)
                    _modifyCommand = new RelayCommand(param => this.ModifyCom());
                return _modifyCommand;
            }
        }

        public void ModifyCom()
        {
            // false tells the dialog it is editing. When nothing has been assigned, DishItem's
            // getter hands it a new empty DishModel.
            AddDishManage add = new AddDishManage(DishItem, false);
            add.ShowDialog();
            if (add.result)
            {
                // Unlike AddCom, a successful edit reloads the first page.
                this.Refresh(new DishModel(), Constants.PageIndex);
            }
        }
        #endregion

        #region 菜品导入
        private RelayCommand _importCommand = null;

        public ICommand ImportCommand
        {
            get
            {
                if (_importCommand == null)
                    _importCommand = new RelayCommand(param => this.ImportCom());
                return _importCommand;
            }
        }

        public void ImportCom()
        {
            ImportDishesView import = new ImportDishesView();
            import.ShowDialog();
            // The list reloads only when the import view model reports that data was imported.
            if (import.ViewModel.IsImported)
            {
                Refresh(new DishModel(), Constants.PageIndex);
            }
        }

        #endregion 菜品导入

        #region ===================菜品导出

        /// <summary>
        /// Like the other MvvmLight commands here, this getter returns a new instance on each read.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand ExecExportComm
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand(()=>ExportData());
            }
        }

        void ExportData()
        {
           // When SetSavePath returns false, nothing is queried or written.
           var model = new ExportToExcelByNPOI<DishModel, List<DishModel>>();
            if (model.SetSavePath("菜品管理信息"))
            {
                // The column map and the data are assigned before GenerateExcel runs.
                // DataTransformFunc converts each value on the way out.
                model.customExportData = CreateDic();
                model.dataToExport = CreateExportDataSoure();
                model.GenerateExcel(DataTransformFunc);
            }
        }

        List<DishModel> CreateExportDataSoure()
        {
            List<DishModel> lstExport = new List<DishModel>();
            // Builds the same filter as Refresh from the current view-model state, including the
            // inverted IsShelve test.
            var vm = new DishModel
            {
                IsDelete = 0,
                DishNumber = DishKey,
                HotelCode = User.GetUser().HotelCode,
                WhereSietCode = StrSiteCode(),
                DishTypeCode = SelectDishType.TypeCode,
                IsPackage = SelectDishCategory.Value,
                WxOrderType = (SelectOrederTypeItem.Value == 0) ? null : SelectOrederTypeItem.Value
            };
            if (!IsShelve)
                vm.IsHitShelve = 1;
            if (IsOutWarehouse)
                vm.IsOutwarehouse = 1;
            if (IsTemporary)
                vm.IsTemporary = 1;
            if (IsWeighDish)
                vm.IsWeighDish = 1;
            if (IsGiving)
                vm.IsGiving = 1;
            if (IsDiscount)
                vm.IsDiscount = 1;
            if (IsMemberPrice)
                vm.MemberPrice = 1;
            vm.DishCharacter = SelctedCharacter.ToString() == "全部" ? null : SelctedCharacter.ToString();
            // No PageUtil is passed, unlike Refresh. The result is kept in ExportPage.
            ExportPage = ServiceConnect.SysConnect.SearchDish(vm, null);
            //将需要的数据转成手动数据
            foreach (var item in ExportPage.List.ToList())
            {
                // Price, MemberPrice and Costprice are divided by 100 on the returned objects
                // themselves, so ExportPage keeps the divided values too.
                item.Price = item.Price / 100;
                item.MemberPrice = item.MemberPrice / 100;
                item.Costprice = item.Costprice / 100;

                lstExport.Add(item);
            }
            return lstExport;
        }

        Dictionary<string, string> CreateDic()
        {
            // Each key is a DishModel property name and each value is the column header text. The
            // keys are also the names that DataTransformFunc switches on.
            return new Dictionary<string, string>
            {
                {"DishNumber","菜品编码"},
                {"DishName","菜品名称"},
                {"TypeName","菜品分类"},
                {"UnitTitle","菜品单位"},
                {"WxOrderType","点餐类型"},
                {"IsPackage","菜品类型"},
                {"Price","价格"},
                {"SerialNo","排序序号"},
                {"MemberPrice","会员价"},
                {"Costprice","成本价"},
                {"BarCode","菜品条码"},
                {"DishCharacter","特色标签"},
                {"IsHitShelve","上架"},
                {"IsDiscount","允许打折"},
                {"IsGiving","允许赠送"},
                {"IsTemporary","临时菜"},
                {"IsWeighDish","称重菜"},
                {"MinConsume","参与最低消费"},
                {"MemberPoint","参与会员积分"}
            };
        }

        /// <summary>
        /// Turns a raw property value into cell text by property name. Codes that no branch matches
        /// return null. Each (int) cast unboxes, so it needs a boxed int exactly; another boxed
        /// type throws InvalidCastException.
        /// </summary>
        object DataTransformFunc(string name, object value)
        {
            object returnVal = null;
            switch (name)
            {
                case "IsPackage":
                    // A null package code is treated as 0, i.e. "单品". The codes 0, 1 and 2 match
                    // the DishCategoryList entries.
                    value = value == null ? 0 : value;
                    if ((int)value == 0)
                        returnVal = "单品";
                    else if ((int)value == 1)
                        returnVal = "简易套餐";
                    else if ((int)value == 2)
                        returnVal = "组合套餐";
                    break;
                // This branch has no null guard, so a null value throws when unboxed.
                case "IsHitShelve":
                    if ((int)value == 0)
                        returnVal = "否";
                    else if ((int)value == 1)
                        returnVal = "是";
                    break;
                case "MemberPrice":
                    // Null money values become 0; otherwise the value already divided by 100 in
                    // CreateExportDataSoure passes through.
                    value = value == null ? 0 : value; returnVal = value; break;
                case "Costprice":
                    value = value == null ? 0 : value; returnVal = value; break;
                case "WxOrderType":
                    // WxOrderType is unboxed as short, matching the Int16 Value in WXOrederType; a
                    // null value leaves the cell empty, and an int value would make this cast throw.
                    if (value == null)
                        break;
                    if ((short)value == 1)
                        returnVal = "堂食";
                    else if ((short)value == 2)
                        returnVal = "外卖";
                    else if ((short)value == 3)
                        returnVal = "堂食+外卖";
                    break;
                case "DishCharacter":
                    // A missing feature tag is written as "无".
                    value = value == null ? "无" : value; returnVal = value; break;
                // Like IsHitShelve, IsDiscount and IsGiving have no null guard.
                case "IsDiscount":
                    if ((int)value == 0)
                        returnVal = "否";
                    else if ((int)value == 1)
                        returnVal = "是";
                    break;
                case "IsGiving":
                    if ((int)value == 0)
                        returnVal = "否";
                    else if ((int)value == 1)
                        returnVal = "是";
                    break;
                case "IsTemporary":
                    // In this branch and the ones below, a null flag is written as "否".
                    value = value == null ? 0 : value;
                    if ((int)value == 0)
                        returnVal = "否";
                    else if ((int)value == 1)
                        returnVal = "是";
                    break;
                case "IsWeighDish":
                    value = value == null ? 0 : value;
                    if ((int)value == 0)
                        returnVal = "否";
                    else if ((int)value == 1)
                        returnVal = "是";
                    break;
                case "MinConsume":
                    value = value == null ? 0 : value;
                    if ((int)value == 0)
                        returnVal = "否";
                    else if ((int)value == 1)
                        returnVal = "是";
                    break;
                case "MemberPoint":
                    value = value == null ? 0 : value;
                    if ((int)value == 0)
                        returnVal = "否";
                    else if ((int)value == 1)
                        returnVal = "是";
                    break;
                default:
                    // Fields without a case, such as DishName or Price, are written unchanged.
                    returnVal = value; break;
            }
            return returnVal;
        }
        #endregion
        private bool _IsBusy;//菜品管理加载效果标志位

        public bool IsBusy//菜品管理加载效果标志位
        {
            get { return _IsBusy; }
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    this.RaisePropertyChanged("IsBusy");
                }
            }
        }
        private string _dishKey;

        /// <summary>
        /// Read by Refresh and CreateExportDataSoure as the DishNumber filter.
        /// </summary>
        public string DishKey
        {
            get { return _dishKey; }
            set
            {
                _dishKey = value;
                this.RaisePropertyChanged("DishKey");
            }
        }

        private bool _isShelve;
        /// <summary>
        /// 上架状态
        /// </summary>
        public bool IsShelve
        {
            get { return _isShelve; }
            set
            {
                _isShelve = value;
                this.RaisePropertyChanged("IsShelve");
            }
        }

        private bool _isOutWarehouse;
        /// <summary>
        /// 出库状态
        /// </summary>
        public bool IsOutWarehouse
        {
            get { return _isOutWarehouse; }
            set
            {
                _isOutWarehouse = value;
                this.RaisePropertyChanged("IsOutWarehouse");
            }
        }

        private bool _isTemporary;
        /// <summary>
        /// 临时菜状态
        /// </summary>
        public bool IsTemporary
        {
            get { return _isTemporary; }
            set
            {
                _isTemporary = value;
                this.RaisePropertyChanged("IsTemporary");
            }
        }

        private bool _isWeighDish;
        /// <summary>
        /// 称重菜状态
        /// </summary>
        public bool IsWeighDish
        {
            get { return _isWeighDish; }
            set
            {
                _isWeighDish = value;
                this.RaisePropertyChanged("IsWeighDish");
            }
        }

        private bool _isGiving;
        /// <summary>
        /// 允许赠送状态
        /// </summary>
        public bool IsGiving
        {
            get { return _isGiving; }
            set
            {
                _isGiving = value;
                this.RaisePropertyChanged("IsGiving");
            }
        }

        private bool _isDiscount;
        /// <summary>
        /// 允许打折状态
        /// </summary>
        public bool IsDiscount
        {
            get { return _isDiscount; }
            set
            {
                _isDiscount = value;
                this.RaisePropertyChanged("IsDiscount");
            }
        }

        private bool _isMemberPrice;
        /// <summary>
        /// 参与会员价状态
        /// </summary>
        public bool IsMemberPrice
        {
            get { return _isMemberPrice; }
            set
            {
                _isMemberPrice = value;
                this.RaisePropertyChanged("IsMemberPrice");
            }
        }

        private ObservableCollection<DishTypeModel> _dishTypeList;

        /// <summary>
        /// 菜品类型集合
        /// </summary>
        public ObservableCollection<DishTypeModel> DishTypeList
        {
            // These lazy getters never return null: a first read creates an empty collection or
            // object.
            get { return _dishTypeList ?? (_dishTypeList = new ObservableCollection<DishTypeModel>()); }
            set
            {
                _dishTypeList = value;
                RaisePropertyChanged("DishTypeList");
            }
        }

        private DishTypeModel _selectDishType;
        /// <summary>
        /// 选择的菜品类型
        /// </summary>
        public DishTypeModel SelectDishType
        {
            // Before Init assigns a selection, this returns an empty DishTypeModel, so AddCom and
            // Refresh can read TypeCode without a null check.
            get { return _selectDishType ?? (_selectDishType = new DishTypeModel()); }
            set
            {
                _selectDishType = value;
                RaisePropertyChanged("SelectDishType");
            }
        }

        private ObservableCollection<CategoryType> _DishCategoryList;

        /// <summary>
        /// 菜品类别集合
        /// </summary>
        public ObservableCollection<CategoryType> DishCategoryList
        {
            get
            {
                if (_DishCategoryList == null)
                {
                    // Built once on first read. The Value codes are the same ones that
                    // DataTransformFunc's IsPackage branch turns back into text.
                    _DishCategoryList = new ObservableCollection<CategoryType>()
                    {
                        new CategoryType(){Value=null,Name="全部"},
                        new CategoryType(){Value=2,Name="组合套餐"},
                        new CategoryType(){Value=1,Name="简易套餐"},
                        new CategoryType(){Value=0,Name="单品"}
                    };
                }
                return _DishCategoryList;
            }
            set
            {
                _DishCategoryList = value;
                RaisePropertyChanged("DishCategoryList");
            }
        }

        /// <summary>
        /// 菜品类型选项
        /// </summary>
        public class CategoryType
        {
            /// <summary>
            /// Null stands for "全部" and is passed to the queries as a null IsPackage.
            /// </summary>
            public int? Value { get; set; }
            public string Name { get; set; }
        }

        private CategoryType _SelectDishCategory;
        /// <summary>
        /// 菜品类别选项内容
        /// </summary>
        public CategoryType SelectDishCategory
        {
            get { return _SelectDishCategory ?? (_SelectDishCategory = new CategoryType()); }
            set
            {
                _SelectDishCategory = value;
                RaisePropertyChanged("SelectDishCategory");
            }
        }

        private bool _isAllCheck = false;

        /// <summary>
        /// 全选状态
        /// </summary>
        public bool IsAllCheck
        {
            get { return _isAllCheck; }
            set
            {
                _isAllCheck = value;
                this.RaisePropertyChanged("IsAllCheck");
            }
        }

        private ObservableCollection<object> _selectDishLists;

        /// <summary>
        /// BatchCom casts each item to DishModel and replaces this collection after a successful
        /// update.
        /// </summary>
        public ObservableCollection<object> SelectDishLists
        {
            get
            {
                if (_selectDishLists == null)
                {
                    _selectDishLists = new ObservableCollection<object>();
                }
                return _selectDishLists;
            }
            set
            {
                _selectDishLists = value;
                RaisePropertyChanged("SelectDishLists");
            }
        }

        private ObservableCollection<DishModel> _dishListList;

        /// <summary>
        /// 菜品集合
        /// </summary>
        public ObservableCollection<DishModel> DishList
        {
            get { return _dishListList ?? (_dishListList = new ObservableCollection<DishModel>()); }
            set
            {
                _dishListList = value;
                RaisePropertyChanged("DishList");
            }
        }

        private DishModel _dishItem;//菜品信息对象 
        /// <summary>
        /// The dish passed to the edit dialog by ModifyCom.
        /// </summary>
        public DishModel DishItem
        {
            get { return _dishItem ?? (_dishItem = new DishModel()); }
            set
            {
                _dishItem = value;
                RaisePropertyChanged("DishItem");
            }
        }

        private ObservableCollection<TypeName> _sortList;

        /// <summary>
        /// 排序字段集合
        /// </summary>
        public ObservableCollection<TypeName> SortList
        {
            get { return _sortList ?? (_sortList = new ObservableCollection<TypeName>()); }
            set
            {
                _sortList = value;
                RaisePropertyChanged("SortList");
            }
        }

        /// <summary>
        /// 查询对象
        /// </summary>
        private DataPage<DishModel> _page;//菜品分页信息

        public DataPage<DishModel> Page
        {
            // Holds the last page result, including the PageUtil whose PageIndex AddCom and
            // AddMenuCom reuse.
            get { return _page ?? (_page = new DataPage<DishModel>()); }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }


        private DataPage<DishModel> _exportPage;//菜品导出分页信息

        /// <summary>
        /// Holds the last export result. Its items carry the money values already divided by 100.
        /// </summary>
        public DataPage<DishModel> ExportPage
        {
            get { return _exportPage ?? (_exportPage = new DataPage<DishModel>()); }
            set { _exportPage = value; this.RaisePropertyChanged("ExportPage"); }
        }

        #region 添加数据点查询
        /// <summary>
        /// 加载数据点集合
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;

        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        /// <summary>
        /// 选中的数据点信息
        /// </summary>
        private YUSubjectionBusiness _selectBusinessSiteInfo;

        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // The default object has a null SiteCode, so StrSiteCode treats an unset selection as
            // all sites.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }
        private List<string> _siteCodeList;

        public List<string> SiteCodeList
        {
            get
            {

                // Unlike the other lazy getters, this one assigns through the setter, so the first
                // read also raises PropertyChanged.
                return _siteCodeList ?? (SiteCodeList = new List<string>());

            }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }
        #endregion


        private ObservableCollection<String> _DishCharacteristicList;
        /// <summary>
        /// 菜品特征集合
        /// </summary>
        public ObservableCollection<String> DishCharacteristicList
        {
            get
            {
                return _DishCharacteristicList ?? (_DishCharacteristicList = new ObservableCollection<string>());
            }

            set
            {
                _DishCharacteristicList = value;
                RaisePropertyChanged("DishCharacteristicList");
            }
        }

        private String _selctedCharacter;
        /// <summary>
        /// 菜品特征选择项
        /// </summary>
        public String SelctedCharacter
        {
            // There is no lazy default: this stays null until Init sets it, and Refresh calls
            // ToString on it.
            get { return _selctedCharacter; }
            set
            {
                _selctedCharacter = value;
                RaisePropertyChanged("SelctedCharacter");
            }
        }

        private ObservableCollection<WXOrederType> _WXOrederTypeList;


        /// <summary>
        /// 点餐类型集合
        /// </summary>
        public ObservableCollection<WXOrederType> WXOrederTypeList
        {
            get
            {
                if (_WXOrederTypeList == null)
                {
                    // Built once on first read. Value 0 is a placeholder that the queries send as
                    // null, and 1 to 3 match the WxOrderType text in DataTransformFunc.
                    _WXOrederTypeList = new ObservableCollection<WXOrederType>()
                    {
                        new WXOrederType(){Value=0,Name="请选择"},
                        new WXOrederType(){Value=1,Name="堂食"},
                        new WXOrederType(){Value=2,Name="外卖"},
                        new WXOrederType(){Value=3,Name="堂食+外卖"}
                    };
                }
                return _WXOrederTypeList;
            }
            set
            {
                _WXOrederTypeList = value;
                RaisePropertyChanged("WXOrederTypeList");
            }
        }

        /// <summary>
        /// 点餐类型选项
        /// </summary>
        public class WXOrederType
        {
            public Int16? Value { get; set; }
            public string Name { get; set; }
        }

        private WXOrederType _selectOrederTypeItem;
        /// <summary>
        /// 点餐类型选项内容
        /// </summary>
        public WXOrederType SelectOrederTypeItem
        {
            // Before Init selects an entry, this returns an item with a null Value. That is not 0,
            // so the queries would send the null through as it is.
            get { return _selectOrederTypeItem ?? (_selectOrederTypeItem = new WXOrederType()); }
            set
            {
                _selectOrederTypeItem = value;
                RaisePropertyChanged("SelectOrederTypeItem");
            }
        }

    }
}
