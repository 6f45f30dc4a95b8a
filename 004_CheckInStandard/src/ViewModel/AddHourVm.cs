/*
 * A view model for adding or editing an hourly-room scheme and its per-room-type hourly prices.
 * Refresh must run first: it loads the standards, a system constant, the room types and their
 * existing hourly prices, and it builds the hour and minute pick lists that the time setters,
 * OnDispose and InitDefult index into. Save runs VailInPutError, which writes the limit flag, the
 * start and end times and, if missing, a new ZCode into TrHourRoom. It then either creates or
 * updates the scheme through the room service, followed by a batch price save. Success and Cannel
 * both raise the "hour" view event.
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
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Model;
using Model.RoomModels;

namespace CheckInStandard.ViewModel
{
    /// <summary>
    /// 小时房添加管理
    /// </summary>
    public class AddHourVm : BaseViewModel
    {
        #region 属性定义

        /// <summary>
        /// Set in GetStandard and in InitDefult, always to the first standard that the hotel
        /// service returns.
        /// </summary>
        private THStandard _curStandard;
        /// <summary>
        /// Zero means no time limit. Any other value means limited, and VailInPutError then writes
        /// "1" into LimitLogo and requires all four time parts.
        /// </summary>
        private short _limitGo;
        /// <summary>
        /// The four time parts are two-digit strings such as "08" or "45", matching the entries in
        /// the pick lists built by GetHourList and GetMinList.
        /// </summary>
        private string _curStartHour;
        private string _curStartMin;
        private string _curEndHour;
        private string _curEndMin;
        /// <summary>
        /// Created lazily by the TrHourRoom getter, so reads of it never see null.
        /// </summary>
        private TRHourRoom _trHourRoom;
        /// <summary>
        /// Replaced in Refresh by the FirstValue of the C_JGTX system constant when that constant
        /// exists.
        /// </summary>
        private string _SysJGTX = "1"; //系统的计换时间
        /// <summary>
        /// One row per room type with ClassCode 1, rebuilt on every Refresh. HourSave edits these
        /// same row objects in place before sending them.
        /// </summary>
        private ObservableCollection<RoomPriceModel> _HourRoomPriceModelList = new ObservableCollection<RoomPriceModel>();
     

        /// <summary>
        /// Holds whatever SearchHStandard returns. GetStandard and InitDefult read index 0, so an
        /// empty result throws there.
        /// </summary>
        public ObservableCollection<THStandard> StandardColl { get; set; }

        /// <summary>
        /// 保存
        /// </summary>
        void Save()
        {
            // Nothing is sent unless validation passes. Validation can also write the limit flag,
            // the times and a new ZCode into TrHourRoom, and the create path relies on that ZCode.
            if (VailInPutError())
            {
                if (IsAdd)
                {
                    HourSave();
                }
                else
                {
                    HourUpdate();
                }
            }
        }

        /// <summary>
        /// 更新小时房记录
        /// </summary>
        private void HourUpdate()
        {
            // If UpdateRHourRoom succeeds, the success message is shown first and the prices are
            // saved next. An error code thrown by SaveHourPrice lands in this catch, which shows
            // the exception message and skips the view event.
            try
            {
                string strResult = ServiceConnect.RoomConnect.UpdateRHourRoom(TrHourRoom);
                // ERROR0 and ERROR2 are the only failure codes checked. Any other return string
                // counts as success.
                if (strResult.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
                else if (strResult.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR2 });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                    // Sends every row of HourRoomPriceModelList as loaded by Refresh, keeping each
                    // row's Id and Code.
                    SaveHourPrice();

                    OnNotfityViewEvent(new ShowEventArgs("hour"));
                }

            }
            catch (Exception e)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.EXCEPTION });
            }

        }

        /// <summary>
        /// 保存小时房记录
        /// </summary>
        private void HourSave()
        {
            try
            {
                // TrHourRoom.ZCode is already filled by VailInPutError, so the scheme and its
                // prices share that code.
                string strResult = ServiceConnect.RoomConnect.SaveRHourRoom(TrHourRoom);

                if (strResult.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
                else if (strResult.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR2 });
                }
                else
                {
                    //将价格表的zcode更改为创建的zcode,再去创建
                    ObservableCollection<RoomPriceModel> roomlist = new ObservableCollection<RoomPriceModel>();
                    // Clearing Id lets each price row be stored as a new record under the new
                    // scheme code. The rows are the same objects as in HourRoomPriceModelList, so
                    // the bound list also shows the null Id and new code afterwards.
                    foreach (RoomPriceModel roomPrice in HourRoomPriceModelList)
                    {
                        roomPrice.Id = null;
                        roomPrice.Code = TrHourRoom.ZCode;
                        roomlist.Add(roomPrice);
                    }
                    // If this throws, the scheme is already saved but the catch below shows the
                    // exception message, not success, and the view event is not raised.
                    SaveHourPrice(roomlist);

                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                    OnNotfityViewEvent(new ShowEventArgs("hour"));
                }
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.EXCEPTION });
            }
        }

        /// <summary>
        /// 后台批量更新小时房价
        /// </summary>
        private void SaveHourPrice()
        {
            try
            {
                // Each price call can show its own success message, in addition to the one shown
                // by the caller.
                string strResult = ServiceConnect.RoomConnect.SaveRHourRoomPrice(HourRoomPriceModelList);

                if (strResult.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                    // The error is shown and then thrown, so the caller stops its success path and
                    // falls into its own catch.
                    throw new InvalidOperationException(strResult);
                }
                else if (strResult.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR2 });
                    throw new InvalidOperationException(strResult);
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                }
            }
            catch (Exception ex)
            {
                // Rethrows unchanged so the calling save method's catch handles it.
                throw;
            }
        }
        /// <summary>
        /// 后台批量保存小时房价
        /// </summary>
        private void SaveHourPrice(ObservableCollection<RoomPriceModel> u_roomlist)
        {
            try
            {
                // Same result handling as the other overload, but it sends the given list, which
                // HourSave has rebuilt with new codes and no Ids.
                string strResult = ServiceConnect.RoomConnect.SaveRHourRoomPrice(u_roomlist);

                if (strResult.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                    throw new InvalidOperationException(strResult);
                }
                else if (strResult.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR2 });
                    throw new InvalidOperationException(strResult);
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                }
                
            }
            catch (Exception ex)
            {
                throw;
            }
        }

     
        /// <summary>
        /// 获取标准
        /// </summary>
        void GetStandard()
        {
            // The new collection is replaced by the service result on the next line.
            StandardColl = new ObservableCollection<THStandard>();
            StandardColl = ServiceConnect.HotelConnect.SearchHStandard(new THStandard());
            // Only the backing field is set here, so no change notification is raised. InitDefult
            // later sets CurStandard through the property.
            _curStandard = StandardColl[0];
        }

        /// <summary>
        /// Relies on Refresh having run, because it indexes the pick lists and StandardColl.
        /// </summary>
        public override void OnDispose()
        {
            //移除事件的关系
            if (NotfityViewEvent != null)
            {
                // Drops every subscriber, so the view must subscribe again before the next "hour"
                // notification can reach it.
                NotfityViewEvent = null;
            }

            if (IsAdd)
            {
                _curStartHour = StartHourList[0];
                _curStartMin = StartMinList[0];
                _curEndHour = EndHourList[0];
                _curEndMin = EndMinList[0];
            }
            // Rewrites the four time fields, LimitGo and CurStandard from TrHourRoom. The time
            // fields are written directly, so no change notification is raised for them.
            InitDefult();
        }

        #endregion

        #region 构造方法

        public AddHourVm()
        { }

        #endregion

        #region 方法定义
     

        /// <summary>
        /// 获取HourRoomPriceModelList
        /// </summary>
        public void Refresh()
        {
            // The standards are loaded first because InitDefult and OnDispose later read
            // StandardColl[0].
            GetStandard();

            THSysConstant sysConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code ="C_JGTX" }).FirstOrDefault();
            if (sysConstant != null)
            {
                SysJGTX = sysConstant.FirstValue;
            }

            // Only room types with ClassCode 1 get a price row.
            TRRoomType[] rRoomTypeAll = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() {ClassCode=(short)1 });
            // Looks up existing hourly prices for the selected scheme code.
            TRHourRoomPrice[] trHourRoomPrices = ServiceConnect.RoomConnect.SearchRHourRoomPrice(new TRHourRoomPrice() { ZCode = SelectZCode });

            // With no selected code, the unfiltered query result replaces the first one.
            if (SelectZCode==null)
                trHourRoomPrices = ServiceConnect.RoomConnect.SearchRHourRoomPrice(new TRHourRoomPrice());//找不到的话就找公共的


            // The collection is cleared and refilled rather than replaced, so bindings to the same
            // instance stay attached.
            HourRoomPriceModelList.Clear();

            foreach (TRRoomType trRoomType in rRoomTypeAll)
            {
                RoomPriceModel roomPriceModel = new RoomPriceModel();
                roomPriceModel.RoomTypeCode = trRoomType.RoomTypeCode;
                roomPriceModel.RoomTypeName = trRoomType.RoomTypeTitle;

                // Matches a price to a room type by RoomCode equal to RoomTypeCode. If several
                // match, the first one wins.
                TRHourRoomPrice trHourRoomPrice = trHourRoomPrices.FirstOrDefault(x => x.RoomCode == trRoomType.RoomTypeCode);

                //如果value为null,那么就从rRoomTypeAll里面去取价格,自动算出开房费用和起步价
                if (trHourRoomPrice == null)
                {
                    // Each .Value here throws if the room type's price field is null. Example:
                    // IndividualPrice 200 and HoursPrice 30 give full 200, start 100, 30 per added
                    // unit, a cap of 200, and a deposit computed by GetAdvanceRoomFee(200).
                    roomPriceModel.Code = SelectZCode;
                    roomPriceModel.FullPrice = trRoomType.IndividualPrice.Value;
                    // The start price is half the individual price.
                    roomPriceModel.StartPrice = trRoomType.IndividualPrice.Value * (decimal)0.5;
                    roomPriceModel.AddUnitTimePrice = trRoomType.HoursPrice.Value;
                    roomPriceModel.AddTopMoney = trRoomType.IndividualPrice.Value;//加收上限价格
                    roomPriceModel.AdvanceRoomFee = RoomPriceModel.GetAdvanceRoomFee(trRoomType.IndividualPrice.Value);
                    // A null Id marks a row with no stored price yet.
                    roomPriceModel.Id = null;
                }
                else
                {
                    // Copies the stored row, including Id and LastModTime. The .Value reads throw
                    // if any of those stored fields is null.
                    roomPriceModel.Code = trHourRoomPrice.ZCode;
                    roomPriceModel.FullPrice = trHourRoomPrice.Price.Value;
                    roomPriceModel.StartPrice = trHourRoomPrice.StartPrice.Value;
                    roomPriceModel.AddUnitTimePrice = trHourRoomPrice.AddUnitTimePrice.Value;
                    roomPriceModel.AddTopMoney = trHourRoomPrice.AddTopMoney.Value;
                    roomPriceModel.AdvanceRoomFee = trHourRoomPrice.Deposit.Value;
                    roomPriceModel.Id = trHourRoomPrice.Id.Value;
                    roomPriceModel.HotelCode = trHourRoomPrice.HotelCode;
                    roomPriceModel.LastModTime = trHourRoomPrice.LastModTime.Value;
                    roomPriceModel.Remark = trHourRoomPrice.Remark;
                }

                HourRoomPriceModelList.Add(roomPriceModel);
            }

            // Each list is built separately, so the start and end lists are distinct instances.
            StartHourList = GetHourList();
            EndHourList = GetHourList();
            StartMinList = GetMinList();
            EndMinList = GetMinList();
        }
        #endregion

        #region 属性


        public string SysJGTX
        {
            get
            {
                return _SysJGTX;
            }
            set
            {
                _SysJGTX = value;
                RaisePropertyChanged("SysJGTX");
            }
        }

        /// <summary>
        /// Set by the caller before Refresh. Null selects the unfiltered price query.
        /// </summary>
        public string SelectZCode { get; set; }

        /// <summary>
        /// Raises a notification only when the whole collection is replaced, not when rows change.
        /// </summary>
        public ObservableCollection<RoomPriceModel> HourRoomPriceModelList
        {
            get { return _HourRoomPriceModelList; }
            set
            {
                _HourRoomPriceModelList = value;
                RaisePropertyChanged("HourRoomPriceModelList");
            }
        }


        

        /// <summary>
        /// 初始化默认值
        /// </summary>
        private void InitDefult()
        {
            // Formats the stored start hour as two digits. For example, 7 becomes "07" and 14
            // stays "14". A missing start time gives "00".
            if (TrHourRoom.StartTime.HasValue)
            {
                int hour = Convert.ToDateTime(TrHourRoom.StartTime).Hour;
                if (hour < 10)
                {
                    _curStartHour = "0" + hour;
                }
                else
                {
                    _curStartHour = hour.ToString();
                }
            }
            else
            {
                _curStartHour = "00";
            }

            if (!string.IsNullOrWhiteSpace(TrHourRoom.LimitLogo))
            {
                // Throws if LimitLogo holds text that Convert.ToInt16 cannot parse.
                LimitGo = Convert.ToInt16(TrHourRoom.LimitLogo);
            }
            else
            {
                LimitGo = 0;
            }

            if (TrHourRoom.StartTime.HasValue)
            {
                // Same two-digit padding for minutes. For example, 5 becomes "05".
                int minute = Convert.ToDateTime(TrHourRoom.StartTime).Minute;
                if (minute < 10)
                {
                    _curStartMin = "0" + minute;
                }
                else
                {
                    _curStartMin = minute.ToString();
                }
            }
            else
            {
                _curStartMin = "00";
            }

            // The end time is padded the same way, with "00" when it is absent.
            if (TrHourRoom.EndTime.HasValue)
            {
                int hour = Convert.ToDateTime(TrHourRoom.EndTime).Hour;
                if (hour < 10)
                {
                    _curEndHour = "0" + hour;
                }
                else
                {
                    _curEndHour = hour.ToString();
                }
            }
            else
            {
                _curEndHour = "00";
            }

            if (TrHourRoom.EndTime.HasValue)
            {
                int minute = Convert.ToDateTime(TrHourRoom.EndTime).Minute;
                if (minute < 10)
                {
                    _curEndMin = "0" + minute;
                }
                else
                {
                    _curEndMin = minute.ToString();
                }
            }
            else
            {
                _curEndMin = "00";
            }

            // Always resets the standard to the first one, whatever was chosen before.
            CurStandard = StandardColl[0];
        }

        /// <summary>
        /// 当前标准
        /// </summary>
        public THStandard CurStandard
        {
            get { return _curStandard; }
            set
            {
                _curStandard = value;
                RaisePropertyChanged("CurStandard");
            }
        }

        /// <summary>
        /// 限选
        /// </summary>
        public short LimitGo
        {
            get { return _limitGo; }
            set
            {
                _limitGo = value;
                RaisePropertyChanged("LimitGo");
            }
        }

        /// <summary>
        /// 开始的整点
        /// </summary>
        public string CurStartHour
        {
            // The setter also defaults a blank minute to the first list entry, "00", which
            // requires StartMinList from Refresh.
            get { return _curStartHour; }
            set
            {
                _curStartHour = value;
                RaisePropertyChanged("CurStartHour");

                if (string.IsNullOrWhiteSpace(CurStartMin))
                {
                    CurStartMin = StartMinList[0];
                }
            }
        }

        /// <summary>
        /// 开始的整分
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
        /// 结束的整点
        /// </summary>
        public string CurEndHour
        {
            // Mirrors CurStartHour. A blank end minute becomes the first EndMinList entry once an
            // end hour is picked.
            get { return _curEndHour; }
            set
            {
                _curEndHour = value;
                RaisePropertyChanged("CurEndHour");

                if (string.IsNullOrWhiteSpace(CurEndMin))
                {
                    CurEndMin = EndMinList[0];
                }
            }
        }

        /// <summary>
        /// 结束的整分
        /// </summary>
        public string CurEndMin
        {
            get { return _curEndMin; }
            set
            {
                _curEndMin = value;
                RaisePropertyChanged("CurEndMin");
            }
        }

        /// <summary>
        /// 得到小时设置
        /// </summary>
        /// <returns></returns>
        private List<string> GetHourList()
        {
            // Gives the 24 entries "00" through "23".
            List<string> list = new List<string>();

            for (int i = 0; i <= 23; i++)
            {
                if (i < 10)
                {
                    list.Add("0" + i);
                }
                else
                {
                    list.Add(i.ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 得到小时分
        /// </summary>
        /// <returns></returns>
        private List<string> GetMinList()
        {
            // Gives the 60 entries "00" through "59".
            List<string> list = new List<string>();

            for (int i = 0; i <= 59; i++)
            {
                if (i < 10)
                {
                    list.Add("0" + i);
                }
                else
                {
                    list.Add(i.ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 开始的小时列表
        /// </summary>
        public List<string> StartHourList { get; set; }

        /// <summary>
        /// 开始的分钟列表
        /// </summary>
        public List<string> StartMinList { get; set; }

        /// <summary>
        /// 结束的小时列表
        /// </summary>
        public List<string> EndHourList { get; set; }

        /// <summary>
        /// 结束的分钟列表
        /// </summary>
        public List<string> EndMinList { get; set; }

        /// <summary>
        /// 小时房数据
        /// </summary>
        public TRHourRoom TrHourRoom
        {
            // Lazy creation means validation and save code can read fields without a null check on
            // the object itself.
            get { return _trHourRoom ?? (_trHourRoom = new TRHourRoom()); }
            set
            {
                _trHourRoom = value;
                RaisePropertyChanged("TrHourRoom");
            }
        }
        #endregion

        #region 取消的命令

        /// <summary>
        /// The command is created on first access and reused afterwards. It can always execute.
        /// </summary>
        private RelayCommand _cannelCommand;

        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CannelCommand
        {
            get
            {
                if (_cannelCommand == null)
                {
                    _cannelCommand = new RelayCommand(
                        param => Cannel(),
                        param => true
                    );
                }
                return _cannelCommand;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        void Cannel()
        {
            // Raises the same "hour" notification that a successful save raises, without saving
            // anything.
            OnNotfityViewEvent(new ShowEventArgs("hour"));
        }

        #endregion

        #region 保存的命令

        private RelayCommand _saveCommand;

        /// <summary>
        /// 保存
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // Execution depends on CanSave, which reruns all listed validations each time
                    // it is read.
                    _saveCommand = new RelayCommand(
                        param => Save(),
                        param => CanSave
                    );
                }
                return _saveCommand;
            }
        }

        /// <summary>
        /// 是否可以保存
        /// </summary>
        public bool CanSave
        {
            // Mirrors IsValid.
            get { return IsValid; }
        }
        #endregion
        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsAdd { get; set; }

        #region 验证

        /// <summary>
        /// 验证
        /// </summary>
        public bool IsValid
        {
            // Returns false at the first property that has an error.
            get
            {
                foreach (string propName in ValidatedProperties)
                {
                    if (GetValidationError(propName) != null) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// "_charge_price" and "_charge_limit" have no case in GetValidationError, so they always
        /// return null and never block saving.
        /// </summary>
        readonly List<String> ValidatedProperties = new List<string>
            { "_z_name","_time_length","_half_price_time","_full_price_time","_more_than","_charge_price","_charge_limit","_more_than_normal"};

        /// <summary>
        /// Shared by every GetValidationError call and overwritten each time.
        /// </summary>
        string error;


        /// <summary>
        /// Maps a validation key to a check of one TrHourRoom field. Unknown keys give null, which
        /// means valid.
        /// </summary>
        string GetValidationError(string propertyName)
        {
            error = null;
            switch (propertyName)
            {
                case "_z_name":
                    error = Validate(TrHourRoom.ZName);
                    break;
                case "_time_length":
                    // A null numeric value formats as an empty string, so ValidateNum reports it
                    // as missing.
                    error = ValidateNum(TrHourRoom.TimeLength.ToString());
                    break;
                case "_half_price_time":
                    error = ValidateNum(TrHourRoom.HalfPriceTime.ToString());
                    break;
                case "_full_price_time":
                    error = ValidateNum(TrHourRoom.FullPriceTime.ToString());
                    break;
                case "_more_than":
                    error = ValidateNum(TrHourRoom.MoreThan.ToString());
                    break;
                case "_more_than_normal":
                    error = ValidateNum(TrHourRoom.MoreThanNormal.ToString());
                    break;
            }
            return error;
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="pro"></param>
        /// <returns></returns>
        private string Validate(String pro)
        {
            // Whitespace-only text counts as missing, as well as null or empty text.
            if (IsStringMissing(pro))
            {
                return "字段不能为空";
            }

            return null;
        }

        /// <summary>
        /// 验证数字(0认为没有值))
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string ValidateNum(string num)
        {
            // Zero counts as missing. For example, TimeLength 0 formats as "0" and fails.
            if (num.Equals("0")||string.IsNullOrEmpty(num))
            {
                return "字段不能为空";
            }

            return null;
        }

        static bool IsStringMissing(string value)
        {
            // Rejects null, empty, and whitespace-only text. For example, "  " trims to empty and
            // is rejected.
            return string.IsNullOrEmpty(value) ||
                   value.Trim() == string.Empty;
        }

        //验证输入
        private bool VailInPutError()
        {
            // The checks run in order and stop at the first failure, and each failure shows its
            // own message. Passing branches also write into TrHourRoom, so a later failure can
            // leave it partly changed.
            if (string.IsNullOrWhiteSpace(TrHourRoom.ZName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() {Message = Constants.NAMENOTNULL});
                return false;
            }

            if (TrHourRoom.TimeLength == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.TIMELENGTHERROR });
                return false;
            }

            try
            {
                // Only checks that TimeLength converts to a float. The result is discarded.
                Convert.ToSingle(TrHourRoom.TimeLength);
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.TIMELENGTHERROR });
                return false;
            }

            // Without a limit, both times are cleared, so any stored window is removed on save.
            if (LimitGo == 0)
            {
                //不限时
                TrHourRoom.LimitLogo = "0";
                TrHourRoom.StartTime = null;
                TrHourRoom.EndTime = null;
            }
            else
            {
                //限时
                TrHourRoom.LimitLogo = "1";

                //设置起始时间和截止时间
                if (string.IsNullOrWhiteSpace(CurStartHour))
                {
                    // These four checks apply only when a limit is set, because the times are used
                    // only then.
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ADDZDFSTARTHOURNOTNULL });
                    return false;
                }
                if (string.IsNullOrWhiteSpace(CurStartMin))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ADDZDFSTARTMINNOTNULL });
                    return false;
                }
                if (string.IsNullOrWhiteSpace(CurEndHour))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ADDZDFENDHOURNOTNULL });
                    return false;
                }
                if (string.IsNullOrWhiteSpace(CurEndMin))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ADDZDFENDMINNOTNULL });
                    return false;
                }

                // Both times get today's date, so only the time of day is compared. For example,
                // "08" and "30" become today at 08:30:00.
                DateTime startTime = Convert.ToDateTime(string.Format("{0} {1}:{2}:00", DateTime.Now.ToString("yy-MM-dd"), CurStartHour, CurStartMin));
                TrHourRoom.StartTime = startTime;
                DateTime endTime = Convert.ToDateTime(string.Format("{0} {1}:{2}:00", DateTime.Now.ToString("yy-MM-dd"), CurEndHour, CurEndMin));
                TrHourRoom.EndTime = endTime;

                //起始时间与截止时间相等
                if (DateTime.Compare(startTime, endTime)==0)
                {
                    CustomShowMessage.ShowMessage(null,
                        new EventHandlerArgs() { Message = Constants.STARTENDTIME });

                    return false;
                }
            }

            //半日价时间不能大于全日价
            if (TrHourRoom.HalfPriceTime > TrHourRoom.FullPriceTime)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.TIMECOMPARE });
                return false;
            }

            if (string.IsNullOrWhiteSpace(TrHourRoom.ZCode))
            {
                try
                {
                    // Only a new scheme without a code gets a serial number here. If the call
                    // fails, validation returns false with no message.
                    TrHourRoom.ZCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HZDF);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
