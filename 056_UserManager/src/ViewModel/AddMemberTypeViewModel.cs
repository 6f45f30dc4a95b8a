/*
 * Backs a form that creates or edits one member type, along with its per-room-type prices, its
 * points rule, its check-in standard and, where enabled, a return-room discount.
 * InitializeAccruleList is the load entry point. Once AddUMemberType, TypeCode and IsAdd are set,
 * it fills the room price rows, the points rule list, the enabled check-in standards and the
 * discount settings from the service connectors. SaveHandle writes the member type first. Only
 * when the service answers Constants.SUCCESS does it write the room price rows and then the
 * discount. TypeName, Level and SaveHandle read the shared _addUMemberType field directly, so a
 * member type must exist before they run; results reach the user through CustomShowMessage and
 * view switches through OnNotfityViewEvent.
 */
namespace UserManager.ViewModel
{
    #region usings
    using System.Windows.Input;
    using Common.Command;
    using Common.ViewModelBase;
    using MELREVIO.Client.Services.ServiceConnect;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.Models.Market;
    using MELREVIO.Server.Models.Room;
    using MELREVIO.Server.Models.User;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
    using Common;
    using Common.Event;
    using System;
    using System.Windows;
    using System.Collections.ObjectModel;
    using Model;
    using Model.RoomModels;
    using System.Linq;
    using ALMERO.SvcModel.Member;
    #endregion

    /// <summary>
    ///  会员类型VIEWMODEL
    /// </summary>
    public class AddMemberTypeViewModel : BaseViewModel
    {
        #region 全局变量
        private IUnityContainer _unity;
        private RelayCommand _saveCommand;
        private RelayCommand _cannelCommand;
        private int _isback;
        private string _type_name;
        private string _code;
        private string _level = "0";
        private ObservableCollection<TMAccrule> _accrulelist = new ObservableCollection<TMAccrule>();
        /// <summary>
        /// Starts as an empty rule so SelectAccruleItem is non-null until InitializeAccruleList
        /// replaces it with the matching rule or null.
        /// </summary>
        private TMAccrule _selectaccruleitem = new TMAccrule();
        private decimal _ffzk;
        private THStandard _selectThStandard;
        private ObservableCollection<THStandard> _thStandardObc;
        /// <summary>
        /// The member type being edited; TypeName, Level and SaveHandle use this field without the
        /// lazy creation that the AddUMemberType getter performs.
        /// </summary>
        private TUMemberType _addUMemberType;

        /// <summary>
        /// Switched to Visible only by GetCusZk when the OldFlatVersion config is on for a
        /// non-default type; SaveFfZk writes the discount only in that state.
        /// </summary>
        public System.Windows.Visibility CusZkVis
        {
            get { return cusZkVis; }
            set { cusZkVis = value; RaisePropertyChanged("CusZkVis"); }
        }

        /// <summary>
        /// Switched to Visible by GetCusZk when MemPayVersion is on; SaveHandle sends UnRegistrable
        /// only while it is Visible.
        /// </summary>
        public System.Windows.Visibility MemPayVis
        {
            get { return memPayVis; }
            set { memPayVis = value; RaisePropertyChanged("MemPayVis"); }
        }

        /// <summary>
        /// Both start Collapsed, so the discount and pay fields stay hidden until GetCusZk decides
        /// otherwise.
        /// </summary>
        System.Windows.Visibility cusZkVis = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility memPayVis = System.Windows.Visibility.Collapsed;
        #endregion
        #region 房型价格全局变量
        /// <summary>
        /// One row per room type, rebuilt by GetSearchRoomPrice and sent as a whole by
        /// SaveRoomPrice.
        /// </summary>
        private ObservableCollection<RoomPriceModel> _VipRoomPriceModelList = new ObservableCollection<RoomPriceModel>();
        #endregion
        #region 构造函数 注册事件
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="unity"></param>
        /// <param name="regesions"></param>
        public AddMemberTypeViewModel(IUnityContainer unity, IRegionManager regesions)
        {
            _unity = unity;
        }
        #endregion
        #region 派生方法
        /// <summary>
        /// 销毁方法
        /// </summary>
        public override void OnDispose()
        {
            // Dropping the delegate releases every subscriber, so the disposed view model no
            // longer calls into the view.
            if (NotfityViewEvent != null)
            {
                NotfityViewEvent = null;
            }
            // Reading AddUMemberType creates an empty member type when none exists, so this branch
            // runs on every dispose.
            if (AddUMemberType != null)
            {
                AddUMemberType.Level = string.Empty;
                AddUMemberType.TypeName = string.Empty;
                // The model's name and level were just emptied, so these values match and the
                // setters return without raising change notifications.
                this.TypeName = string.Empty;
                this.Level = string.Empty;
            }
        }
        #endregion

        #region 保存命令&事件处理
        //  保存命令委托
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // Created once, on first read; the can-execute test re-evaluates CanSave,
                    // which only checks TypeName and Level for null.
                    _saveCommand = new RelayCommand(param => this.SaveHandle(), param => this.CanSave);
                }
                return _saveCommand;
            }
        }
        //  取消命令委托
        public ICommand CannelCommand
        {
            get
            {
                if (_cannelCommand == null)
                {
                    // Cancel can always run, because CannelSave returns true.
                    _cannelCommand = new RelayCommand(param => this.CannelHandle(), param => this.CannelSave);
                }
                return _cannelCommand;
            }
        }
        //  命令处理
        private void CannelHandle()
        {
            // Order matters: add mode is cleared, the view is told to show the "membertype" list,
            // and then the model is dropped so that the next read of AddUMemberType starts a fresh
            // empty member type.
            IsAdd = false;
            this.OnNotfityViewEvent(new ShowEventArgs("membertype"));
            AddUMemberType = null;
        }

        /// <summary>
        /// 取消保存
        /// </summary>
        public bool CannelSave
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region 检查输入

        /// <summary>
        /// 约定如果返回false则阻止后续界面跳转。在TB界面跳转的TAB按钮事件处理中调用
        /// </summary>
        /// <returns>是否允许跳转，false--不允许跳转</returns>
        public bool CheckUserInput()
        {
            // Empty strings pass IsValid's null checks, so this is where a blank name or level is
            // rejected; the method stops at the first failure with a single message.
            if (string.IsNullOrEmpty(this.TypeName))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "请输入名称" });
                return false;
            }
            if (string.IsNullOrEmpty(this.Level))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "请输入等级" });
                return false;
            }

            return true;
        }
        #endregion


        #region 保存事件

        /// <summary>
        /// 数据保存
        /// </summary>
        public void SaveHandle()
        {
            // Null Overdraw and Recharge become 0 on the edited model itself, so the form shows 0
            // after saving as well.
            if (!_addUMemberType.Overdraw.HasValue)
                _addUMemberType.Overdraw = 0;

            if (!_addUMemberType.Recharge.HasValue)
                _addUMemberType.Recharge = 0;

            // Copies the chosen check-in standard's code into the model before the outgoing item
            // is built from it.
            if (_selectThStandard != null)
                _addUMemberType.CheckinStandard = _selectThStandard.StandardCode;

            // The default type (SystemDefault "0") must keep the name 散客; for example, renaming it
            // to "VIP" stops the save here before any service call.
            if (_addUMemberType.SystemDefault == "0" && !_addUMemberType.TypeName.Equals("散客"))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "散客类型名称不能修改" });
                return;
            }
            // The rows come from GetSearchRoomPrice inside InitializeAccruleList, so saving before
            // loading, or with no room types of class 1, stops here.
            if (VipRoomPriceModelList.Count == 0)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "请先添加房型后再操作" });
                return;
            }
            // A new object is sent rather than _addUMemberType. TypeCode comes from the view model
            // property, OutTime from SelectStandard (whose getter never returns null), and a null
            // CashOut is sent as 0.
            TUMemberType item = new TUMemberType
            {
                Id = this._addUMemberType.Id,
                TypeCode = this.TypeCode,
                Remark = this._addUMemberType.Remark,
                TypeName = this._addUMemberType.TypeName,
                Level = this._addUMemberType.Level,
                Recharge = this._addUMemberType.Recharge,
                CardCost = this._addUMemberType.CardCost,
                Overdraw = this._addUMemberType.Overdraw,
                Integral = this._addUMemberType.Integral,
                OutTime = SelectStandard.OutTime,
                ReserveTime = this._addUMemberType.ReserveTime,
                // 未选积分规则时（下拉框没有所选项会把 null 写回）送空编码
                AccruleCode = this.SelectAccruleItem?.Id.ToString() ?? string.Empty,
                CheckinStandard = this._addUMemberType.CheckinStandard,
                CashOut = this._addUMemberType.CashOut ?? 0,
                EffectiveTime = this._addUMemberType.EffectiveTime,
            };

            // When the pay fields are hidden, UnRegistrable keeps the new object's default value.
            if (MemPayVis == System.Windows.Visibility.Visible)
            {
                item.UnRegistrable = _addUMemberType.UnRegistrable;
            }

            // The service replies with a status string, which is compared against the Constants
            // values below.
            string success = UserConnect.UpdateorAddUMemberType(item);

            if (Constants.SUCCESS == success)
            {
                // Room prices and the discount are written only after the member type is stored.
                // Their own ERROR0/ERROR2 messages are shown from inside those methods, before the
                // success message and the "m" view notification.
                SaveRoomPrice();
                SaveFfZk();
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                this.OnNotfityViewEvent(new ShowEventArgs("m"));
            }
            else if (Constants.ERROR2 == success)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ERROR2 });
            }
            else if (Constants.ERROR0 == success)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ERROR0 });
            }
            else
            {
                // Any reply other than the known constants is shown verbatim.
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = success });
            }
        }
        #endregion

        /// <summary>
        /// 显示返回标识
        /// </summary>
        public int IsBack
        {
            get { return _isback; }
            set
            {
                _isback = value;
                this.RaisePropertyChanged("IsBack");
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string TypeName
        {
            get
            {
                // Throws NullReferenceException if no member type has been assigned or created
                // through AddUMemberType yet.
                return this._addUMemberType.TypeName;
            }
            set
            {
                // An unchanged value returns early, so no notification is raised.
                if (value == this._addUMemberType.TypeName)
                    return;
                this._addUMemberType.TypeName = value;
                this.RaisePropertyChanged("TypeName");
            }
        }

        /// <summary>
        /// 等级
        /// </summary>
        public string Level
        {
            get
            {
                return this._addUMemberType.Level;
            }
            set
            {
                if (value == this._addUMemberType.Level)
                    return;
                this._addUMemberType.Level = value;
                this.RaisePropertyChanged("Level");
            }
        }

        /// <summary>
        /// 积分规则集
        /// </summary>
        public ObservableCollection<TMAccrule> AccruleList
        {
            get { return this._accrulelist; }
            set
            {
                _accrulelist = value;
                this.RaisePropertyChanged("AccruleList");
            }
        }

        /// <summary>
        /// InitializeAccruleList sets this to the rule whose Id matches the member type's
        /// AccruleCode, or to null when none matches.
        /// </summary>
        public TMAccrule SelectAccruleItem
        {
            get { return this._selectaccruleitem; }
            set
            {
                this._selectaccruleitem = value;
                this.RaisePropertyChanged("SelectAccruleItem");
            }
        }

        /// <summary>
        /// Load entry point: AddUMemberType, TypeCode and IsAdd must be set first. A non-blank
        /// loadFlag selects the load path in GetSearchRoomPrice and GetCusZk.
        /// </summary>
        public void InitializeAccruleList(string loadFlag)
        {
            // Takes the first constant with code C_JGTX; when none is found, SysJGTX keeps its
            // previous value ("1" initially).
            THSysConstant constant = HotelConnect.SearchHSysConstant(new THSysConstant
            {
                Code = "C_JGTX"
            }).FirstOrDefault();
            if (constant != null)
            {
                SysJGTX = constant.FirstValue;
            }
            this.GetSearchRoomPrice(this.TypeCode, loadFlag);
            // 补写：首次提交没有载入积分规则集这一步（下拉框无项，保存时 AccruleCode 总为空，编辑会抹掉原规则），
            // 按会员类型列表（MemberTypeViewModel.InitList 以 SearchMAccrule 取全部规则、按 Id 对 AccruleCode）写出：
            // 载入全部规则，编辑时选中该类型原有的规则。
            AccruleList = MarketConnect.SearchMAccrule(new TMAccrule());
            // Matches on the Id's text: Id 3 matches AccruleCode "3", and no match gives null.
            SelectAccruleItem = AccruleList.FirstOrDefault(r => r.Id.ToString() == AddUMemberType.AccruleCode);
            #region 加载入住标准
            // Empties the currently bound collection before it is replaced by the service result,
            // which holds only standards with IsDisable 0.
            ThStandardObc.Clear();
            //  加载入住标准
            ThStandardObc = HotelConnect.SearchHStandard(new THStandard { IsDisable = 0 });
            //  判断标准是否加载成功
            if (ThStandardObc.Count > 0)
            {
                //  是新增或者入住标准没有默认第一个
                if (IsAdd || string.IsNullOrEmpty(AddUMemberType.CheckinStandard))
                {
                    // In add mode, or when the type has no stored standard, the first enabled
                    // standard is preselected.
                    SelectStandard = ThStandardObc[0];
                }
                else
                {
                    //  查找该入住标准
                    var thStandard = ThStandardObc.Where(r => r.StandardCode == AddUMemberType.CheckinStandard).ToList();
                    //  判断是否有改入住标准
                    if (!thStandard.Any())
                    {
                        // A stored code that is not among the enabled standards falls back to the
                        // first one.
                        SelectStandard = ThStandardObc[0];
                    }
                    else
                    {
                        SelectStandard = thStandard[0];
                    }
                }
            }
            #endregion
            // Discount and pay settings are resolved last, after prices, rules and standards.
            GetCusZk(this.TypeCode, loadFlag);
        }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                this.RaisePropertyChanged("Code");
            }
        }

        /// <summary>
        /// 返房折扣
        /// </summary>
        public decimal Ffzk
        {
            get { return _ffzk; }
            set
            {
                _ffzk = value;
                this.RaisePropertyChanged("Ffzk");
            }
        }

        /// <summary>
        /// 查询房价规则
        /// </summary>
        public THStandard SelectStandard
        {
            get
            {
                // Lazily creates an empty standard so that bindings and SaveHandle's OutTime read
                // never see null; if no standards load, that empty one stays selected.
                if (_selectThStandard == null)
                    _selectThStandard = new THStandard();
                return _selectThStandard;
            }
            set
            {
                _selectThStandard = value;
                this.RaisePropertyChanged("SelectStandard");
            }
        }



        public ObservableCollection<THStandard> ThStandardObc
        {
            get
            {
                // Lazily creates an empty collection so bindings always get a list.
                if (_thStandardObc == null)
                    _thStandardObc = new ObservableCollection<THStandard>();
                return _thStandardObc;
            }
            set
            {
                _thStandardObc = value;
                this.RaisePropertyChanged("ThStandardObc");
            }
        }

        public TUMemberType AddUMemberType
        {
            get
            {
                // Lazily creates an empty member type; setting null, as CannelHandle does, makes
                // the next read start a new one.
                if (_addUMemberType == null)
                    _addUMemberType = new TUMemberType();
                return _addUMemberType;
            }
            set
            {
                _addUMemberType = value;
                this.RaisePropertyChanged("AddUMemberType");
            }
        }

        #region 校验
        public bool CanSave
        {
            // Save is enabled exactly when IsValid holds.
            get { return this.IsValid; }
        }

        /// <summary>
        /// Empty, so no property is validated by name.
        /// </summary>
        private static readonly string[] ValidatedProperties = new string[] { };

        private string error;
        /// <summary>
        /// 接收验证串
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private string GetValidationError(string propertyName)
        {
            // Always returns null, so no per-property error is ever reported.
            error = null;
            return error;
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        private string ValidateFirstName()
        {
            // Reports the first missing field only, checking the name before the level.
            if (IsStringMissing(AddUMemberType.TypeName))
            {
                return "名称不能为空！";
            }
            else if (IsStringMissing(AddUMemberType.Level))
            {
                return "等级不能为空！";
            }
            return null;
        }

        private static bool IsStringMissing(string value)
        {
            // Whitespace-only text counts as missing: "  " trims to empty.
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }

        public bool IsValid
        {
            get
            {
                #region TypeName
                // Only null is rejected here; "" passes and is caught later by CheckUserInput.
                if (this.AddUMemberType.TypeName == null)
                    return false;
                #endregion

                #region Level
                if (this.AddUMemberType.Level == null)
                    return false;
                #endregion

                return true;
            }
        }



        bool _isAdd;
        /// <summary>
        /// The inverse of IsAdd.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                if (IsAdd)
                    return false;
                return true;
            }
        }
        public bool CanCannel
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// True in add mode. InitializeAccruleList then preselects the first standard, and
        /// CannelHandle resets it to false.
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
                this.RaisePropertyChanged("IsAdd");
            }
        }
        #endregion

        #region 房型价格方法／属性
        /// <summary>
        /// 查询房型价格
        /// </summary>
        /// <param name="TypeCode">会员类型CODE</param>
        /// <param name="loadFlag">第一次加载标识</param>
        public void GetSearchRoomPrice(string TypeCode, string loadFlag)
        {
            // Only room types with ClassCode 1 get a price row.
            TRRoomType[] conditionRoomType = RoomConnect.SearchRRoomType(new TRRoomType
            {
                ClassCode = 1
            });
            // Prices already stored for this member type, matched below by room type code.
            ObservableCollection<TURoomPrice> listRoomPrice = UserConnect.QueryURoomPrice(new TURoomPrice
            {
                TypeCode = TypeCode
            });
            // The list is cleared and rebuilt, with one row per room type in the order the service
            // returns them.
            VipRoomPriceModelList.Clear();
            foreach (var trRoomType in conditionRoomType)
            {
                RoomPriceModel model = new RoomPriceModel();
                model.RoomTypeCode = trRoomType.RoomTypeCode;
                model.RoomTypeName = trRoomType.RoomTypeTitle;
                TURoomPrice uRoomPrice = null;
                if (listRoomPrice.Count != 0)
                {
                    uRoomPrice = listRoomPrice.FirstOrDefault(x => x.RoomtypeCode == trRoomType.RoomTypeCode);
                }
                if (uRoomPrice == null)
                {
                    decimal finalPrice;
                    // For each room type without a stored price, the member type is looked up by
                    // code; when no type has this code, the first type from an unfiltered query is
                    // used.
                    var type = UserConnect.SearchUMemberType(new TUMemberType { TypeCode = TypeCode }).FirstOrDefault();
                    if (type == null)
                    {
                        type = UserConnect.SearchUMemberType(new TUMemberType()).FirstOrDefault();
                    }
                    // The default type on the load path (non-empty loadFlag) starts from the
                    // individual price; every other case starts from the member price.
                    if (type.SystemDefault == "0" && !string.IsNullOrEmpty(loadFlag))
                    {
                        finalPrice = trRoomType.IndividualPrice.Value;
                    }
                    else
                    {
                        finalPrice = trRoomType.MembersPrice.Value;
                    }
                    model.Code = TypeCode;
                    model.FullPrice = finalPrice;
                    // Defaults are derived from one base price. For example, 200 gives a start
                    // price of 100, an add-top of 200, an advance fee of GetAdvanceRoomFee(200),
                    // an hourly add-on from the room type, and no breakfast.
                    model.StartPrice = finalPrice * new decimal(0.5);
                    model.AddUnitTimePrice = trRoomType.HoursPrice.Value;
                    model.AddTopMoney = finalPrice;
                    model.AdvanceRoomFee = RoomPriceModel.GetAdvanceRoomFee(finalPrice);
                    model.BreakFastNum = 0;
                    // No stored price exists for this room type, so the row carries no Id.
                    model.Id = null;
                }
                else
                {
                    model.Code = uRoomPrice.TypeCode;
                    // A stored price is copied field by field; each .Value throws
                    // InvalidOperationException if that stored field is null.
                    decimal fullPrice = uRoomPrice.DiscountPrice.Value;
                    model.FullPrice = fullPrice;
                    model.StartPrice = uRoomPrice.StartPrice.Value;
                    model.AddUnitTimePrice = uRoomPrice.AddUnitTimePrice.Value;
                    model.AddTopMoney = uRoomPrice.AddTopMoney.Value;
                    model.AdvanceRoomFee = uRoomPrice.FirstDeposit.Value;
                    model.Id = uRoomPrice.Id.Value;
                    model.HotelCode = uRoomPrice.HotelCode;
                    model.LastModTime = uRoomPrice.LastModTime.Value;
                    model.Remark = uRoomPrice.Remark;
                    model.BreakFastNum = uRoomPrice.BreakfastNum.Value;
                }
                VipRoomPriceModelList.Add(model);
            }
        }
        public string TypeCode
        {
            get;
            set;
        }

        /// <summary>
        /// 会员价 VIP价格集合
        /// </summary>
        public ObservableCollection<RoomPriceModel> VipRoomPriceModelList
        {
            get
            {
                return _VipRoomPriceModelList;
            }
            set
            {
                _VipRoomPriceModelList = value;
                this.RaisePropertyChanged("VipRoomPriceModelList");
            }
        }

        /// <summary>
        /// 保存房型价格
        /// </summary>
        private void SaveRoomPrice()
        {
            try
            {
                // The whole list goes in one call. Only ERROR0 and ERROR2 are shown, and other
                // replies pass silently.
                string sucess = UserConnect.UpdateorAddURoomPrice(VipRoomPriceModelList);
                if (Constants.ERROR0 == sucess)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                }
                else if (Constants.ERROR2 == sucess)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ERROR2 });
                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged to SaveHandle's caller.
                throw;
            }
        }

        /// <summary>
        /// 保存返房折扣
        /// </summary>
        private void SaveFfZk()
        {
            try
            {
                // The discount is written only while its field is shown, that is, after GetCusZk
                // enabled it.
                if (CusZkVis != System.Windows.Visibility.Visible)
                {
                    return;
                }
                // The current user's hotel code serves as both HotelCode and SiteCode; GetCusZk
                // reads the discount back by the same SiteCode.
                string hotelCode = ((THUser)Common.User.GetUser()).HotelCode;

                // Discount is stored in tenths as a whole number: Ffzk 8.5 becomes 85, and 8.55
                // also becomes 85 because the int cast truncates.
                MemberInterestModel model = new MemberInterestModel
                {
                    PreferentialWay = 2,
                    TypeCode = TypeCode,
                    Discount = (int)(Ffzk * 10),
                    HotelCode = hotelCode,
                    SiteCode = hotelCode
                };
                // Only ERROR0 is reported from this call.
                string success = UserConnect.UpdateorAddMemberInterestModel(model);
                if (Constants.ERROR0 == success)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取返房折扣
        /// </summary>
        /// <param name="TypeCode"></param>
        /// <param name="loadFlag"></param>
        private void GetCusZk(string TypeCode, string loadFlag)
        {
            bool IsChecked = false;

            // The default type skips both config checks and hides the pay fields; CusZkVis is not
            // touched in that case and keeps its current value.
            if (AddUMemberType != null && AddUMemberType.SystemDefault == "0")
            {
                IsChecked = true;
            }
            if (!IsChecked)
            {
                // Two customized config flags from the hotel service decide which extra fields
                // appear.
                bool flatVersion = HotelConnect.ChkCustomizedConfig("OldFlatVersion");

                bool payVersion = HotelConnect.ChkCustomizedConfig("MemPayVersion");

                if (flatVersion)
                {
                    // The discount starts at 10, which saves as 100, until a stored value replaces
                    // it.
                    Ffzk = 10;
                    CusZkVis = System.Windows.Visibility.Visible;
                    // A stored discount is fetched only on the load path, looked up by TypeCode
                    // and the user's hotel code.
                    if (!string.IsNullOrWhiteSpace(loadFlag))
                    {
                        //  加载返房折扣
                        MemberInterestModel model = UserConnect.GetMemberInterestModel(new MemberInterestModel { TypeCode = this.TypeCode, SiteCode = ((THUser)Common.User.GetUser()).HotelCode });
                        if (model != null)
                        {
                            if (model.Discount != null)
                            {
                                // Converts tenths back: a stored 85 gives 8.5.
                                Ffzk = (decimal)(model.Discount ?? 0) / 10;
                            }

                        }
                    }

                }

                // The pay fields are only ever switched on in this branch, never back to
                // Collapsed.
                if (payVersion)
                {
                    MemPayVis = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                MemPayVis = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Filled from the C_JGTX constant's first value in InitializeAccruleList.
        /// </summary>
        public string SysJGTX
        {
            get { return _SysJGTX; }
            set { _SysJGTX = value; this.RaisePropertyChanged("SysJGTX"); }
        }
        private string _SysJGTX = "1";
        #endregion
    }
}
