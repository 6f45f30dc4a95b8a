/*
 * Backs a form for adding or editing a special room price plan (TRSpecialRoom) together with one
 * price row per room type. Refresh must be called after construction, and after TrSpecialRoom,
 * SelectZCode and IsEdit are set. It loads the standards, the price rows and the time pick lists,
 * then copies the plan's stored times and charge way into two-digit hour and minute selections. On
 * save, ValPutInError writes those selections and the billing choices back into TrSpecialRoom and
 * rejects bad input; only then is the plan inserted or updated on the room service, with its price
 * rows saved after it. A successful save and a cancel both raise the "special" view event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Model.HotelModels;
using Model.RoomModels;
using MELREVIO.Client.Services;

namespace CheckInStandard.ViewModel
{
    /// <summary>
    /// 编辑/添加特殊房价
    /// </summary>
    public class AddSpecialVm : BaseViewModel
    {
        /// <summary>
        /// 特价房传实体
        /// </summary>
        private TRSpecialRoom _trSpecial;
        /// <summary>
        /// 是否相邻立刻切换
        /// </summary>
        private short _limitGo;
        /// <summary>
        /// 标准房型对象
        /// </summary>
        private THStandard _curStandard;
        /// <summary>
        /// Selected hour and minute strings for the start, out and end times. They use the same
        /// two-digit form as the pick lists ("00" to "23", "00" to "59") so that a selection
        /// matches a list entry.
        /// </summary>
        private string _curStartMin;
        private string _curStartHour;
        private string _curOutHour;
        private string _curOutMin;
        private string _curEndHour;
        private string _curEndMin;
        /// <summary>
        /// The current billing choice, and a flag that is true while the hourly choice ("1") is
        /// selected. InitDefult writes both directly, without going through the BillingType setter.
        /// </summary>
        private BillingType _billingType;
        private bool _billType;
        #region 属性
        /// <summary>
        /// Filled by GetStandard during Refresh; its first entry becomes CurStandard.
        /// </summary>
        public ObservableCollection<THStandard> StandardColl { get; set; }
        /// <summary>
        /// 计费方式列表
        /// </summary>
        private List<BillingType> _billingTypeList;
        /// <summary>
        /// 是否加收房价封顶
        /// </summary>
        private bool _IsAddFeeTop = true;
        /// <summary>
        /// 订房开始时间，时，下拉绑定可选开始时间
        /// </summary>
        public List<string> StartHourList { get; set; }

        /// <summary>
        /// 订房开始时间，分，下拉绑定可选可见时间
        /// </summary>
        public List<string> StartMinList { get; set; }
        /// <summary>
        /// 订房时间结束时间，时，下拉绑定可选时间
        /// </summary>
        public List<string> OutHourList { get; set; }
        /// <summary>
        /// 订房时间结束时间，分，下拉绑定可选时间
        /// </summary>
        public List<string> OutMinList { get; set; }

        /// <summary>
        /// End hour and end minute lists for the switching window, rebuilt by Refresh like the
        /// start and out lists.
        /// </summary>
        public List<string> EndHourList { get; set; }
        public List<string> EndMinList { get; set; }
        /// <summary>
        /// Only read when the hourly charge way is chosen: true stores IsTopFlag 1 and false stores
        /// 0. It starts as true.
        /// </summary>
        public bool IsAddFeeTop
        {
            get { return _IsAddFeeTop; }
            set
            {
                _IsAddFeeTop = value;
                RaisePropertyChanged("IsAddFeeTop");
            }
        }

        /// <summary>
        /// Enables SaveCommand through the IsValid check over ValidatedProperties, which is
        /// evaluated again on every read.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return IsValid;
            }
        }

        /// <summary>
        /// Chooses the service call on save: false inserts a new plan with fresh price rows, and
        /// true updates the plan and saves the existing rows with their ids.
        /// </summary>
        public bool IsEdit { get; set; }
        #endregion

        /// <summary>
        /// Loads nothing. The pick lists, BillingType and CurStandard stay unset until Refresh
        /// runs.
        /// </summary>
        public AddSpecialVm()
        {

        }

        #region 项目的数据绑定
        /// <summary>
        /// Names that IsValid checks through GetValidationError; the BillingType setter adds and
        /// removes names at run time.
        /// </summary>
        private List<string> ValidatedProperties = new List<string>() { "_half_price_time", "_planname", "_full_price_time","_ore_than_price"
        };
        #endregion

        /// <summary>
        /// Order matters here. GetSpesicalRoomList reads SelectZCode, and InitDefult reads
        /// StandardColl, BillingTypeList and TrSpecialRoom, so those must be in place first.
        /// SysJGTX keeps its default of "1" when the C_JGTX constant is not found.
        /// </summary>
        public void Refresh()
        {
            THSysConstant sys=new THSysConstant(){Code = "C_JGTX"};
            var res= ServiceConnect.HotelConnect.SearchHSysConstant(sys).FirstOrDefault();
            if (res != null)
            {
                SysJGTX = res.FirstValue;
            }

            //初始化标准房型
            GetStandard();
            //加载可选时间
            GetSpesicalRoomList();

            // New list instances are built on every call and assigned through plain
            // auto-properties, so no change notice is raised for them. They must exist before the
            // hour setters run, because those setters take the default minute from them.
            StartHourList = GetHourList();
            OutHourList = GetHourList();
            EndHourList = GetHourList();
            StartMinList = GetMinList();
            OutMinList = GetMinList();
            EndMinList = GetMinList();
            //设置默认选中项
            InitDefult();
        }

        /// <summary>
        /// The search must return at least one standard, since index 0 becomes the current
        /// selection.
        /// </summary>
        private void GetStandard()
        {
            StandardColl = new ObservableCollection<THStandard>();
            StandardColl = ServiceConnect.HotelConnect.SearchHStandard(new THStandard());
            _curStandard = StandardColl[0];
        }
        /// <summary>
        /// 初始化订房开始时间时间，结束时间
        /// </summary>
        private void InitDefult()
        {
            // Each time becomes two-digit strings: a start time at 9:05 gives "09" and "05", and a
            // null time gives "00". The backing fields are written directly, so no change notice
            // is raised and the hour setters do not default the minutes.
            if (TrSpecialRoom.StartTime != null)
            {
                int j = Convert.ToDateTime(TrSpecialRoom.StartTime).Hour;
                if (j < 10)
                {
                    _curStartHour = "0" + j.ToString();
                }
                else
                {
                    _curStartHour = j.ToString();
                }

            }
            else
            {
                _curStartHour = "00";
            }
            // LimitLogo is stored as text, and a blank value means mode 0, which skips the
            // start/end window. Convert.ToInt16 throws on text that is not a number.
            if (!string.IsNullOrWhiteSpace(TrSpecialRoom.LimitLogo))
            {
                LimitGo = Convert.ToInt16(TrSpecialRoom.LimitLogo);
            }
            else
            {
                LimitGo = 0;
            }

            if (TrSpecialRoom.StartTime != null)
            {
                int k = Convert.ToDateTime(TrSpecialRoom.StartTime).Minute;
                if (k < 10)
                {
                    _curStartMin = "0" + k.ToString();
                }
                else
                {
                    _curStartMin = k.ToString();
                }
            }
            else
            {
                _curStartMin = "00";
            }
            if (TrSpecialRoom.OutTime != null)
            {
                int l = Convert.ToDateTime(TrSpecialRoom.OutTime).Hour;
                if (l < 10)
                {
                    _curOutHour = "0" + l.ToString();
                }
                else
                {
                    _curOutHour = l.ToString();
                }
            }
            else
            {
                _curOutHour = "00";
            }
            if (TrSpecialRoom.OutTime != null)
            {
                int m = Convert.ToDateTime(TrSpecialRoom.OutTime).Minute;
                if (m < 10)
                {
                    _curOutMin = "0" + m.ToString();
                }
                else
                {
                    _curOutMin = m.ToString();
                }
            }
            else
            {
                _curOutMin = "00";
            }
            if (TrSpecialRoom.EndTime != null)
            {
                int n = Convert.ToDateTime(TrSpecialRoom.EndTime).Hour;
                if (n < 10)
                {
                    _curEndHour = "0" + n.ToString();
                }
                else
                {
                    _curEndHour = n.ToString();
                }
            }
            else
            {
                _curEndHour = "00";
            }
            if (TrSpecialRoom.EndTime != null)
            {
                int o = Convert.ToDateTime(TrSpecialRoom.EndTime).Minute;
                if (o < 10)
                {
                    _curEndMin = "0" + o.ToString();
                }
                else
                {
                    _curEndMin = o.ToString();
                }
            }
            else
            {
                _curEndMin = "00";
            }

            // Charge way "1" selects BillingTypeList[1], the hourly entry; anything else, null
            // included, falls back to index 0, the half-day entry. Because _billingType is set
            // directly, the BillingType setter's changes to BillType and ValidatedProperties do
            // not run, so BillType is set here by hand.
            if (TrSpecialRoom.ChargeWay == "1")
            {
                _billingType = BillingTypeList[1];
                BillType = true;
            }
            else if (TrSpecialRoom.ChargeWay == "2")
            {
                _billingType = BillingTypeList[0];
                BillType = false;
            }
            else
            {
                _billingType = BillingTypeList[0];
                BillType = false;
            }
            // The standard selection is reset to the first entry, whatever the plan holds.
            CurStandard = StandardColl[0];
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        private void Save()
        {
            // ValPutInError both validates and fills TrSpecialRoom (times, limit flag, charge way
            // and plan code), so it must run before either service call. An exception from plan
            // code generation is not caught here and leaves the command.
            if (!ValPutInError())
            {
                return;
            }
            if (!IsEdit)
            {
                SaveSepecial();
            }
            else
            {
                UpdateSepecial();
            }
        }

        /// <summary>
        /// The update returns a code string. ERROR0 and ERROR2 are shown as messages and stop
        /// there. Otherwise the current rows are saved with their stored ids, then SUCCESS is shown
        /// and the view event is raised. Any exception, including one rethrown by the price save or
        /// one caused by a null result code, ends in the EXCEPTION message.
        /// </summary>
        private void UpdateSepecial()
        {
            try
            {
                string code = ServiceConnect.RoomConnect.UpdateRSpecialRoom(TrSpecialRoom);
                if (code.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
                else if (code.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ERROR2 });
                }
                else
                {
                    SaveSepecialPrice();
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                    this.OnNotfityViewEvent(new ShowEventArgs("special"));

                }
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.EXCEPTION });
            }
        }

        /// <summary>
        /// 保存添加特价
        /// </summary>
        private void SaveSepecial()
        {
            try
            {
                // Result handling matches UpdateSepecial, except that on success the price rows
                // are first prepared as new rows.
                string code = ServiceConnect.RoomConnect.SaveRSpecialRoom(TrSpecialRoom);
                if (code.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() {Message = Constants.ERROR0});
                }
                else if (code.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() {Message = Constants.ERROR2});
                }
                else
                {
                    //保存价格
                    var list = new ObservableCollection<RoomPriceModel>();
                    // The loop changes the same RoomPriceModel objects it adds, so
                    // SpecialRoomPriceModelList also ends up with null ids and the new plan code.
                    // Clearing Id makes each row save as new. PlanCode is set by this point
                    // because ValPutInError fills it when blank.
                    foreach (var m in SpecialRoomPriceModelList)
                    {
                        m.Id = null;
                        m.Code = TrSpecialRoom.PlanCode;
                        list.Add(m);
                    }
                   
                    SaveSepecialPrice(list);
                    this.OnNotfityViewEvent(new ShowEventArgs("special"));
                }
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() {Message = Constants.EXCEPTION});
            }
        }

        /// <summary>
        /// 获取特价房价格
        /// </summary>
        private void GetSpesicalRoomList()
        {
            // Builds one row per room type of class 1, in the order the room types are returned.
            // Each row is filled from a stored price for SelectZCode when one exists, and from the
            // room type's own prices otherwise.
            var roomTypelist = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() {ClassCode = (short?) 1});
          
            // When SelectZCode is null, this result is replaced by a search with an empty filter.
            // Prices of every plan are then matched, and the first one found for a room type is
            // used.
            var spesicalRoomPricelist=ServiceConnect.RoomConnect.SearchRSpecialRoomPrice(new TRSpecialRoomPrice() { PlanCode = SelectZCode });
            if (SelectZCode == null)
            {
                spesicalRoomPricelist = ServiceConnect.RoomConnect.SearchRSpecialRoomPrice(new TRSpecialRoomPrice());
            }
            // Clearing first keeps repeated Refresh calls from adding rows twice, and it keeps the
            // same bound collection instance.
            SpecialRoomPriceModelList.Clear();
            foreach (var roomType in roomTypelist)
            {
                RoomPriceModel m=new RoomPriceModel();
                m.RoomTypeCode = roomType.RoomTypeCode;
                m.RoomTypeName= roomType.RoomTypeTitle;
                // Prices are matched where RoomCode equals RoomTypeCode; if several match, the
                // first one wins.
                var price = spesicalRoomPricelist.FirstOrDefault(x => x.RoomCode == roomType.RoomTypeCode);
                
                // Defaults come from the room type: an individual price of 200 gives a full price
                // of 200, a start price of 100, a top-up amount of 200, and the advance fee from
                // GetAdvanceRoomFee(200). A null IndividualPrice or HoursPrice makes .Value throw.
                if (price == null) //添加特价房传默认值
                {
                    m.Code = SelectZCode;
                    m.FullPrice = roomType.IndividualPrice.Value;
                    m.StartPrice = roomType.IndividualPrice.Value*0.5m;
                    m.AddUnitTimePrice = roomType.HoursPrice.Value;
                    m.AddTopMoney = roomType.IndividualPrice.Value;
                    m.AdvanceRoomFee = RoomPriceModel.GetAdvanceRoomFee(roomType.IndividualPrice.Value);
                    m.Id = null;
                }
                else
                {
                    // Stored values are copied with .Value, so a null field in a stored price
                    // throws. Deposit maps to AdvanceRoomFee, and the id, hotel code and
                    // last-modified time are carried over with the row.
                    m.Code = price.PlanCode;
                    m.FullPrice = price.FullPrice.Value;//全天房价
                    m.StartPrice = price.StartPrice.Value;//开房价
                    m.AddUnitTimePrice = price.AddUnitTimePrice.Value;//钟点房价
                    m.AddTopMoney = price.AddTopMoney.Value;//加收一倍房费金额
                    m.AdvanceRoomFee = price.Deposit.Value;//提前付款费用

                    m.Id = price.Id.Value;
                    m.HotelCode = price.HotelCode;
                    m.LastModTime = price.LastModTime.Value;
                    m.Remark = price.Remark;
                }
                SpecialRoomPriceModelList.Add(m);
            }
           
        }

        /// <summary>
        /// 特价房传价格
        /// </summary>
        /// <returns></returns>
        private void SaveSepecialPrice(ObservableCollection<RoomPriceModel> u_roomlist)
        {
            // Shows the service's ERROR0, ERROR2 or SUCCESS message for the price save. Exceptions
            // are rethrown, so the caller's catch shows the EXCEPTION message.
            try
            {
                string code = ServiceConnect.RoomConnect.SaveRSpecialRoomPrice(u_roomlist);
                if (code.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
                else if (code.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ERROR2 });
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Works like the overload above, but saves SpecialRoomPriceModelList as it stands, with
        /// ids kept; the update path uses it.
        /// </summary>
        private void SaveSepecialPrice()
        {
            try
            {
                string code = ServiceConnect.RoomConnect.SaveRSpecialRoomPrice(SpecialRoomPriceModelList);
                if (code.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
                else if (code.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ERROR2 });
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 判断页面数据是否有错误
        /// </summary>
        /// <returns></returns>
        private bool ValPutInError()
        {
            // Checks run in order and stop at the first failure, each showing one message: the
            // plan name, then the window fields, then the half-price and full-price times.
            if (string.IsNullOrWhiteSpace(TrSpecialRoom.Planname))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs(){Message = Constants.NAMENOTNULL});
                return false;
            }
            // Each time is built from today's date in yy-MM-dd form plus the picked hour and
            // minute, so "08" and "30" give today at 08:30:00. OutTime is written on every call,
            // before any of the checks below can fail.
            var row = Convert.ToDateTime(String.Format("{0} {1}:{2}:00", DateTime.Now.ToString("yy-MM-dd"), CurOutHour, CurOutMin));
            TrSpecialRoom.OutTime = row;
            // Mode 0 clears the start and end times so none are stored. Any other value stores
            // LimitLogo "1" and requires all four window fields.
            if (LimitGo == 0)
            {
                TrSpecialRoom.LimitLogo = "0";
                TrSpecialRoom.StartTime = null;
                TrSpecialRoom.EndTime = null;
            }
            else
            {
                TrSpecialRoom.LimitLogo = "1";

                if (string.IsNullOrWhiteSpace(CurStartHour))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ADDZDFSTARTHOURNOTNULL });
                    return false;
                }
                if (string.IsNullOrWhiteSpace(CurStartMin))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ADDZDFSTARTMINNOTNULL });
                    return false;
                }
                if (string.IsNullOrWhiteSpace(CurEndHour))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ADDZDFENDHOURNOTNULL });
                    return false;
                }
                if (string.IsNullOrWhiteSpace(CurEndMin))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ADDZDFENDMINNOTNULL });
                    return false;
                }
                // Both times are written into TrSpecialRoom before the comparison, so a rejected
                // save leaves them set. Only identical times are rejected; a start later than the
                // end passes, for example 22:00 to 06:00.
                var start1 = Convert.ToDateTime(String.Format("{0} {1}:{2}:00", DateTime.Now.ToString("yy-MM-dd"), CurStartHour, CurStartMin));
                TrSpecialRoom.StartTime = start1;
                var endRow1 = Convert.ToDateTime(String.Format("{0} {1}:{2}:00", DateTime.Now.ToString("yy-MM-dd"), CurEndHour, CurEndMin));
                TrSpecialRoom.EndTime = endRow1;
                //开始时间不能和结束时间一样
                if (DateTime.Compare(start1, endRow1) == 0)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.STARTENDTIME });
                    return false;
                }
            }

            // Rejects a half-price time greater than the full-price time. Equal values pass, and a
            // null on either side never rejects.
            if (TrSpecialRoom.HalfPriceTime>TrSpecialRoom.FullPriceTime &&TrSpecialRoom.HalfPriceTime!=null&&TrSpecialRoom.FullPriceTime!=null)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.TIMECOMPARE });
                return false;
            }

            // BillingType must be set, as InitDefult does, or reading BillType throws. Hourly
            // ("1") stores charge way "1" and the top flag from IsAddFeeTop. Half-day ("2") stores
            // charge way "2" and leaves IsTopFlag as it was. Any other value changes neither.
            switch (BillingType.BillType)
            {
                case "1":
                    TrSpecialRoom.ChargeWay = "1";
                    if (IsAddFeeTop)
                    {
                        TrSpecialRoom.IsTopFlag = 1;
                    }
                    else
                    {
                        TrSpecialRoom.IsTopFlag = 0;
                    }
                    break;
                case "2":
                    TrSpecialRoom.ChargeWay = "2";
                    break;
            }
            // A plan gets a code from the serial number service with HTSF only when none is set,
            // so an edited plan keeps its code. A failure is rethrown out of Save.
            if (string.IsNullOrWhiteSpace(TrSpecialRoom.PlanCode))
            {
                     try
                     {
                         TrSpecialRoom.PlanCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HTSF);
                     }
                     catch (Exception ex)
                     {
                         
                         throw;
                     }
            }
            return true;
        }
        #region 求方法&&事件
        /// <summary>
        /// 取消事件
        /// </summary>
        private void Cannel()
        {
            // Raises the same "special" view event as a finished save, without sending anything to
            // the services.
            this.OnNotfityViewEvent(new ShowEventArgs("special"));
        }
        #endregion

        #region 命令
        /// <summary>
        /// 取消
        /// </summary>
        private ICommand _cannelCommand;
        /// <summary>
        /// Created once, on first read, and it can always execute.
        /// </summary>
        public ICommand CannelCommand
        {
            get
            {
                if (_cannelCommand == null)
                {
                    _cannelCommand = new RelayCommand(
                                param => Cannel(),
                                param => true);
                }
                return _cannelCommand;
            }
        }
        /// <summary>
        /// 保存命令
        /// </summary>
        private ICommand _saveCommand;
        /// <summary>
        /// Created once. Its can-execute test is CanSave, so saving follows IsValid.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand(
                                param => Save(),
                                param => CanSave);
                }
                return _saveCommand;
            }
        }
        #endregion
        #region 属性
        /// <summary>
        /// 标准对象
        /// </summary>
        public THStandard CurStandard
        {
            get
            {
                return _curStandard;
            }
            set
            {
                _curStandard = value;
                RaisePropertyChanged("CurStandard");
            }
        }

        /// <summary>
        /// 计费方式对象
        /// </summary>
        public List<BillingType> BillingTypeList
        {
            // Built once, on first read, in a fixed order: index 0 is half-day ("2") and index 1
            // is hourly ("1"). InitDefult relies on this order when it picks by index.
            get
            {
                if (_billingTypeList == null)
                {
                    _billingTypeList = new List<BillingType>();
                    _billingTypeList.Add(new BillingType()
                    {
                        BillType = "2",
                        TypeName=Constants.HALFDAY
                    });
                    _billingTypeList.Add(new BillingType()
                    {
                        BillType = "1",
                        TypeName=Constants.HOUR
                    });
                }
                return _billingTypeList;
            }
            set
            {
                _billingTypeList = value;
            }
        }

        /// <summary>
        /// 当前计费方式
        /// </summary>
        public BillingType BillingType 
        {
            get { return _billingType; }
            set
            {               
                _billingType = value;
                RaisePropertyChanged("BillingType");

                {
                    // Reading BillType here throws if the value set was null. Hourly sets BillType
                    // to true and adds two names to ValidatedProperties; half-day sets it to false
                    // and removes one occurrence of each name; other values change neither.
                    switch (BillingType.BillType)
                    {
                        case "2":
                            BillType = false;
                            ValidatedProperties.Remove("_charge_price");
                            ValidatedProperties.Remove("_caps_price");
                            break;
                        case "1":
                            BillType = true;
                            ValidatedProperties.Add("_charge_price");
                            ValidatedProperties.Add("_caps_price");
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 计费方式是否选择计费
        /// </summary>
        public bool BillType
        {
            // True while hourly ("1") is selected; the BillingType setter and InitDefult keep it
            // in step.
            get { return _billType; }
            set
            {
                _billType = value;
                RaisePropertyChanged("BillType");
            }
        }

        /// <summary>
        /// 相邻立刻切换模式
        /// </summary>
        public short LimitGo
        {
            // 0 means no start/end window; ValPutInError maps any other value to LimitLogo "1".
            get { return _limitGo; }
            set
            {
                _limitGo = value;
                RaisePropertyChanged("LimitGo");
            }
        }

        /// <summary>
        /// 选中的订房时间开始时间，时
        /// </summary>
        public string CurStartHour
        {
            get { return _curStartHour; }
            set
            {
                _curStartHour = value;
                RaisePropertyChanged("CurStartHour");
                // Choosing an hour with no minute yet picks the first minute, "00", so the pair is
                // complete. StartMinList must already be filled by Refresh.
                if (string.IsNullOrWhiteSpace(CurStartMin))
                {
                    CurStartMin = StartMinList[0];
                }
            }
        }

        /// <summary>
        /// 选中的订房时间开始时间，分
        /// </summary>
        public string CurStartMin
        {
            get { return _curStartMin; }
            set
            {
                _curStartMin = value;
                RaisePropertyChanged("CurStartMin");
            }
        }

        /// <summary>
        /// 选中的订房时间结束时间，时
        /// </summary>
        public string CurOutHour
        {
            get { return _curOutHour; }
            set
            {
                _curOutHour = value;
                RaisePropertyChanged("CurOutHour");
                // Defaults the minute to "00" from OutMinList when none is chosen yet.
                if (string.IsNullOrWhiteSpace(CurOutMin))
                {
                    CurOutMin = OutMinList[0];
                }
            }
        }

        /// <summary>
        /// 选中的订房时间结束时间，分
        /// </summary>
        public string CurOutMin
        {
            get { return _curOutMin; }
            set
            {
                _curOutMin = value;
                RaisePropertyChanged("CurOutMin");
            }
        }
        //结束时间
        public string CurEndHour
        {
            get { return _curEndHour; }
            set
            {
                _curEndHour = value;
                this.RaisePropertyChanged("CurEndHour");
                // Defaults the minute to "00" from EndMinList when none is chosen yet.
                if (string.IsNullOrWhiteSpace(CurEndMin))
                {
                    CurEndMin = EndMinList[0];
                }
            }
        }

        public string CurEndMin
        {
            get { return _curEndMin; }
            set
            {
                _curEndMin = value;
                this.RaisePropertyChanged("CurEndMin");
            }
        }

        /// <summary>
        /// 返回的特价房实体
        /// </summary>
        public TRSpecialRoom TrSpecialRoom
        {
            // Created on first read, so reading it never yields null. InitDefult and ValPutInError
            // read and write its fields directly.
            get
            {
                if (_trSpecial == null)
                {
                    _trSpecial = new TRSpecialRoom();
                }
                return _trSpecial;
            }
            set
            {
                _trSpecial = value;
                RaisePropertyChanged("TrSpecialRoom");
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 获取可选时间
        /// </summary>
        /// <returns></returns>
        private List<string> GetHourList()
        {
            // Returns 24 entries, "00" to "23", padded to two digits to match the strings
            // InitDefult builds.
            var hourList = new List<string>();
            for (int i = 0; i <= 23; i++)
            {
                if (i < 10)
                {
                    hourList.Add("0"+i.ToString());

                }
                else
                {
                    hourList.Add(i.ToString());
                }
                
            }
            return hourList;
        }

        /// <summary>
        /// 获取分钟列表
        /// </summary>
        /// <returns></returns>
        private List<string> GetMinList()
        {
            // Returns 60 entries, "00" to "59", padded the same way as the hours.
            var minList = new List<string>();
            for (int i = 0; i <= 59; i++)
            {
                if (i < 10)
                {
                    minList.Add("0"+i.ToString());

                }
                else
                {
                    minList.Add(i.ToString());
                }
            }
            return minList;
        }

        /// <summary>
        /// False as soon as any name in ValidatedProperties has an error. Names without a case in
        /// GetValidationError count as valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (var property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                        return false;
                }

                return true;
            }
        }

        #endregion

        #region 判断可否保存
        /// <summary>
        /// 验证错误提示
        /// </summary>
        private string error;
        /// <summary>
        /// Resets the shared error field, then checks one named field; an unknown name returns
        /// null.
        /// </summary>
        private string GetValidationError(string propertyName)
        {
            error = null;
            switch (propertyName)
            {
                case "_planname":
                    error = Validate(TrSpecialRoom.Planname);
                    break;
                case "_half_price_time":
                    // A null HalfPriceTime prints as an empty string and a zero may print as "0";
                    // both count as missing.
                    error = ValidateNum(TrSpecialRoom.HalfPriceTime.ToString());
                    break;
                case "_full_price_time":
                    error = ValidateNum(TrSpecialRoom.FullPriceTime.ToString());
                    break;
                case "_ore_than_price":
                    error = ValidateNum(TrSpecialRoom.OreThanIn.ToString());
                    break;
            }

            return error;
        }
        private string Validate(string pro)
        {
            if (IsStringMissing(pro))
            {
                return "字段不能为空";
            }
            return null;
        }

        /// <summary>
        /// Treats the exact text "0" or an empty string as missing. Any other text passes,
        /// including "0.0".
        /// </summary>
        private string ValidateNum(string num)
        {
            if (num.Equals("0") || string.IsNullOrEmpty(num))
            {
                return "字段不能为空";
            }
            return null;
        }

        /// <summary>
        /// True for null, empty or whitespace-only text.
        /// </summary>
        static bool IsStringMissing(string value)
        {
            return String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }
        #endregion

        /// <summary>
        /// Starts as an empty collection so that GetSpesicalRoomList can clear and fill it before
        /// anything replaces it.
        /// </summary>
        private ObservableCollection<RoomPriceModel> _SpecialRoomPriceModelList = new ObservableCollection<RoomPriceModel>();

        public ObservableCollection<RoomPriceModel> SpecialRoomPriceModelList
        {
            get { return _SpecialRoomPriceModelList; }
            set
            {
                _SpecialRoomPriceModelList = value;
                RaisePropertyChanged("SpecialRoomPriceModelList");
            }
        }

        /// <summary>
        /// Plan code whose stored prices GetSpesicalRoomList loads; null loads the prices of all
        /// plans. It must be set before Refresh.
        /// </summary>
        public string SelectZCode { get; set; }
        /// <summary>
        /// Defaults to "1". Refresh overwrites it with the first value of the C_JGTX system
        /// constant when that constant is found.
        /// </summary>
        private string _SysJGTX = "1";

        public string SysJGTX
        {
            get { return _SysJGTX; }
            set
            {
                _SysJGTX = value;
                RaisePropertyChanged("SysJGTX");
            }
        }
    }
}
