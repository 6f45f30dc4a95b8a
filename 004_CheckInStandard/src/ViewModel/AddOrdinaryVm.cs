/*
 * Backs a WPF form for creating or editing one THStandard billing record: checkout mode, overtime
 * charging, full-day charging and the first and second full-day confirmation rules. Three
 * checkout-mode flags and several BillingType pickers drive visibility and enabled flags from
 * inside their setters, so assigning one property can change several others. Refresh is the entry
 * point: with no ThStandard it creates one and picks default picker entries, otherwise
 * RenderToView copies the stored codes and times into the pickers and the hour and minute strings.
 * SaveCommand runs ValPutInError, which checks the inputs and writes codes and times back into
 * ThStandard, then sends the record through ServiceConnect.HotelConnect and reports the outcome
 * with CustomShowMessage. Cancel and a successful save both raise ShowEventArgs("ordinary") to the
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ViewModelBase;
using Common.Command;
using System.Windows.Input;
using Common.Event;
using Common;
using System.Windows;
using System.Collections.ObjectModel;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services.ServiceConnect;

namespace CheckInStandard.ViewModel
{
    /// <summary>
    /// Every property raises its change notification with a literal name string, so renaming a
    /// property also needs that string changed or the bound view stops updating. The BillType codes
    /// "1" and "2" in the pickers are the same codes stored in the ThStandard mode fields, which is
    /// how RenderToView and ValPutInError convert between the two sides.
    /// </summary>
    public class AddOrdinaryVm : BaseViewModel
    {

        #region 编辑

        /// <summary>
        /// The single record the form edits. Plain values such as StandardName, DayHalfTime,
        /// DayFullTime, StartTime and the length fields are read straight from it, while mode codes
        /// and clock times reach it only through ValPutInError. Assigning a new record does not
        /// re-render the pickers; Refresh has to be called for that.
        /// </summary>
        private THStandard _thStandard;
        public THStandard ThStandard
        {
            get { return _thStandard; }
            set
            {
                _thStandard = value;
                this.RaisePropertyChanged("ThStandard");
            }
        }

        #endregion

        #region 是否按照固定时间退房
        /// <summary>
        /// Starts true, but the setter does not run at construction, so its side effects on the
        /// charging groups and enabled flags only happen once something assigns the property.
        /// </summary>
        private bool _FixTimeOutMode = true;

        /// <summary>
        /// The three mode flags behave like a radio group: setting one to true sets the other two
        /// to false through their setters. Setting a flag to false only stores it and notifies, so
        /// the chain stops after one level and never loops back.
        /// </summary>
        public bool FixTimeOutMode
        {
            get { return _FixTimeOutMode; }
            set
            {
                _FixTimeOutMode = value;

                if (_FixTimeOutMode)
                {
                    // Leaving 24-hour mode re-enables both full-day pickers that Hour24OutMode
                    // disables.
                    Hour24OutMode = false;
                    CustomizedOutMode = false;
                    //添加房费部分
                    StandardChargingVisibility = Visibility.Visible;
                    CustomizedChargingVisibility = Visibility.Collapsed;
                    AddFullDayIsEnabled = true;
                    AddSecondConfirmIsEnabled = true;

                }
                this.RaisePropertyChanged("FixTimeOutMode");
            }
        }
        #endregion

        #region 24小时都按照退房模式
        private bool _Hour24OutMode;

        /// <summary>
        /// Setting this to true also forces the full-day and second-confirmation pickers onto their
        /// BillType "2" entries and disables them. Those assignments run the picker setters, which
        /// switch the time and duration inputs to the duration layout.
        /// </summary>
        public bool Hour24OutMode
        {
            get { return _Hour24OutMode; }
            set
            {
                _Hour24OutMode = value;
                if (_Hour24OutMode)
                {
                    CustomizedOutMode = false;
                    FixTimeOutMode = false;
                    //添加房费部分
                    StandardChargingVisibility = Visibility.Visible;
                    CustomizedChargingVisibility = Visibility.Collapsed;
                    // Both lists are filled by field initializers, so FirstOrDefault finds the "2"
                    // entry unless the list property has been replaced with one that lacks it.
                    AddFullDayFeeMode = AddFullDayFeeModeList.FirstOrDefault(x => x.BillType == "2");
                    AddFullDayIsEnabled = false;
                    AddSecondConfirmFullMode = AddSecondConfirmFullModeList.FirstOrDefault(x => x.BillType == "2");
                        AddSecondConfirmIsEnabled = false;

                }
                this.RaisePropertyChanged("Hour24OutMode");
            }
        }
        #endregion

        #region 自定义离店模式
        private bool _CustomizedOutMode;

        /// <summary>
        /// In customized mode the standard charging group is hidden and the customized group shown.
        /// ValPutInError then skips the overtime, full-day, confirmation and charge-way checks and
        /// clears the related fields.
        /// </summary>
        public bool CustomizedOutMode
        {
            get { return _CustomizedOutMode; }
            set
            {
                _CustomizedOutMode = value;
                if (_CustomizedOutMode)
                {
                    Hour24OutMode = false;
                    FixTimeOutMode = false;
                    //添加房费部分
                    StandardChargingVisibility = Visibility.Collapsed;
                    CustomizedChargingVisibility = Visibility.Visible;
                    AddFullDayIsEnabled = true;
                    AddSecondConfirmIsEnabled = true;


                }
                this.RaisePropertyChanged("CustomizedOutMode");
            }
        }

        #endregion

        #region 超时数据绑定
        /// <summary>
        /// The BillType code of the chosen entry is copied unchanged into ThStandard.ChargeWay: "1"
        /// for the Constants.HOUR entry, "2" for the Constants.HALFDAY entry.
        /// </summary>
        private ObservableCollection<BillingType> _AddFeeModeList = new ObservableCollection<BillingType>()
        {
            new BillingType{ BillType="1",TypeName=Constants.HOUR},
            new BillingType{ BillType="2",TypeName=Constants.HALFDAY}
        };

        public ObservableCollection<BillingType> AddFeeModeList
        {
            get { return _AddFeeModeList; }
            set
            {
                _AddFeeModeList = value;
                this.RaisePropertyChanged("AddFeeModeList");
            }
        }



        private BillingType _AddFeeMode;

        /// <summary>
        /// Choosing "1" shows the top-up option and sets IsAddFeeTop from ThStandard.IsTopFlag (1
        /// gives true, any other value false), so ThStandard must already be set; Refresh assigns
        /// it before choosing a mode. Choosing "2" only hides the option and leaves IsAddFeeTop as
        /// it was. A null selection changes neither.
        /// </summary>
        public BillingType AddFeeMode
        {
            get { return _AddFeeMode; }
            set
            {
                _AddFeeMode = value;

                if (_AddFeeMode != null)
                {
                    if (_AddFeeMode.BillType == "1")
                    {
                        AddFeeTopVisibility = Visibility.Visible;
                        if (ThStandard.IsTopFlag == 1)
                            IsAddFeeTop = true;
                        else
                            IsAddFeeTop = false;
                    }
                    else if (_AddFeeMode.BillType == "2")
                    {
                        AddFeeTopVisibility = Visibility.Collapsed;
                    }

                }

                this.RaisePropertyChanged("AddFeeMode");
            }
        }

        /// <summary>
        /// Shown only while AddFeeMode is the "1" entry, or when RenderToView finds ChargeWay "1".
        /// </summary>
        private Visibility _AddFeeTopVisibility;

        public Visibility AddFeeTopVisibility
        {
            get { return _AddFeeTopVisibility; }
            set
            {
                _AddFeeTopVisibility = value;
                this.RaisePropertyChanged("AddFeeTopVisibility");

            }
        }

        #endregion


        #region 数据绑定：加收全日房费
        /// <summary>
        /// The chosen code is written to ThStandard.FullModel: "1" stores a clock time in FullTime,
        /// "2" keeps the length in FullLength.
        /// </summary>
        private ObservableCollection<BillingType> _AddFullDayFeeModeList = new ObservableCollection<BillingType>()
        {
            new BillingType{ BillType="1",TypeName=Constants.FIXEDTIME},
            new BillingType{ BillType="2",TypeName=Constants.OVEROUTTIME}
        };

        public ObservableCollection<BillingType> AddFullDayFeeModeList
        {
            get { return _AddFullDayFeeModeList; }
            set
            {
                _AddFullDayFeeModeList = value;
                this.RaisePropertyChanged("AddFullDayFeeModeList");
            }
        }


        private BillingType _AddFullDayFeeMode;

        /// <summary>
        /// "1" shows the OverHour/OverMin clock inputs and hides the duration input; "2" does the
        /// reverse. A null selection leaves both visibilities unchanged.
        /// </summary>
        public BillingType AddFullDayFeeMode
        {
            get { return _AddFullDayFeeMode; }
            set
            {
                _AddFullDayFeeMode = value;

                if (_AddFullDayFeeMode != null)
                {
                    if (_AddFullDayFeeMode.BillType == "1")
                    {
                        FullDayAddTimeVisibility = Visibility.Visible;
                        FullDayAddDurationVisibility = Visibility.Collapsed;
                    }
                    else if (_AddFullDayFeeMode.BillType == "2")
                    {
                        FullDayAddTimeVisibility = Visibility.Collapsed;
                        FullDayAddDurationVisibility = Visibility.Visible;
                    }

                }

                this.RaisePropertyChanged("AddFullDayFeeMode");
            }
        }

        private Visibility _FullDayAddTimeVisibility;

        public Visibility FullDayAddTimeVisibility
        {
            get { return _FullDayAddTimeVisibility; }
            set
            {
                _FullDayAddTimeVisibility = value;
                this.RaisePropertyChanged("FullDayAddTimeVisibility");
            }
        }

        private Visibility _FullDayAddDurationVisibility;

        public Visibility FullDayAddDurationVisibility
        {
            get { return _FullDayAddDurationVisibility; }
            set
            {
                _FullDayAddDurationVisibility = value;
                this.RaisePropertyChanged("FullDayAddDurationVisibility");
            }
        }


        #endregion


        /// <summary>
        /// Starts true and is written back to ThStandard.IsTopFlag as 1 or 0 at the end of
        /// ValPutInError, whatever the checkout mode.
        /// </summary>
        private bool _IsAddFeeTop = true;
        public bool IsAddFeeTop
        {
            get { return _IsAddFeeTop; }
            set
            {
                _IsAddFeeTop = value;

                this.RaisePropertyChanged("IsAddFeeTop");
            }
        }


        #region 标准房费组
        /// <summary>
        /// Visibility's default value is Visible, so this and CustomizedChargingVisibility both
        /// start Visible until one of the mode setters assigns them.
        /// </summary>
        private Visibility _StandardChargingVisibility;

        public Visibility StandardChargingVisibility
        {
            get { return _StandardChargingVisibility; }
            set
            {
                _StandardChargingVisibility = value;
                this.RaisePropertyChanged("StandardChargingVisibility");
            }
        }
        #endregion

        #region 自定义房费组

        private Visibility _CustomizedChargingVisibility;

        public Visibility CustomizedChargingVisibility
        {
            get { return _CustomizedChargingVisibility; }
            set
            {
                _CustomizedChargingVisibility = value;
                this.RaisePropertyChanged("CustomizedChargingVisibility");
            }
        }
        #endregion

        private int _Height = 40;
        public int Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
                this.RaisePropertyChanged("Height");
            }
        }

        /// <summary>
        /// Set to false only by Hour24OutMode; the fixed-time and customized setters set it back to
        /// true.
        /// </summary>
        private bool _AddFullDayIsEnabled = true;
        public bool AddFullDayIsEnabled
        {
            get
            {
                return _AddFullDayIsEnabled;
            }
            set
            {
                _AddFullDayIsEnabled = value;
                this.RaisePropertyChanged("AddFullDayIsEnabled");
            }
        }


        #region 第二次确认全日房数据绑定
        /// <summary>
        /// The chosen code is written to ThStandard.SecondConfirmFullMode, with the clock time or
        /// length kept to match.
        /// </summary>
        private ObservableCollection<BillingType> _AddSecondConfirmFullModeList = new ObservableCollection<BillingType>()
        {
            new BillingType{ BillType="1",TypeName=Constants.FIXEDTIME},
            new BillingType{ BillType="2",TypeName=Constants.OVEROUTTIME}
        };

        public ObservableCollection<BillingType> AddSecondConfirmFullModeList
        {
            get { return _AddSecondConfirmFullModeList; }
            set
            {
                _AddSecondConfirmFullModeList = value;
                this.RaisePropertyChanged("AddSecondConfirmFullModeList");
            }
        }


        private BillingType _AddSecondConfirmFullMode;

        /// <summary>
        /// Same switching as AddFullDayFeeMode, but for the SecondHour/SecondMin inputs: "1" shows
        /// the clock, "2" shows the duration.
        /// </summary>
        public BillingType AddSecondConfirmFullMode
        {
            get { return _AddSecondConfirmFullMode; }
            set
            {
                _AddSecondConfirmFullMode = value;

                if (_AddSecondConfirmFullMode != null)
                {
                    if (_AddSecondConfirmFullMode.BillType == "1")
                    {
                        SecondConfirmFullTimeVisibility = Visibility.Visible;
                        SecondConfirmFullDurationVisibility = Visibility.Collapsed;
                    }
                    else if (_AddSecondConfirmFullMode.BillType == "2")
                    {
                        SecondConfirmFullTimeVisibility = Visibility.Collapsed;
                        SecondConfirmFullDurationVisibility = Visibility.Visible;
                    }
                }

                this.RaisePropertyChanged("AddSecondConfirmFullMode");
            }
        }


        private Visibility _SecondConfirmFullTimeVisibility;

        public Visibility SecondConfirmFullTimeVisibility
        {
            get { return _SecondConfirmFullTimeVisibility; }
            set
            {
                _SecondConfirmFullTimeVisibility = value;
                this.RaisePropertyChanged("SecondConfirmFullTimeVisibility");
            }
        }


        private Visibility _SecondConfirmFullDurationVisibility;

        public Visibility SecondConfirmFullDurationVisibility
        {
            get { return _SecondConfirmFullDurationVisibility; }
            set
            {
                _SecondConfirmFullDurationVisibility = value;
                this.RaisePropertyChanged("SecondConfirmFullDurationVisibility");
            }
        }

        private bool _AddSecondConfirmIsEnabled = true;
        public bool AddSecondConfirmIsEnabled
        {
            get
            {
                return _AddSecondConfirmIsEnabled;
            }
            set
            {
                _AddSecondConfirmIsEnabled = value;
                this.RaisePropertyChanged("AddSecondConfirmIsEnabled");
            }
        }
        #endregion

        #region  第一次确认全日房数据绑定
        /// <summary>
        /// Its second entry is Constants.CHECKINAFTER rather than OVEROUTTIME. Code "2" makes
        /// ValPutInError require ThStandard.FirstConfirmFullLength, and code "1" requires FirstHour
        /// and FirstMin.
        /// </summary>
        private ObservableCollection<BillingType> _AddFirstConfirmFullModeList = new ObservableCollection<BillingType>()
        {
            new BillingType{ BillType="1",TypeName=Constants.FIXEDTIME},
            new BillingType{ BillType="2",TypeName=Constants.CHECKINAFTER}
        };

        public ObservableCollection<BillingType> AddFirstConfirmFullModeList
        {
            get { return _AddFirstConfirmFullModeList; }
            set
            {
                _AddFirstConfirmFullModeList = value;
                this.RaisePropertyChanged("AddFirstConfirmFullModeList");
            }
        }


        private BillingType _AddFirstConfirmFullMode;

        /// <summary>
        /// "1" shows the FirstHour/FirstMin clock inputs, "2" shows the duration input; a null
        /// selection changes nothing.
        /// </summary>
        public BillingType AddFirstConfirmFullMode
        {
            get { return _AddFirstConfirmFullMode; }
            set
            {
                _AddFirstConfirmFullMode = value;

                if (_AddFirstConfirmFullMode != null)
                {
                    if (_AddFirstConfirmFullMode.BillType == "1")
                    {
                        FirstConfirmFullTimeVisibility = Visibility.Visible;
                        FirstConfirmFullDurationVisibility = Visibility.Collapsed;
                    }
                    else if (_AddFirstConfirmFullMode.BillType == "2")
                    {
                        FirstConfirmFullTimeVisibility = Visibility.Collapsed;
                        FirstConfirmFullDurationVisibility = Visibility.Visible;
                    }
                }

                this.RaisePropertyChanged("AddFirstConfirmFullMode");
            }
        }
        private Visibility _FirstConfirmFullTimeVisibility;

        public Visibility FirstConfirmFullTimeVisibility
        {
            get { return _FirstConfirmFullTimeVisibility; }
            set
            {
                _FirstConfirmFullTimeVisibility = value;
                this.RaisePropertyChanged("FirstConfirmFullTimeVisibility");
            }
        }


        private Visibility _FirstConfirmFullDurationVisibility;

        public Visibility FirstConfirmFullDurationVisibility
        {
            get { return _FirstConfirmFullDurationVisibility; }
            set
            {
                _FirstConfirmFullDurationVisibility = value;
                this.RaisePropertyChanged("FirstConfirmFullDurationVisibility");
            }
        }
        #endregion
        #region 时间及分数据绑定
        /// <summary>
        /// Builds the 24 strings "00" to "23", zero-padded to two digits so they match the strings
        /// RenderToView and the default values produce; for example 7 becomes "07". It is static
        /// because field initializers call it.
        /// </summary>
        private static ObservableCollection<string> GetHourList()
        {
            ObservableCollection<string> list = new ObservableCollection<string>();

            for (int i = 0; i <= 23; i++)
            {
                if (i < 10)
                {
                    list.Add("0" + i.ToString());
                }
                else
                {
                    list.Add(i.ToString());
                }

            }
            return list;
        }

        /// <summary>
        /// Builds the 60 strings "00" to "59" in the same two-digit form as GetHourList.
        /// </summary>
        private static ObservableCollection<string> GetMinList()
        {
            ObservableCollection<string> list = new ObservableCollection<string>();

            for (int i = 0; i <= 59; i++)
            {
                if (i < 10)
                {
                    list.Add("0" + i.ToString());
                }
                else
                {
                    list.Add(i.ToString());
                }

            }
            return list;
        }

        /// <summary>
        /// Each hour and minute list gets its own collection from a separate call, so changing one
        /// does not affect the others.
        /// </summary>
        private ObservableCollection<string> _OutHourList = GetHourList();

        public ObservableCollection<string> OutHourList
        {
            get { return _OutHourList; }
            set
            {
                _OutHourList = value;
                this.RaisePropertyChanged("OutHourList");
            }
        }

        private ObservableCollection<string> _OutMinList = GetMinList();

        public ObservableCollection<string> OutMinList
        {
            get { return _OutMinList; }
            set
            {
                _OutMinList = value;
                this.RaisePropertyChanged("OutMinList");
            }
        }


        private ObservableCollection<string> _OverHourList = GetHourList();

        public ObservableCollection<string> OverHourList
        {
            get { return _OverHourList; }
            set
            {
                _OverHourList = value;
                this.RaisePropertyChanged("OverHourList");
            }
        }

        private ObservableCollection<string> _OverMinList = GetMinList();

        public ObservableCollection<string> OverMinList
        {
            get { return _OverMinList; }
            set
            {
                _OverMinList = value;
                this.RaisePropertyChanged("OverMinList");
            }
        }

        private ObservableCollection<string> _FirstHourList = GetHourList();

        public ObservableCollection<string> FirstHourList
        {
            get { return _FirstHourList; }
            set
            {
                _FirstHourList = value;
                this.RaisePropertyChanged("FirstHourList");
            }
        }

        private ObservableCollection<string> _FirstMinList = GetMinList();

        public ObservableCollection<string> FirstMinList
        {
            get { return _FirstMinList; }
            set
            {
                _FirstMinList = value;
                this.RaisePropertyChanged("FirstMinList");
            }
        }

        private ObservableCollection<string> _SecondHourList = GetHourList();

        public ObservableCollection<string> SecondHourList
        {
            get { return _SecondHourList; }
            set
            {
                _SecondHourList = value;
                this.RaisePropertyChanged("SecondHourList");
            }
        }

        private ObservableCollection<string> _SecondMinList = GetMinList();

        public ObservableCollection<string> SecondMinList
        {
            get { return _SecondMinList; }
            set
            {
                _SecondMinList = value;
                this.RaisePropertyChanged("SecondMinList");
            }
        }
        #endregion

        #region 时间和分绑定
        /// <summary>
        /// New records start with a 14:00 checkout. RenderToView replaces this only when
        /// OutRoomModel is "1" and OutTime is set.
        /// </summary>
        private string _outHour = "14";

        public string OutHour
        {
            get { return _outHour; }
            set
            {
                _outHour = value;
                this.RaisePropertyChanged("OutHour");
            }
        }

        private string _outMin = "00";

        public string OutMin
        {
            get { return _outMin; }
            set
            {
                _outMin = value;
                this.RaisePropertyChanged("OutMin");
            }
        }

        /// <summary>
        /// OverHour and OverMin start null. RenderToView fills them from FullTime, or with "18" and
        /// "00" when FullModel is neither "1" nor "2". On a new record they stay null until the
        /// user picks, and ValPutInError rejects a fixed-time full-day charge while they are empty.
        /// </summary>
        private string _overHour;

        public string OverHour
        {
            get { return _overHour; }
            set
            {
                _overHour = value;
                this.RaisePropertyChanged("OverHour");
            }
        }

        private string _overMin;

        public string OverMin
        {
            get { return _overMin; }
            set
            {
                _overMin = value;
                this.RaisePropertyChanged("OverMin");
            }
        }

        /// <summary>
        /// The first and second confirmation times start null and are filled only from stored
        /// times, so a fixed-time choice on them needs user input before saving.
        /// </summary>
        private string _firstHour;

        public string FirstHour
        {
            get { return _firstHour; }
            set
            {
                _firstHour = value;
                this.RaisePropertyChanged("FirstHour");
            }
        }

        private string _firstMin;

        public string FirstMin
        {
            get { return _firstMin; }
            set
            {
                _firstMin = value;
                this.RaisePropertyChanged("FirstMin");
            }
        }

        private string _secondHour;

        public string SecondHour
        {
            get { return _secondHour; }
            set
            {
                _secondHour = value;
                this.RaisePropertyChanged("SecondHour");
            }
        }

        private string _secondMin;

        public string SecondMin
        {
            get { return _secondMin; }
            set
            {
                _secondMin = value;
                this.RaisePropertyChanged("SecondMin");
            }
        }
        #endregion

        #region 命令

        /// <summary>
        /// Created on first read and reused after that; it can always execute.
        /// </summary>
        private RelayCommand _cannelCommand;
        /// <summary>
        /// 取消标准房
        /// </summary>
        public ICommand CannelCommand
        {
            get
            {
                if (this._cannelCommand == null)
                {
                    this._cannelCommand = new RelayCommand(param => this.Cannel(),
                        param => true);
                }

                return this._cannelCommand;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Cannel()
        {
            // Raises the same view notification as a successful save. Any edits already made to
            // the ThStandard object stay in it.
            OnNotfityViewEvent(new ShowEventArgs("ordinary"));
        }

        private RelayCommand _saveCommand;

        /// <summary>
        /// 保存标准房
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (this._saveCommand == null)
                {
                    // CanExecute is tied to CanSave, and all real checking happens inside Save.
                    this._saveCommand = new RelayCommand(param => this.Save(),
                        param => this.CanSave);
                }

                return this._saveCommand;
            }
        }

        /// <summary>
        /// Always true. Input problems are reported by ValPutInError when Save runs, not by
        /// disabling the command.
        /// </summary>
        public bool CanSave
        {

            get { return true; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// Does no setup. Refresh needs to run before Save, because ValPutInError reads BillType
        /// from pickers that only Refresh (directly or through RenderToView) assigns.
        /// </summary>
        public AddOrdinaryVm()
        {
        }

        /// <summary>
        /// With no record, it creates one and picks the "2" entry in all four pickers. The mode
        /// flags keep their field values, so no mode setter runs on this path. With an existing
        /// record, RenderToView maps the stored codes onto the form.
        /// </summary>
        public void Refresh()
        {
            if (ThStandard == null)   //新增，初始化数据
            {
                ThStandard = new THStandard();
                AddFeeMode = AddFeeModeList.FirstOrDefault(x => x.BillType == "2"); // 超时加收====》 半日房费
                AddFullDayFeeMode = AddFullDayFeeModeList.FirstOrDefault(x => x.BillType == "2"); // 加收全日房费===》相对于超时退房时间
                AddSecondConfirmFullMode = AddSecondConfirmFullModeList.FirstOrDefault(x => x.BillType == "2"); // 第二次确认加收全日房费===》相对于超时退房时间
                AddFirstConfirmFullMode = AddFirstConfirmFullModeList.FirstOrDefault(x => x.BillType == "2"); // 第一次确认全日房费===》相对于入住时间
            }
            else
            {
                RenderToView();
            }

        }

        /// <summary>
        /// 将标准房数据渲染到视图
        /// </summary>
        private void RenderToView()
        {
            // Mode flags are set before the picker switches on purpose. Hour24OutMode forces two
            // pickers to "2", and the FullModel and SecondConfirmFullMode switches below can then
            // replace those choices; for example, OutRoomModel "2" with FullModel "1" ends on the
            // fixed-time entry in a disabled picker.
            switch (ThStandard.OutRoomModel)
            {
                case "1":
                    // Only FixTimeOutMode is set here; its setter clears the other two flags.
                    FixTimeOutMode = true;
                    if (ThStandard.OutTime != null)
                    {
                        DateTime time = Convert.ToDateTime(ThStandard.OutTime);
                        // Two-digit padding matches the hour and minute list entries; for example
                        // 9:05 gives "09" and "05".
                        OutHour = (time.Hour >= 10 ? time.Hour.ToString() : "0" + time.Hour.ToString());
                        OutMin = (time.Minute >= 10 ? time.Minute.ToString() : "0" + time.Minute.ToString());
                    }
                    break;
                case "2":
                    Hour24OutMode = true;
                    // Hour24OutMode's setter has already cleared both flags; these assignments
                    // only store false again and re-notify.
                    CustomizedOutMode = false;
                    FixTimeOutMode = false;
                    break;
                case "3":
                    Hour24OutMode = false;
                    CustomizedOutMode = true;
                    FixTimeOutMode = false;
                    break;
                // A missing or unknown code is shown as fixed-time mode with the current
                // OutHour/OutMin, which on a fresh instance are 14 and 00.
                default:
                    Hour24OutMode = false;
                    CustomizedOutMode = false;
                    FixTimeOutMode = true;
                    break;
            }

            switch (ThStandard.FullModel)
            {
                case "1":
                    AddFullDayFeeMode = AddFullDayFeeModeList.FirstOrDefault(x => x.BillType == "1");
                    if (ThStandard.FullTime != null)
                    {
                        DateTime time = Convert.ToDateTime(ThStandard.FullTime);
                        // Same zero-padding as the checkout time, feeding the OverHour/OverMin
                        // pickers.
                        OverHour = (time.Hour >= 10 ? time.Hour.ToString() : "0" + time.Hour.ToString());
                        OverMin = (time.Minute >= 10 ? time.Minute.ToString() : "0" + time.Minute.ToString());
                    }
                    break;
                case "2":
                    AddFullDayFeeMode = AddFullDayFeeModeList.FirstOrDefault(x => x.BillType == "2");
                    break;
                // An unknown FullModel selects the duration entry but still presets
                // OverHour/OverMin to 18:00, so switching to fixed time has a value ready.
                default:
                    AddFullDayFeeMode = AddFullDayFeeModeList.FirstOrDefault(x => x.BillType == "2");
                    OverHour = "18";
                    OverMin = "00";
                    break;
            }

            // Any code other than "1" falls back to the "2" (CHECKINAFTER) entry, and
            // FirstHour/FirstMin stay null in that case.
            switch (ThStandard.FirstConfirmFullMode)
            {
                case "1":
                    AddFirstConfirmFullMode = AddFirstConfirmFullModeList.FirstOrDefault(x => x.BillType == "1");
                    if (ThStandard.FirstConfirmFullTime != null)
                    {
                        DateTime time = Convert.ToDateTime(ThStandard.FirstConfirmFullTime);
                        FirstHour = (time.Hour >= 10 ? time.Hour.ToString() : "0" + time.Hour.ToString());
                        FirstMin = (time.Minute >= 10 ? time.Minute.ToString() : "0" + time.Minute.ToString());
                    }
                    break;
                case "2":
                    AddFirstConfirmFullMode = AddFirstConfirmFullModeList.FirstOrDefault(x => x.BillType == "2");

                    break;
                default:
                    AddFirstConfirmFullMode = AddFirstConfirmFullModeList.FirstOrDefault(x => x.BillType == "2");

                    break;
            }


            // Any code other than "1" falls back to the "2" entry, and SecondHour/SecondMin stay
            // null in that case.
            switch (ThStandard.SecondConfirmFullMode)
            {
                case "1":
                    AddSecondConfirmFullMode = AddSecondConfirmFullModeList.FirstOrDefault(x => x.BillType == "1");
                    if (ThStandard.SecondConfirmFullTime != null)
                    {
                        DateTime time = Convert.ToDateTime(ThStandard.SecondConfirmFullTime);
                        SecondHour = (time.Hour >= 10 ? time.Hour.ToString() : "0" + time.Hour.ToString());
                        SecondMin = (time.Minute >= 10 ? time.Minute.ToString() : "0" + time.Minute.ToString());
                    }
                    break;
                case "2":
                    AddSecondConfirmFullMode = AddSecondConfirmFullModeList.FirstOrDefault(x => x.BillType == "2");
                    break;
                default:
                    AddSecondConfirmFullMode = AddSecondConfirmFullModeList.FirstOrDefault(x => x.BillType == "2");
                    break;
            }
            // For ChargeWay "1" the AddFeeMode setter first syncs IsAddFeeTop from IsTopFlag, then
            // this case sets it to true, and the IsTopFlag check after the switch has the final
            // say when the flag is 1 or 0. Example: ChargeWay "1" with IsTopFlag 0 gives false,
            // then true, then false.
            switch (ThStandard.ChargeWay)
            {
                case "1":
                    AddFeeMode = AddFeeModeList.FirstOrDefault(x => x.BillType == "1");
                    AddFeeTopVisibility = Visibility.Visible;
                    IsAddFeeTop = true;
                    break;
                case "2":
                    AddFeeMode = AddFeeModeList.FirstOrDefault(x => x.BillType == "2");
                    AddFeeTopVisibility = Visibility.Collapsed;
                    break;
                default:
                    AddFeeMode = AddFeeModeList.FirstOrDefault(x => x.BillType == "2");
                    AddFeeTopVisibility = Visibility.Collapsed;
                    break;
            }

            // Any IsTopFlag value other than 1 or 0 leaves whatever the switch above produced.
            if (ThStandard.IsTopFlag == 1)
            {
                IsAddFeeTop = true;
            }
            else if (ThStandard.IsTopFlag == 0)
            {
                IsAddFeeTop = false;
            }

        }

        #endregion

        /// <summary>
        /// 资源清理
        /// </summary>
        public override void OnDispose()
        {
        }

        /// <summary>
        /// Selects the service call in Save: true goes through SaveOrdinary and SaveHStandard,
        /// false through UpdateOrdinary and UpdateHStandard.
        /// </summary>
        public bool IsEdit { get; set; }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            // ValPutInError both checks the input and writes it into ThStandard. A false result
            // stops here; every failure except a serial-number lookup error has already shown its
            // own message.
            bool result = ValPutInError();
            if (!result) return;

            if (IsEdit)
                SaveOrdinary();
            else
                UpdateOrdinary();
        }
        /// <summary>
        /// 保存标准房
        /// </summary>
        private void SaveOrdinary()
        {
            try
            {
                // The service returns a string. ERROR0 and ERROR2 are shown as they are, any other
                // value counts as success and sends the view back with "ordinary", and an
                // exception shows its raw message.
                string result = ServiceConnect.HotelConnect.SaveHStandard(ThStandard);

                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR2 });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                    OnNotfityViewEvent(new ShowEventArgs("ordinary"));
                }
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
            }
        }

        /// <summary>
        /// 更新标准房
        /// </summary>
        private void UpdateOrdinary()
        {
            try
            {
                // Handles the result the same way as SaveOrdinary, except that an exception shows
                // Constants.EXCEPTION instead of the exception text.
                string result = ServiceConnect.HotelConnect.UpdateHStandard(ThStandard);

                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR2 });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                    OnNotfityViewEvent(new ShowEventArgs("ordinary"));
                }
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
        }

        /// <summary>
        /// 绑定标准房视图数据到标准房模型
        /// </summary>
        private bool ValPutInError()
        {
            // Checks run in a fixed order and return at the first failure. Fields written to
            // ThStandard before that failure stay written; for example, OutTime is already set
            // when a missing DayHalfTime stops the save.
            if (string.IsNullOrWhiteSpace(ThStandard.StandardName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.NAMENOTNULL });
                return false;
            }
            if (FixTimeOutMode)
            {
                //退房时间判断
                if (string.IsNullOrWhiteSpace(OutHour))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ADDZDFENDHOURNOTNULL });
                    return false;
                }
                if (string.IsNullOrWhiteSpace(OutMin))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ADDZDFENDMINNOTNULL });
                    return false;
                }

                // Builds "<today as yy-MM-dd> HH:mm:00" from the pickers and parses it. Only the
                // time part is read back later; for example "14" and "00" store 14:00. Parsing
                // uses the current culture's reading of that text.
                DateTime TempOut = Convert.ToDateTime(string.Format("{0} {1}:{2}:00", System.DateTime.Now.ToString("yy-MM-dd"), OutHour, OutMin));
                ThStandard.OutTime = TempOut;

                ThStandard.OutRoomModel = "1";
            }
            else if (Hour24OutMode)
            {
                // 24-hour and customized modes clear OutTime. If all three flags are false,
                // OutTime and OutRoomModel keep their previous values.
                ThStandard.OutTime = null;
                ThStandard.OutRoomModel = "2";
            }
            else if (CustomizedOutMode)
            {
                ThStandard.OutTime = null;
                ThStandard.OutRoomModel = "3";
            }

            // Both durations are required in every mode.
            if (ThStandard.DayHalfTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "收起步时长不能为空" });
                return false;
            }
            if (ThStandard.DayFullTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "收全日租时长不能为空" });
                return false;
            }
            // The first duration may equal the second but not exceed it; for example 3 and 3
            // passes, while 4 and 3 is rejected with Constants.TIMECOMPARE.
            if (ThStandard.DayHalfTime > ThStandard.DayFullTime)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.TIMECOMPARE });
                return false;
            }
            // Overtime start, full-day charging, both confirmations and the charge way are checked
            // and stored only outside customized mode.
            if (!CustomizedOutMode)
            {
                if (ThStandard.StartTime == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "超时开始加收时长不能为空" });
                    return false;
                }
                // This first switch only checks that the input for the chosen full-day mode is
                // present: OverHour for "1", FullLength for "2". The switch after it re-checks
                // OverHour, adds OverMin and writes the result.
                switch (AddFullDayFeeMode.BillType)
                {
                    case "1":
                        if (string.IsNullOrWhiteSpace(OverHour))
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ADDZDFENDHOURNOTNULL });
                            return false;
                        }

                        break;
                    case "2":
                        if (ThStandard.FullLength == null)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "超过退房时间多久加收全日租时长不能为空" });
                            return false;
                        }

                        break;
                    default:

                        break;
                }
                switch (AddFullDayFeeMode.BillType)
                {
                    case "1":
                        if (string.IsNullOrWhiteSpace(OverHour))
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ADDZDFENDHOURNOTNULL });
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(OverMin))
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ADDZDFENDMINNOTNULL });
                            return false;
                        }

                        // For fixed-time mode the clock time is stored and FullLength is cleared,
                        // so only one of the two is kept. For "2", FullTime is cleared and
                        // FullLength is kept as entered.
                        DateTime TempOver = Convert.ToDateTime(String.Format("{0} {1}:{2}:00", System.DateTime.Now.ToString("yy-MM-dd"), OverHour, OverMin));
                        ThStandard.FullTime = TempOver;
                        ThStandard.FullLength = null;
                        ThStandard.FullModel = "1";
                        break;
                    case "2":
                        ThStandard.FullTime = null;
                        ThStandard.FullModel = "2";
                        break;
                    default:

                        break;
                }

                // "1" needs both clock parts and stores them in FirstConfirmFullTime, clearing the
                // length. "2" needs FirstConfirmFullLength and clears the time. Any other code
                // leaves all three fields alone.
                switch (AddFirstConfirmFullMode.BillType)
                {
                    case "1":
                        if (string.IsNullOrWhiteSpace(FirstHour))
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "确定全日房费时间（时）不能为空" });
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(FirstMin))
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "确定全日房费时间（分）不能为空" });
                            return false;
                        }
                        DateTime TempFirst = Convert.ToDateTime(String.Format("{0} {1}:{2}:00", System.DateTime.Now.ToString("yy-MM-dd"), FirstHour, FirstMin));
                        ThStandard.FirstConfirmFullTime = TempFirst;
                        ThStandard.FirstConfirmFullLength = null;
                        ThStandard.FirstConfirmFullMode = "1";
                        break;
                    case "2":
                        if (ThStandard.FirstConfirmFullLength == null)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "确定全日房费时间不能为空" });
                            return false;
                        }
                        ThStandard.FirstConfirmFullTime = null;
                        ThStandard.FirstConfirmFullMode = "2";
                        break;
                    default:

                        break;
                }

                // Same rules as the first confirmation, applied to the SecondConfirmFull fields
                // and the SecondHour/SecondMin pickers.
                switch (AddSecondConfirmFullMode.BillType)
                {
                    case "1":

                        if (string.IsNullOrWhiteSpace(SecondHour))
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "确定加收全日房费时间（时）不能为空" });
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(SecondMin))
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "确定全日房费时间（分）不能为空" });
                            return false;
                        }
                        DateTime TempSecond = Convert.ToDateTime(String.Format("{0} {1}:{2}:00", System.DateTime.Now.ToString("yy-MM-dd"), SecondHour, SecondMin));
                        ThStandard.SecondConfirmFullTime = TempSecond;
                        ThStandard.SecondConfirmFullLength = null;
                        ThStandard.SecondConfirmFullMode = "1";
                        break;
                    case "2":
                        if (ThStandard.SecondConfirmFullLength == null)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "确定加收全日房费时间不能为空" });
                            return false;
                        }
                        ThStandard.SecondConfirmFullTime = null;
                        ThStandard.SecondConfirmFullMode = "2";
                        break;
                    default:

                        break;
                }

                // The picker code is copied straight to ChargeWay; an unknown code leaves the
                // stored value unchanged.
                switch (AddFeeMode.BillType)
                {
                    case "1":
                        ThStandard.ChargeWay = "1";
                        
                        break;
                    case "2":
                        ThStandard.ChargeWay = "2";
                        break;
                    default:
                        
                        break;
                }



                
            }
            else
            {
                // Customized mode clears the overtime start, full-day time, length and mode, and
                // the charge way. The confirmation fields are left as they are.
                ThStandard.StartTime = null;

                ThStandard.FullTime = null;
                ThStandard.FullLength = null;
                ThStandard.FullModel = null;

                ThStandard.ChargeWay = null;
            }

            // A code is fetched only when none exists, so an edited record keeps its code. If the
            // lookup throws, the save stops without a message.
            if (string.IsNullOrWhiteSpace(ThStandard.StandardCode))
            {
                try
                {
                    ThStandard.StandardCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HSTAND);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            #region 绑定是否有上架过
         
                // The top-up flag is written in every checkout mode, including customized mode
                // where the charge way was just cleared.
                if (IsAddFeeTop)
                {
                    ThStandard.IsTopFlag = 1;
                }
                else
                {
                    ThStandard.IsTopFlag = 0;
                }
            
            #endregion

            return true;
        }

        /// <summary>
        /// These are internal keys matched by GetValidationError, not property names.
        /// "_full_length" is handled there but is not in this list, so IsValid never checks it.
        /// </summary>
        List<string> ValidatedProperties = new List<string>() { "_standard_name", "_day_half_time", "_day_full_time", "_start_time", };

        /// <summary>
        /// 验证结果
        /// </summary>
        public bool IsValid
        {
            // Returns false at the first key whose check produces a message and true only when
            // every listed key passes.
            get
            {
                foreach (var propertyName in ValidatedProperties)
                {
                    if (GetValidationError(propertyName) != null)
                    {
                        return false;
                    }

                }
                return true;
            }
        }

        /// <summary>
        /// Shared result slot. GetValidationError resets it on each call before filling it, so its
        /// value only reflects the most recent key checked.
        /// </summary>
        string error = null;

        /// <summary>
        /// 校验单个字段
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private string GetValidationError(string propertyName)
        {
            // An unknown key leaves the result null, which counts as valid.
            error = null;
            switch (propertyName)
            {
                case "_standard_name":
                    error = Validate(ThStandard.StandardName);
                    break;
                case "_day_half_time":
                    // Numbers are checked through their text form, so text that is empty or
                    // exactly "0" is reported as missing.
                    error = ValidateNum(ThStandard.DayHalfTime.ToString());
                    break;
                case "_day_full_time":
                    error = ValidateNum(ThStandard.DayFullTime.ToString());
                    break;
                case "_start_time":
                    error = ValidateNum(ThStandard.StartTime.ToString());
                    break;
                case "_full_length":
                    error = ValidateNum(ThStandard.FullLength.ToString());
                    break;
                default:
                    break;
            }
            return error;
        }

        private string Validate(string pro)
        {
            if (IsStringMissing(pro))
            {
                // Indicate that there was an error. 
                return "字段不能为空";
            }

            return null;
        }

        /// <summary>
        /// Treats "0" the same as empty, so a zero duration fails. Equals is called on the argument
        /// first, so the argument must not be null.
        /// </summary>
        private string ValidateNum(string num)
        {
            if (num.Equals("0") || string.IsNullOrEmpty(num))
            {
                // Indicate that there was an error. 
                return "字段不能为空";
            }

            return null;
        }

        /// <summary>
        /// Whitespace-only text counts as missing, in the same way as null or empty.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return
                String.IsNullOrEmpty(value) ||
                value.Trim() == String.Empty;
        }
    }
}
