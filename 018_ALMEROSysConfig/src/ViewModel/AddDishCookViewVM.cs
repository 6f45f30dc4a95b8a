/*
 * Backs a window for creating or editing a dish cooking option and the list of dishes it applies
 * to, each with its own surcharge. The constructor loads the user's business sites and, in edit
 * mode, the saved option and its detail rows. Selecting a site reloads both the cooking types and
 * the dish catalogue shown on the left. Commands then move selected catalogue dishes into
 * DishCookDetailList with a priced surcharge, remove them, and finally save the whole option in
 * one service call. Results go back to the view as notification boxes and Messenger tokens
 * addressed to AddDishCookView.
 */
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    public class AddDishCookViewVM : BaseViewModel, IValidationExceptionHandler
    {
        #region Command
        /// <summary>
        /// Command instances are created on first access and cached, so the view always binds to
        /// the same object.
        /// </summary>
        private RelayCommand _addCommand;
        private RelayCommand _clearCommand;
        public ICommand _deleteDishCommand;
        private RelayCommand _SaveCommand;


        #endregion Command

        #region Variable
        private DishCookingModel _dishCook;
        private DishCookTypeModel _dishCookTypeSelected;
        private ObservableCollection<DishCookTypeModel> _dishCookTypeModelList;
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        private bool? _IsAllChecked;
        private ObservableCollection<DishTypeModel> _dishTypelList;
        /// <summary>
        /// Full catalogue for the chosen site, with package dishes excluded; filters always start
        /// from this and never change it.
        /// </summary>
        private ObservableCollection<SelectDishInfoModel> _AllDishList = new ObservableCollection<SelectDishInfoModel>();
        /// <summary>
        /// Filtered view of AllDishList that the dish grid binds to; replaced rather than edited on
        /// each search.
        /// </summary>
        private ObservableCollection<SelectDishInfoModel> _DishList = new ObservableCollection<SelectDishInfoModel>();
        private DishTypeModel _selctedDishType;
        private ObservableCollection<DishTypeModel> _dishTypeList;
        /// <summary>
        /// Rows selected in the dish grid, held as object; AddCommandMethod casts each one to
        /// SelectDishInfoModel.
        /// </summary>
        private ObservableCollection<object> _SelectDishesItemList;
        private DishUnitModel _selctedDishUnit;
        private ObservableCollection<DishCookingDetailModel> _dishCookDetailList;
        private DishCookingDetailModel _dishCookDetailSelectedItem;

        /// <summary>
        /// One of the three surcharge labels built in the constructor; AddCommandMethod switches on
        /// these exact strings.
        /// </summary>
        private string _selectAddPriceType;
        private ObservableCollection<string> _addPriceTypeList;
        /// <summary>
        /// Surcharge as typed by the user: a fixed amount or a percentage, depending on
        /// SelectAddPriceType.
        /// </summary>
        private decimal _addPrice;
        private Visibility _IsShowAddPriceText;

        private bool _isAdd;

        #endregion Variable

        #region LoadData
        /// <summary>
        /// isAdd must be stored first, because the SelectBusinessSiteInfo setter reads it to decide
        /// which cooking type to preselect.
        /// </summary>
        public AddDishCookViewVM(DishCookingModel dishCook, bool isAdd)
        {
            try
            {
                IsAdd = isAdd;

                // Sites the user is linked to in this hotel, filtered to type 1 and state 1; both
                // modes pick their site from this list.
                var businessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = 1,
                    HotelCode = User.GetUser().HotelCode,
                    State = 1
                });
                // In add mode the site defaults to the user's current site. If no site matches,
                // FirstOrDefault yields null and the lazy getter supplies an empty site object
                // instead.
                if (IsAdd)
                {
                    if (businessSiteInfoList.Any())
                    {
                        BusinessSiteInfoList = businessSiteInfoList;
                        //当前门店下拉
                        SelectBusinessSiteInfo = businessSiteInfoList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).FirstOrDefault();
                    }

                    // A new option gets its code from the serial service before anything is saved.
                    DishCook.CookCode = ServiceConnect.SysConnect.GetSerialCode("DZF");
                }
                else
                {
                    // The option is reloaded by Id, and DishCook must be set before the site
                    // below, because the site setter matches DishCookTypeSelected against
                    // DishCook.CookTypeCode.
                    DishCook = ServiceConnect.SysConnect.SelectYFDishCookForList(new DishCookingModel { Id = dishCook.Id }, null).List.FirstOrDefault();

                    if (businessSiteInfoList.Any())
                    {
                        // The site is matched against the SiteCode of the passed-in option. When
                        // none matches, the site list stays empty and the option keeps its own
                        // SiteCode on save.
                        var yUSubjection = businessSiteInfoList.Where(x => x.SiteCode == dishCook.SiteCode).FirstOrDefault();
                        if(yUSubjection!= null)
                        {
                            BusinessSiteInfoList = businessSiteInfoList;
                            SelectBusinessSiteInfo = yUSubjection;
                        }
                    }

                    DishCookDetailList = ServiceConnect.SysConnect.SelectYFDishCookDetailForList(DishCook);
                }

                // Runs even when a site setter has already loaded the catalogue, so the dish lists
                // are filled either way, with an empty site object if none was chosen.
                LoadLeftDishInfo();

                var addPriceTypes = new List<string>();
                addPriceTypes.Add("不加价");
                addPriceTypes.Add("固定加价");
                addPriceTypes.Add("比例加价");
                AddPriceTypeList = addPriceTypes.ToObservableCollection();
                // Setting this also hides the surcharge input, because the setter shows it only
                // for the two surcharge types.
                SelectAddPriceType = "不加价";
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Rebuilds both category lists and the dish catalogue for the current
        /// SelectBusinessSiteInfo, then clears the select-all state.
        /// </summary>
        private void LoadLeftDishInfo()
        {
            // Index 0 is an "all" entry with no TypeCode; it is selected by default below.
            var typeList = new ObservableCollection<DishTypeModel> { new DishTypeModel { TypeName = "全部" } };
            var dishTypes = ServiceConnect.SysConnect.SearchDishType(new DishTypeModel
            {
                IsDelete = 0,
                SiteCode = SelectBusinessSiteInfo.SiteCode,
                HotelCode = SelectBusinessSiteInfo.HotelCode
            }).ToList();
            dishTypes.ForEach(x =>
            {
                typeList.Add(x);
            });
            DishTypeList = typeList; //左边类别
            SelctedDishType = DishTypeList.First();//默认选中
            // A separate copy feeds the category list used by the add popup, so the two lists are
            // not the same collection.
            var dishTypelList = typeList.Copy();//添加弹出类别
            DishTypelList = dishTypelList;



            //右边菜品
            var allAll = ServiceConnect.SysConnect.SelectDishTable(new DishModel
            {
                HotelCode = SelectBusinessSiteInfo.HotelCode,
                SiteCode = SelectBusinessSiteInfo.SiteCode,
                DishName = null,
                DishTypeCode = null,
                IsDelete = 0,
                IsHitShelve = 1
            });
            //右边非套餐菜品
            var allDish = allAll.Where(x => x.IsPackage == 0);

            // The query asks only for dishes that are not deleted and are on the shelf, and
            // package dishes are dropped above, so neither can be added to a cooking option.
            AllDishList = allDish.ToObservableCollection();//右边全部菜品

            DishList = AllDishList.Copy();//右边根据条件筛选

            IsAllChecked = false;//全选按钮
        }
        #endregion LoadData
        #region Method
        /// <summary>
        /// 名称Text改变检索
        /// </summary>
        public void SearchBy(string dishName)
        {
            // An empty name leaves DishList as it was; only the select-all flag and the grid
            // selection are reset.
            if (!string.IsNullOrEmpty(dishName))
            {
                // Name and number matches are case-sensitive; only ShortName is compared in lower
                // case, so "ab" matches a short name "AB".
                var dishInfoModels = AllDishList.Where(x => (x.DishName.Contains(dishName)) || (x.ShortName.ToLower().Contains(dishName.ToLower())) || (x.DishNumber.Contains(dishName))).ToList().Copy();
                DishList = dishInfoModels.ToObservableCollection();
            }
            IsAllChecked = false;//全选按钮
            // The old selection may point at rows that are no longer shown, so it is cleared
            // together with the checkbox.
            SelectDishesItemList.Clear();
        }
        /// <summary>
        /// 根据类别检索
        /// </summary>
        /// <param name="typeCode"></param>
        public void Search(string typeCode = null)
        {
            // A null code, such as the unset TypeCode of the "all" entry, restores the full
            // catalogue; any other code keeps only exact DishTypeCode matches.
            if (typeCode != null)
            {
                var dishInfoModels = AllDishList.Where(x => (x.DishTypeCode == typeCode)).ToList().Copy();
                DishList = dishInfoModels.ToObservableCollection();
            }
            else
            {
                DishList = AllDishList.Copy();
            }
            SelectDishesItemList.Clear();
            IsAllChecked = false;//全选按钮
        }

        #endregion Method
        #region Command

        /// <summary>
        /// A new command object is built on each read instead of being cached like the others.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> AddPriceTextChangeedCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(AddPriceTextChangeedCommandMethod);
            }
        }
        /// <summary>
        /// Recomputes one detail row's final price after its surcharge is edited, using the stored
        /// ×100 AddPrice. Type 1 adds it directly: price 1500, AddPrice 250 gives 1750. Type 2
        /// treats it as hundredths of a percent: AddPrice 1000 gives 1500 × 1.1 = 1650. The cast to
        /// int drops any fraction.
        /// </summary>
        public void AddPriceTextChangeedCommandMethod(object o)
        {
            if (o is DishCookingDetailModel d)
            {
                if (d.AddPriceType == 1)
                {
                    d.AddedPrice = d.Price + d.AddPrice;
                }
                else if (d.AddPriceType == 2)
                {
                    d.AddedPrice = (int)(d.Price * (1 + (d.AddPrice / 10000d)));
                }
            }
        }

        /// <summary>
        /// 加入-Command
        /// </summary>
        public ICommand AddCommamd
        {
            get
            {
                return _addCommand ?? (_addCommand = new RelayCommand(param => { AddCommandMethod(); }));
            }
        }
        /// <summary>
        /// Turns each selected catalogue dish into a detail row priced with the current surcharge
        /// settings; with nothing selected it does nothing.
        /// </summary>
        public void AddCommandMethod()
        {
            if (SelectDishesItemList.Count <= 0)
            {
                return;
            }
            //已经选择的规格，做去重复操作
            foreach (SelectDishInfoModel item in SelectDishesItemList)
            {
                // A dish already in the detail list is skipped with a warning, and the loop
                // continues with the rest. Rows added earlier in this same loop count too, so
                // duplicates are caught within one selection as well.
                if (DishCookDetailList.Where(x => x.DishCode == item.DishCode).FirstOrDefault() != null)
                {
                    NotificationShow.ShowWarningBox(item.DishName + "已添加做法");
                    // The token asks the view to re-activate its window after the warning box.
                    Messenger.Default.Send<string, AddDishCookView>("AddDishCookViewSetActivate");
                }
                else
                {
                    DishCookingDetailModel _Instance = new DishCookingDetailModel
                    {
                        CookCode = DishCook.CookCode,
                        DishCode = item.DishCode,
                        DishName = item.DishName,
                        Price = item.Price
                    };
                    // If SelectAddPriceType matches none of the three labels, the row keeps its
                    // default surcharge fields.
                    switch (SelectAddPriceType)
                    {
                        case "不加价":
                            _Instance.AddPriceType = 0;
                            _Instance.AddPrice = 0;
                            _Instance.AddedPrice = item.Price;
                            break;
                        case "固定加价":
                            _Instance.AddPriceType = 1;
                            // The typed amount is stored multiplied by 100, so 2.5 becomes 250,
                            // and the final price is price plus 250.
                            _Instance.AddPrice = (int)(AddPrice * 100);
                            _Instance.AddedPrice = item.Price + (int)(AddPrice * 100);
                            break;
                        case "比例加价":
                            _Instance.AddPriceType = 2;
                            // The percentage is also stored ×100 (10% becomes 1000), which is the
                            // scale AddPriceTextChangeedCommandMethod divides by 10000.
                            _Instance.AddPrice = (int)(AddPrice * 100);
                            decimal _Rate = AddPrice / 100;
                            decimal _AddedPrice = _Rate * item.Price.Value;
                            // The surcharge is truncated, not rounded: 12.5% of 1001 is 125.125,
                            // which gives 125 and a final price of 1126.
                            int _Added = (int)_AddedPrice;

                            _Instance.AddedPrice = _Added + item.Price;
                            break;
                    }
                    DishCookDetailList.Add(_Instance);
                }
            }

        }


        /// <summary>
        /// 清除-Command
        /// </summary>
        public ICommand ClearCommand
        {
            get
            {
                return _clearCommand ?? (_clearCommand = new RelayCommand(param => { ClearCommandMethod(); }));
            }
        }
        private void ClearCommandMethod()
        {
            // Only the pending detail rows are removed; nothing is saved until SaveCommand runs.
            DishCookDetailList.Clear();
        }

        /// <summary>
        /// 清除一个-Command
        /// </summary>
        public ICommand DeleteDishCommand
        {
            get
            {
                return _deleteDishCommand ?? (_deleteDishCommand = new RelayCommand(param => { DeleteDishCommandMethod(); }));
            }
        }
        private void DeleteDishCommandMethod()
        {
            // With no row selected, the lazy getter returns an empty model whose DishCode is null,
            // so this guard turns the click into a no-op.
            if (DishCookDetailSelectedItem.DishCode == null)
            {
                return;
            }
            DishCookDetailList.Remove(DishCookDetailSelectedItem);
        }


        /// <summary>
        /// 保存-Command
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return _SaveCommand ?? (_SaveCommand = new RelayCommand(param => { _SaveCom(); }));
            }
        }
        /// <summary>
        /// Writes the form state into DishCook and inserts or updates it, depending on the mode.
        /// The detail rows and their count travel with the same object.
        /// </summary>
        private void _SaveCom()
        {
            try
            {
                // When IsValid is false the save is ignored with no message.
                if (IsValid)
                {
                    if (string.IsNullOrWhiteSpace(DishCook.CookName))
                    {
                        NotificationShow.ShowWarningBox("做法名称不能为空！");
                        return;
                    }
                    DishCook.HotelCode = User.GetUser().HotelCode;
                    // A cooking option whose site is not in the user's list keeps its own SiteCode.
                    if (!string.IsNullOrEmpty(SelectBusinessSiteInfo.SiteCode))
                        DishCook.SiteCode = SelectBusinessSiteInfo.SiteCode;
                    // If no cooking type matched, the lazy getter yields an empty model, so
                    // CookTypeCode is saved as null instead of throwing.
                    DishCook.CookTypeCode = DishCookTypeSelected.TypeCode;
                    DishCook.DishCookDetailList = DishCookDetailList.ToList<DishCookingDetailModel>();
                    // CookDishAmount is always the number of detail rows being saved.
                    DishCook.CookDishAmount = DishCook.DishCookDetailList.Count;
                    // CookName was checked above; a CookNumber never entered stays null.
                    DishCook.CookName = DishCook.CookName.Trim();
                    DishCook.CookNumber = DishCook.CookNumber?.Trim();
                    string succStr = "";
                    // Only an insert sets State to 0 and the creator; an update sets just the
                    // modifier.
                    if (_isAdd)
                    {
                        DishCook.State = 0;
                        DishCook.Creater = User.GetUser().UserId;
                        succStr = ServiceConnect.SysConnect.InsertYFDishCook(DishCook);
                    }
                    else
                    {
                        DishCook.Modifier = User.GetUser().UserId;
                        succStr = ServiceConnect.SysConnect.UpdateYFDishCook(DishCook);
                    }
                    // The reply is matched in this order against the constant suffix and strings.
                    // A reply that matches none of them shows nothing and leaves the window open.
                    if (succStr.EndsWith(Constants.ERROR2))  //code已经存在
                    {
                        NotificationShow.ShowWarningBox(succStr);
                        Messenger.Default.Send<string, AddDishCookView>("AddDishCookViewSetActivate");
                    }
                    else if (succStr.Equals(Constants.SUCCESS))  //添加成功
                    {
                        NotificationShow.ShowSuccessBox(succStr);
                        // On success the view is told to close; both failure branches re-activate
                        // it instead.
                        Messenger.Default.Send<string, AddDishCookView>("Close");
                    }
                    else if (succStr.Equals(Constants.Failure))  //添加失败
                    {
                        NotificationShow.ShowErrorBox(succStr);
                        Messenger.Default.Send<string, AddDishCookView>("AddDishCookViewSetActivate");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion Command
        #region Binding
        private bool _isValid = true;
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                // Unchanged values raise no notification, so repeated validation results do not
                // refresh bindings.
                if (value == _isValid) return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }

        public DishCookingModel DishCook
        {
            // This and the other lazy getters below never return null; reading them creates an
            // empty model when nothing is set.
            get { return _dishCook ?? (_dishCook = new DishCookingModel()); }
            set
            {
                _dishCook = value;
                RaisePropertyChanged("DishCook");
            }
        }
        public DishCookTypeModel DishCookTypeSelected
        {
            get { return _dishCookTypeSelected ?? (_dishCookTypeSelected = new DishCookTypeModel()); }
            set
            {
                _dishCookTypeSelected = value;
                RaisePropertyChanged("DishCookTypeSelected");
            }
        }
        public ObservableCollection<DishCookTypeModel> DishCookTypeList
        {
            get { return _dishCookTypeModelList ?? (_dishCookTypeModelList = new ObservableCollection<DishCookTypeModel>()); }
            set
            {
                _dishCookTypeModelList = value;
                RaisePropertyChanged("DishCookTypeList");
            }
        }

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
        /// Setting a site has side effects: it refetches the cooking types for that site,
        /// preselects one and reloads the dish catalogue.
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                // The query reads SiteCode back through the getter, so a null site becomes an
                // empty object here rather than a null reference.
                DishCookTypeList = ServiceConnect.SysConnect.SelectYFDishCookTypeForList(new DishCookTypeModel
                {
                    HotelCode = User.GetUser().HotelCode,
                    IsDelete = 0,
                    SiteCode = SelectBusinessSiteInfo.SiteCode
                });
                // Add mode picks the first type. Edit mode picks the option's saved type, and gets
                // the empty fallback model if that type is not in this site's list.
                if (_isAdd) DishCookTypeSelected = DishCookTypeList.FirstOrDefault();
                else
                {
                    DishCookTypeSelected = DishCookTypeList.Where(x => x.TypeCode == DishCook.CookTypeCode).FirstOrDefault();
                }

                RaisePropertyChanged("SelectBusinessSiteInfo");

                // Reloading the catalogue here keeps the dish lists tied to the chosen site, and
                // clears any category or select-all state.
                LoadLeftDishInfo();
            }
        }

        /// <summary>
        /// Nullable so a tri-state select-all checkbox can bind to it; the code here only ever sets
        /// false.
        /// </summary>
        public bool? IsAllChecked
        {
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }

        public ObservableCollection<DishTypeModel> DishTypelList
        {
            get { return _dishTypelList ?? (_dishTypelList = new ObservableCollection<DishTypeModel>()); }
            set
            {
                _dishTypelList = value;
                RaisePropertyChanged("DishTypelList");
            }
        }
        public ObservableCollection<SelectDishInfoModel> AllDishList
        {
            get { return _AllDishList; }
            set
            {
                _AllDishList = value;
                RaisePropertyChanged("AllDishList");
            }
        }
        public ObservableCollection<SelectDishInfoModel> DishList
        {
            get { return _DishList; }
            set
            {
                _DishList = value;
                RaisePropertyChanged("DishList");
            }
        }
        public DishTypeModel SelctedDishType
        {
            get { return _selctedDishType ?? (_selctedDishType = new DishTypeModel()); }
            set
            {
                _selctedDishType = value;
                RaisePropertyChanged("SelctedDishType");
            }
        }

        public ObservableCollection<DishTypeModel> DishTypeList
        {
            get { return _dishTypeList ?? (_dishTypeList = new ObservableCollection<DishTypeModel>()); }
            set
            {
                _dishTypeList = value;
                RaisePropertyChanged("DishTypeList");
            }
        }

        /// <summary>
        /// The collection is cleared in place by both searches, so a binding that keeps this
        /// instance sees the change.
        /// </summary>
        public ObservableCollection<object> SelectDishesItemList
        {
            get { return _SelectDishesItemList ?? (_SelectDishesItemList = new ObservableCollection<object>()); }
            set
            {
                _SelectDishesItemList = value;
                RaisePropertyChanged("SelectDishesItemList");
            }
        }
        public DishUnitModel SelectedDishUnit
        {
            get { return _selctedDishUnit ?? (_selctedDishUnit = new DishUnitModel()); }
            set
            {
                _selctedDishUnit = value;
                RaisePropertyChanged("SelectedDishUnit");
            }
        }

        public ObservableCollection<DishCookingDetailModel> DishCookDetailList
        {
            get { return _dishCookDetailList ?? (_dishCookDetailList = new ObservableCollection<DishCookingDetailModel> { }); }
            set
            {
                _dishCookDetailList = value;
                RaisePropertyChanged("DishCookDetailList");
            }
        }
        public DishCookingDetailModel DishCookDetailSelectedItem
        {
            get { return _dishCookDetailSelectedItem ?? (_dishCookDetailSelectedItem = new DishCookingDetailModel()); }
            set
            {
                _dishCookDetailSelectedItem = value;
                RaisePropertyChanged("DishCookDetailSelectedItem");
            }
        }

        public string SelectAddPriceType
        {
            get { return _selectAddPriceType; }
            set
            {
                _selectAddPriceType = value;
                RaisePropertyChanged("SelectAddPriceType");
                // Assumes a non-null value; the surcharge input is hidden only for the
                // no-surcharge label.
                if (_selectAddPriceType.Equals("不加价"))
                {
                    IsShowAddPriceText = Visibility.Hidden;
                }
                else
                {
                    IsShowAddPriceText = Visibility.Visible;
                }
            }
        }
        public ObservableCollection<string> AddPriceTypeList
        {
            get { return _addPriceTypeList ?? (_addPriceTypeList = new ObservableCollection<string>()); }
            set
            {
                _addPriceTypeList = value;
                RaisePropertyChanged("AddPriceTypeList");
            }
        }
        public decimal AddPrice
        {
            get { return _addPrice; }
            set
            {
                _addPrice = value;
                RaisePropertyChanged("AddPrice");
            }
        }
        public Visibility IsShowAddPriceText
        {
            get { return _IsShowAddPriceText; }
            set
            {
                _IsShowAddPriceText = value;
                RaisePropertyChanged("IsShowAddPriceText");
            }
        }

        /// <summary>
        /// Also read by the site setter and by _SaveCom, through the _isAdd field.
        /// </summary>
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

        #endregion Binding
    }
}
