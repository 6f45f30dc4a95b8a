/*
 * Drives the screen that edits a room's companion guests (同来住). TogetherViewModel keeps an
 * observable list of rows, each pairing a TUTogether record with the certificate types loaded from
 * the hotel service. Rows are added blank or from an order guest, filled from a local ID card
 * reader or from the JiangXi police interface, deleted, and saved. Save either hands the rows back
 * through RetrunCollection in check-in mode or writes them through the user service; both paths
 * may then push the ID numbers to the police interface on a background thread.
 * VerifyPasswordCheckinVm checks a typed password against a member's stored one and counts failed
 * attempts.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Common;
using Common.Event;
using Common.ShowWindow;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model;
using Model.UserModels;
using log4net;
using System.Collections.Generic;
using MELREVIO.Server.NewModel.ApiPolice;

namespace CheckIn.ViewModel
{
    /// <summary>
    /// 同来住业务
    /// </summary>
    public class TogetherViewModel : BaseViewModel
    {
        /// <summary>
        /// Used only by UploadJiangXiPublic, to record a failed police-configuration lookup before
        /// rethrowing.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(typeof(TogetherViewModel));
        /// <summary>
        /// Chooses the Save path: true returns rows to the caller through RetrunCollection, false
        /// writes them through UpdateAndSaveUTogether.
        /// </summary>
        private bool _isCheckIn;
        /// <summary>
        /// Written into CheckInNo of every record in the non-check-in Save.
        /// </summary>
        private string _orderNo;
        private string _roomno;
        /// <summary>
        /// Room code passed to UpdateAndSaveUTogether and to RefreshRoomStateEx, and placed in
        /// Together.Email before a delete.
        /// </summary>
        private string refreshRoomCode;
        /// <summary>
        /// Holds the guest from the most recent ID read; every read in ReadID overwrites it, so
        /// after a batch from the police interface it holds the last customer.
        /// </summary>
        public TUGuest tempGuest;
        #region property
        /// <summary>
        /// Starts as an empty model rather than null, so bindings read it before the view selects a
        /// row.
        /// </summary>
        private TogetherModel _selectTogether = new TogetherModel();
        /// <summary>
        /// 当前选择的同住人
        /// </summary>
        public TogetherModel SelectTogether
        {
            get { return _selectTogether; }
            set
            {
                _selectTogether = value;
                RaisePropertyChanged("SelectTogether");
            }
        }
        /// <summary>
        /// Created on first read; Init and the constructors add to this same instance, and only the
        /// setter replaces it and raises the notification.
        /// </summary>
        private ObservableCollection<TogetherModel> _togetherObc;
        /// <summary>
        /// 同来住
        /// </summary>
        public ObservableCollection<TogetherModel> TogetherObc
        {
            get
            {
                if (_togetherObc == null)
                {
                    _togetherObc = new ObservableCollection<TogetherModel>();
                }
                return _togetherObc;
            }
            set
            {
                _togetherObc = value;
                RaisePropertyChanged("TogetherObc");
            }
        }
        /// <summary>
        /// Collects rows handed back to the caller by Save in check-in mode and by Cancel; the
        /// property name is used as spelled, including in the change notification.
        /// </summary>
        private ObservableCollection<TogetherModel> _returnCollection;
        public ObservableCollection<TogetherModel> RetrunCollection
        {
            get
            {
                return _returnCollection ?? (_returnCollection = new ObservableCollection<TogetherModel>());
            }
            set
            {
                _returnCollection = value;
                RaisePropertyChanged("RetrunCollection");
            }
        }
        #endregion
        /// <summary>
        /// Stores the order context and turns each stored record into a row. If there are no
        /// records, it adds a single blank editable row through Init instead. Loaded rows are
        /// marked IsSave so that Cancel hands them back.
        /// </summary>
        public TogetherViewModel(TUTogether[] tuTogethers, bool isCheckIn, string orderNo, string roomno, string roomCode)
        {
            this._isCheckIn = isCheckIn;
            this._orderNo = orderNo;
            this._roomno = roomno;
            this.refreshRoomCode = roomCode;
            if (!tuTogethers.Any())
            {
                Init();
                return;
            }
            // The certificate types are fetched once, but a fresh CertModel list is built for
            // every row, so each row selects from its own instances.
            var list = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Type = Constants.ZJ });
            foreach (TUTogether tuTogether in tuTogethers)
            {
                var togetherModel = new TogetherModel();
                foreach (var item in list)
                {
                    var certModel = new CertModel();
                    certModel.CertType = item.SecondValue;
                    certModel.CertName = item.Name;
                    togetherModel.CertModelList.Add(certModel);
                }
                togetherModel.Together = tuTogether;
                // Find returns null when no certificate type equals the stored CredTypeCode,
                // leaving the row with no selected type.
                togetherModel.CertModel = togetherModel.CertModelList.Find(x => x.CertType == tuTogether.CredTypeCode);
                togetherModel.IsSave = true;
                TogetherObc.Add(togetherModel);
            }
        }
        /// <summary>
        /// Same construction as the array overload, for callers that hold an ObservableCollection.
        /// </summary>
        public TogetherViewModel(ObservableCollection<TUTogether> tuTogethers, bool isCheckIn, string orderNo, string roomno, string roomCode)
        {
            this._isCheckIn = isCheckIn;
            this._orderNo = orderNo;
            this._roomno = roomno;
            this.refreshRoomCode = roomCode;
            if (!tuTogethers.Any())
            {
                Init();
                return;
            }
            var list = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Type = Constants.ZJ });

            foreach (TUTogether tuTogether in tuTogethers)
            {
                var togetherModel = new TogetherModel();
                foreach (var item in list)
                {
                    var certModel = new CertModel();
                    certModel.CertType = item.SecondValue;
                    certModel.CertName = item.Name;
                    togetherModel.CertModelList.Add(certModel);
                }
                togetherModel.Together = tuTogether;
                togetherModel.CertModel = togetherModel.CertModelList.Find(x => x.CertType == tuTogether.CredTypeCode);
                togetherModel.IsSave = true;
                TogetherObc.Add(togetherModel);
            }
        }
        /// <summary>
        /// 读取身份证
        /// </summary>
        /// <param name="rowIndex">当前行索引</param>
        public void ReadID(int rowIndex)
        {
            // The police configuration is looked up on every read. It decides whether guests come
            // from the police interface or from the local ID card reader.
            string hotelcode = User.GetHotel().HotelCode;
            string policename = ServiceConnect.HotelConnect.GetHaveconfigName(hotelcode);//获取配置的名称
            ApiPoliceType policetype = ServiceConnect.HotelConnect.Getconfig(policename, hotelcode);
            // Only an enabled configuration whose TypeName equals this exact string uses the
            // police interface; any other outcome, including a null config, falls through to the
            // card reader.
            if (policetype != null && policetype.IsOpen && policetype.TypeName == "江西公安接口")
            {
                var guanAn = new API();
                // The same GUID is sent as order_num in both the call and the get request, which
                // ties the fetched customers to this call.
                string num = Guid.NewGuid().ToString();
                var call_content = new requestCall
                {
                    method = "call",
                    order_num = num,
                    time = DateTime.Now
                };
                var call_response = guanAn.call(policetype, call_content);//对接口进行调用
                // Any status other than 200 ends the method without a message.
                if (call_response.status == 200)
                {
                    var requestData = new requestGet
                    {
                        method = "get",
                        order_num = num,
                        time = DateTime.Now
                    };
                    List<customer> information_list = guanAn.getCustomers(policetype, requestData);
                    // An empty, non-null list passes this check and simply fills nothing.
                    if (information_list == null)//一直没有获取到人员信息时，退出
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "公安没有获取到旅客信息!" });
                        return;
                    }

                    foreach (var item in information_list)
                    {
                        // Each customer replaces tempGuest and is then merged into the rows before
                        // the next customer is read.
                        this.tempGuest = new TUGuest
                        {
                            Name = item.name,
                            CertNo = item.id_code,
                            Address = item.address,
                            Nation =
                                CommonFun.InitNation().Where(x => x.Nation == item.nation + "族").Select(x => x.NationId.ToString
                                    ()).FirstOrDefault(),
                            Sex = item.sex == 1 ? short.Parse("1") : short.Parse("2"),
                            CertType = guanAn.getIDCardType(item.id_type).ToString()
                        };
                        // Merging only happens when at least one row already exists; with an empty
                        // list the guest is read but no row is added.
                        if (this.TogetherObc.Count > 0 && this.tempGuest != null)
                        {
                            int smallflag = 0;
                            foreach (TogetherModel t in this.TogetherObc)
                            {
                                // A guest counts as already present only when both name and ID
                                // number equal an existing row; the same ID under another name is
                                // treated as new.
                                if (t.Together.Name == this.tempGuest.Name &&
                                    t.Together.IdNumber == this.tempGuest.CertNo)
                                {
                                    smallflag = 1;
                                }
                            }
                            if (smallflag != 1)
                            {
                                int a = 0;
                                foreach (TogetherModel row in this.TogetherObc)
                                {
                                    // A row is reused only when both Name and IdNumber are null. A
                                    // row whose fields were cleared to empty strings is not
                                    // considered blank.
                                    if (row.Together.Name == null && row.Together.IdNumber == null)
                                    {
                                        int Index = this.TogetherObc.IndexOf(row);
                                        // The row's CredTypeCode and CertModel are left as they
                                        // were, so the previously selected certificate type stays.
                                        this.TogetherObc[Index].Together.Name = this.tempGuest.Name;
                                        this.TogetherObc[Index].Together.IdNumber = this.tempGuest.CertNo;
                                        this.TogetherObc[Index].Together.Address = this.tempGuest.Address;
                                        // Photo, Picture and Birthday were not set when tempGuest
                                        // was built in this branch, so the row receives TUGuest's
                                        // default values for them.
                                        this.TogetherObc[Index].Together.Photo = this.tempGuest.Photo;
                                        this.TogetherObc[Index].Together.Picture = this.tempGuest.Picture;
                                        this.TogetherObc[Index].Together.Birthday = this.tempGuest.Birthday;
                                        // The sex value is round-tripped through its string form.
                                        // Any value other than 1 becomes 2, and a missing value
                                        // becomes 1; for example, 2 gives 2 and null gives 1.
                                        this.TogetherObc[Index].Together.Sex = (this.tempGuest.Sex.HasValue &&
                                                                                short.Parse(
                                                                                    this.tempGuest.Sex.ToString()) !=
                                                                                1)
                                            ? short.Parse("2")
                                            : short.Parse("1");
                                        a = 1;
                                        break;
                                    }
                                }
                                if (a != 1)
                                {
                                    // Init appends a blank row at the end, so Count - 1 is the new
                                    // row that the following assignments fill.
                                    this.Init();
                                    this.TogetherObc[this.TogetherObc.Count - 1].Together.Name =
                                        this.tempGuest.Name;
                                    this.TogetherObc[this.TogetherObc.Count - 1].Together.IdNumber =
                                        this.tempGuest.CertNo;
                                    this.TogetherObc[this.TogetherObc.Count - 1].Together.Address =
                                        this.tempGuest.Address;
                                    this.TogetherObc[this.TogetherObc.Count - 1].Together.Photo =
                                        this.tempGuest.Photo;
                                    this.TogetherObc[this.TogetherObc.Count - 1].Together.Picture =
                                        this.tempGuest.Picture;
                                    this.TogetherObc[this.TogetherObc.Count - 1].Together.Birthday =
                                        this.tempGuest.Birthday;
                                    this.TogetherObc[this.TogetherObc.Count - 1].Together.Sex =
                                        (this.tempGuest.Sex.HasValue &&
                                         short.Parse(this.tempGuest.Sex.ToString()) != 1)
                                            ? short.Parse("2")
                                            : short.Parse("1");
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                string message1 = null;
                // Without the ID interface file, reading cannot start, so the user sees
                // Constants.IDFileNotExists and no row changes.
                if (!Common.InterfaceFile.ID.IdInterface.FileExists())
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.IDFileNotExists });
                    return;
                }
                // When ReadCard yields null, the check below skips all merging and no message is
                // shown.
                this.tempGuest = Common.InterfaceFile.ID.IdInterface.ReadCard(out message1);
                if (this.TogetherObc.Count > 0 && this.tempGuest != null)
                {
                    // Same rule as the police path: skip the guest if a row already matches on
                    // both name and ID number.
                    int flag = 0;
                    foreach (TogetherModel item in this.TogetherObc)
                    {
                        if (item.Together.Name == this.tempGuest.Name && item.Together.IdNumber == this.tempGuest.CertNo)
                        {
                            flag = 1;
                        }
                    }
                    if (flag != 1)
                    {
                        int a = 0;
                        // Fill the first row whose name and ID are both null; otherwise append a
                        // new row and fill it.
                        foreach (TogetherModel item in this.TogetherObc)
                        {
                            if (item.Together.Name == null && item.Together.IdNumber == null)
                            {
                                int Index = this.TogetherObc.IndexOf(item);
                                this.TogetherObc[Index].Together.Name = this.tempGuest.Name;
                                this.TogetherObc[Index].Together.IdNumber = this.tempGuest.CertNo;
                                this.TogetherObc[Index].Together.Address = this.tempGuest.Address;
                                this.TogetherObc[Index].Together.Photo = this.tempGuest.Photo;
                                this.TogetherObc[Index].Together.Picture = this.tempGuest.Picture;
                                this.TogetherObc[Index].Together.Birthday = this.tempGuest.Birthday;
                                this.TogetherObc[Index].Together.Sex = (this.tempGuest.Sex.HasValue &&
                                                                        short.Parse(this.tempGuest.Sex.ToString()) != 1)
                                    ? short.Parse("2")
                                    : short.Parse("1");
                                a = 1;
                                break;
                            }
                        }
                        if (a != 1)
                        {
                            this.Init();
                            this.TogetherObc[this.TogetherObc.Count - 1].Together.Name = this.tempGuest.Name;
                            this.TogetherObc[this.TogetherObc.Count - 1].Together.IdNumber = this.tempGuest.CertNo;
                            this.TogetherObc[this.TogetherObc.Count - 1].Together.Address = this.tempGuest.Address;
                            this.TogetherObc[this.TogetherObc.Count - 1].Together.Photo = this.tempGuest.Photo;
                            this.TogetherObc[this.TogetherObc.Count - 1].Together.Picture = this.tempGuest.Picture;
                            this.TogetherObc[this.TogetherObc.Count - 1].Together.Birthday = this.tempGuest.Birthday;
                            this.TogetherObc[this.TogetherObc.Count - 1].Together.Sex =
                                (this.tempGuest.Sex.HasValue && short.Parse(this.tempGuest.Sex.ToString()) != 1)
                                    ? short.Parse("2")
                                    : short.Parse("1");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="tm"></param>
        public void Init(TUGuest tm = null)
        {
            var togetherModel = new TogetherModel();
            var c = new THSysConstant();
            c.Type = Constants.ZJ;
            var list = ServiceConnect.HotelConnect.SearchHSysConstant(c);
            foreach (var item in list)
            {
                var certModel = new CertModel();
                certModel.CertType = item.SecondValue;
                certModel.CertName = item.Name;
                togetherModel.CertModelList.Add(certModel);
            }
            if (togetherModel.CertModelList.Count > 0)
            {
                if (tm != null)
                {
                    var model = togetherModel.CertModelList.Where(x => x.CertType == tm.CertType).FirstOrDefault();
                    if (model != null)
                    {
                        togetherModel.CertModel = model;
                    }
                    else
                    {
                        togetherModel.CertModel = togetherModel.CertModelList[0];
                    }
                }
                else
                {
                    togetherModel.CertModel = togetherModel.CertModelList[0];
                }
            }
            if (tm != null)
            {
                // Guest2Together copies only name, certificate type, ID number and address from
                // the order guest.
                togetherModel.Together = Guest2Together(tm);
            }
            else
            {
                togetherModel.Together = new TUTogether();
            }
            togetherModel.IsSave = false;
            TogetherObc.Add(togetherModel);
        }

        /// <summary>
        /// 根据订单客人类型转同来住类型
        /// </summary>
        /// <param name="tm"></param>
        /// <returns></returns>
        private TUTogether Guest2Together(TUGuest tm)
        {
            var tu = new TUTogether
            {
                Name = tm.Name,
                CredTypeCode = tm.CertType,
                IdNumber = tm.CertNo,
                Address = tm.Address
            };
            return tu;
        }

        /// <summary>
        /// Adds a blank row through Init with no guest.
        /// </summary>
        public void AddTogether()
        {
            this.Init();
        }

        /// <summary>
        /// Adds a row prefilled from an order guest through Init.
        /// </summary>
        public void AddTother(TUGuest tm)
        {
            this.Init(tm);
        }

        /// <summary>
        /// 根据订单选择修改同来住
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="tm"> </param>
        public void ChangeTogether(TogetherModel tg, TUGuest tm)
        {
            if (tm != null)
            {
                var model = tg.CertModelList.Where(x => x.CertType == tm.CertType).FirstOrDefault();
                if (model != null)
                {
                    tg.CertModel = model;
                }
                else
                {
                    tg.CertModel = tg.CertModelList[0];
                }
                tg.Together.Name = tm.Name;
                // CredTypeCode takes the guest's raw type even when the fallback selection
                // differs. Save and Cancel later overwrite it from CertModel.
                tg.Together.CredTypeCode = tm.CertType;
                tg.Together.IdNumber = tm.CertNo;
                tg.Together.Address = tm.Address;
            }
        }

        #region 方法
        /// <summary>
        /// 删除一行数据
        /// </summary>
        /// <param name="togetherModel"></param>
        public void DeltTogether(TogetherModel togetherModel)
        {
            if (togetherModel.Together.Id != null)
            {
                if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true) return;
                try
                {
                    // The room code reaches DeleteUTogether in the record's Email field.
                    togetherModel.Together.Email = this.refreshRoomCode;
                    if (ServiceConnect.UserConnect.DeleteUTogether(togetherModel.Together))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                        TogetherObc.Remove(togetherModel);

                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                    }
                }
                catch (Exception)
                {
                    // The exception is replaced by a generic message, and the row stays in the
                    // list.
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
                }
            }
            else
            {
                if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true) return;
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                TogetherObc.Remove(togetherModel);
            }
        }
        /// <summary>
        /// 保存客人数据
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            if (this._isCheckIn)
            {
                foreach (var item in TogetherObc)
                {
                    item.Together.CredTypeCode = item.CertModel.CertType;
                    item.IsSave = true;
                    RetrunCollection.Add(item);
                }
                // In this mode the records carry no CheckInNo unless they already had one, and
                // UploadJiangXiPublic's thread returns early without one.
                UploadJiangXiPublic(this.TogetherObc);
                return true;
            }
            else
            {
                var tuTogethers = new List<TUTogether>();
                foreach (var item in TogetherObc)
                {
                    var tuTogether = new TUTogether();
                    // tuTogether ends up as the row's own record, so CredTypeCode, CheckInNo and
                    // RoomCode are written onto the row itself.
                    tuTogether = item.Together;
                    tuTogether.CredTypeCode = item.CertModel.CertType;
                    tuTogether.CheckInNo = _orderNo;
                    tuTogether.RoomCode = _roomno;
                    tuTogethers.Add(tuTogether);
                    // Validation stops at the first row missing a name or ID number. Rows before
                    // it have already been modified in place, and nothing is sent to the service.
                    if (string.IsNullOrEmpty(tuTogether.Name))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "姓名不能为空" });
                        return false;
                    }
                    if (string.IsNullOrEmpty(tuTogether.IdNumber))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "身份证号不能为空" });
                        return false;
                    }
                }

                try
                {
                    // The service answers with a string; only a value equal to Constants.SUCCESS
                    // counts as saved, and any other string is shown to the user as the error
                    // text.
                    var value = ServiceConnect.UserConnect.UpdateAndSaveUTogether(tuTogethers.ToArray(), refreshRoomCode);
                    if (value == Constants.SUCCESS)
                    {
                        // The police upload is started before the room state refresh and the
                        // success message; the upload itself runs on its own thread.
                        UploadJiangXiPublic(this.TogetherObc);
                        MessageEx.RefreshRoomStateEx(refreshRoomCode);
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                        return true;
                    }
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = value });
                    return false;
                }
                catch (Exception exception)
                {
                    // Service failures are reported by exception message, and the rows keep the
                    // fields already written onto them.
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = exception.Message });
                    return false;
                }
            }
        }

        /// <summary>
        /// 取消返回到回调方法
        /// </summary>
        public void Cancel()
        {
            if (RetrunCollection.Count > 0)
            {
                foreach (var item in RetrunCollection)
                {
                    item.IsSave = true;
                }
            }
            foreach (var item in TogetherObc)
            {
                if (item.IsSave)
                {
                    item.Together.CredTypeCode = item.CertModel.CertType;
                    RetrunCollection.Add(item);
                }
            }
        }
        /// <summary>
        /// 江西公安接口上传同来住信息
        /// </summary>
        public void UploadJiangXiPublic(ObservableCollection<TogetherModel> togethers)
        {
            try
            {
                string hotelcode = User.GetHotel().HotelCode;
                string policename = ServiceConnect.HotelConnect.GetHaveconfigName(hotelcode);//获取配置的名称
                ApiPoliceType policetype = ServiceConnect.HotelConnect.Getconfig(policename, hotelcode);

                if (policetype != null && policetype.IsOpen && policetype.TypeName == "江西公安接口")
                {
                    var guanAn = new API();
                    var thread = new Thread(delegate()
                    {
                        // The order is located through the first row's CheckInNo; with no rows, or
                        // no order number on that row, nothing is sent.
                        if (togethers.Count == 0 || string.IsNullOrEmpty(togethers[0].Together.CheckInNo)) return;
                        TUOrder tuorder =
                            ServiceConnect.UserConnect.SearchUOrder(new TUOrder
                            {
                                Hotelcode = User.GetHotel().HotelCode,
                                OrderNo = togethers[0].Together.CheckInNo
                            }).FirstOrDefault();
                        // No upload happens when the order search returns no order.
                        if (tuorder == null) return;
                        var currentRoom = new requestCheckIn();
                        currentRoom.method = "check_in";
                        currentRoom.room_id = tuorder.RoomCode;
                        currentRoom.room_name = tuorder.RoomNo;
                        currentRoom.room_type = Convert.ToInt32(tuorder.StandardType) == 1 ? 0 : 1;//房间类型(==1为0标准房，其他则为1非标准房)
                        // A null CheckInTime is replaced by the current time; otherwise the value
                        // is turned into a string and parsed back.
                        currentRoom.check_in_time = DateTime.Parse(tuorder.CheckInTime == null ? DateTime.Now.ToString() : tuorder.CheckInTime.ToString());
                        // Group flag: 0 when GroupMark is null, 1 otherwise.
                        currentRoom.group = (tuorder.GroupMark == null) ? 0 : 1;
                        // The group name is MediCode, or UnitAccNo when MediCode is null.
                        currentRoom.group_name = (tuorder.MediCode == null) ? tuorder.UnitAccNo : tuorder.MediCode;
                        currentRoom.customers = new List<customer>();
                        // Each non-null row contributes one customer that carries only its ID
                        // number; no names or addresses are sent.
                        foreach (var item in togethers)
                        {
                            if (item != null)
                            {
                                var people = new customer
                                {
                                    id_code = item.Together.IdNumber
                                };
                                currentRoom.customers.Add(people);

                            }

                        }
                        guanAn.checkIn(policetype, currentRoom);//对接口进行调用
                    })
                    {
                        Name = "调用江西公安接口线程",
                        IsBackground = true
                    };
                    thread.Start();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("江西公安同来住:{0},{1}", ex.Message, ex));
                throw;
            }

        }
        #endregion
    }

    /// <summary>
    /// Password check before a member-based check-in. The result is published through
    /// AccountsOrders.IsVerifyPassword, and failed attempts are counted in Num.
    /// </summary>
    public class VerifyPasswordCheckinVm : BaseViewModel
    {
        #region Property

        private AccountsOrder _accountsOrders;

        /// <summary>
        /// Created on first read if none was set; the constructor replaces it with the caller's
        /// order.
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get
            {
                if (this._accountsOrders == null)
                {
                    this._accountsOrders = new AccountsOrder();
                }
                return this._accountsOrders;
            }
            set
            {
                this._accountsOrders = value;
                this.RaisePropertyChanged("AccountsOrders");
            }
        }
        private ObservableCollection<MemberClient> _memberClientList;
        /// <summary>
        /// Replaced by the member query on every OkClick; only its first entry's password is used.
        /// </summary>
        public ObservableCollection<MemberClient> MemberClientList
        {
            get
            {
                if (this._memberClientList == null)
                {
                    this._memberClientList = new ObservableCollection<MemberClient>();
                }
                return this._memberClientList;
            }
            set
            {
                this._memberClientList = value;
                this.RaisePropertyChanged("MemberClientList");
            }
        }
        #region password
        private string _password;
        public string Password
        {
            get { return this._password; }
            set
            {
                this._password = value;
                this.RaisePropertyChanged("Password");
            }
        }
        #endregion

        #region num
        /// <summary>
        /// 验证密码次数
        /// </summary>
        private int _num;
        /// <summary>
        /// Counts wrong passwords. OkClick stops incrementing once it reaches 3.
        /// </summary>
        public int Num
        {
            get { return this._num; }
            set
            {
                this._num = value;
                this.RaisePropertyChanged("Num");
            }
        }
        #endregion

        #region ErrorTip
        private String _errorTip;
        public string ErrorTip
        {
            get { return this._errorTip; }
            set
            {
                this._errorTip = value;
                this.RaisePropertyChanged("ErrorTip");
            }
        }
        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// Takes the caller's order and immediately clears the verification flag, the attempt count
        /// and the input fields on it.
        /// </summary>
        public VerifyPasswordCheckinVm(AccountsOrder accountsorder)
        {
            this.AccountsOrders = accountsorder;
            this.InitData();
        }
        #endregion

        #region Method

        private void InitData()
        {
            Password = "";
            Num = 0;
            // The caller's order starts unverified, so reading IsVerifyPassword before any OkClick
            // gives false.
            AccountsOrders.IsVerifyPassword = false;
            ErrorTip = "";
        }

        /// <summary>
        /// Looks up the member by MemberAccNo and copies the first result's stored password into
        /// AccountsOrders.Password before comparing it with the typed Password. Wrong attempts 1
        /// and 2 set ErrorTip with the remaining count (2, then 1), and attempt 3 shows a failure
        /// message. After that, a wrong password just yields false, while a correct one is still
        /// accepted. With no member found, the flag is returned unchanged.
        /// </summary>
        public bool OkClick()
        {
            var member = new TUMember { AccNo = AccountsOrders.MemberAccNo };

            this.MemberClientList = ServiceConnect.UserConnect.QueryUMember(member);
            if (this.MemberClientList != null && this.MemberClientList.Count > 0)
            {
                AccountsOrders.Password = this.MemberClientList[0].Password;
                if (AccountsOrders.Password != Password && Num < 3)
                {
                    Num = Num + 1;
                    if (Num >= 3)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "密码验证失败！" });
                        AccountsOrders.IsVerifyPassword = false;
                    }
                    else
                    {
                        // For example, after the first wrong entry Num is 1, so the tip reports 3
                        // - 1 = 2 tries left.
                        ErrorTip = "密码错误,还剩" + Convert.ToString(3 - Num) + "次,请重新输入!";
                        AccountsOrders.IsVerifyPassword = false;
                    }
                }
                else if (AccountsOrders.Password == Password)
                {
                    AccountsOrders.IsVerifyPassword = true;
                }
                else
                {
                    AccountsOrders.IsVerifyPassword = false;
                }
            }
            return AccountsOrders.IsVerifyPassword;
        }
        #endregion
    }
}
