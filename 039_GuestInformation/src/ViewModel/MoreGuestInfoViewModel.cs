/*
 * View model for a dialog that shows, edits or adds one hotel guest, binding a TUGuest plus
 * certificate-type, sex, nation and blacklist-operator pickers. Init (edit or new) and
 * InitGuestByRoom (guest picked from a room) load the guest, map its stored codes onto the list
 * selections, decode the photo and, when an ID reader is configured, may start a polling timer.
 * The timer handler and the manual read command both fill EditTuGuest from a card read.
 * UpdateGuestInfo, AddGuestInfo and Validate each run CheckAllInput and copy the selections back
 * into EditTuGuest. The first two then call the user service; Validate only prepares the guest.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Common.InterfaceFile.ID;
using MELREVIO.Server.Models.User;
using Model;
using Model.Common;
using Model.UserModels;
using Common;
using Common.Utils;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using log4net;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Timers;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Hotel;
using System.Linq;

namespace GuestInformation.ViewModel
{
    public class MoreGuestInfoViewModel : BaseViewModel
    {

        #region 构造函数

        public MoreGuestInfoViewModel()
        {
        }

        #endregion

        #region 变量
        /// <summary>
        /// Polls the ID reader. It is created in GenerateTimer and stopped and disposed by
        /// StopTimerBeforeClosed.
        /// </summary>
        Timer _idReaderTimer = null;//身份证读取定时器
        Timer keypressTimer;
        /// <summary>
        /// Debounce delay in milliseconds for the name search. When it is 0 or less, each Name
        /// change searches at once.
        /// </summary>
        public int DelayTime = 0;

        private RoomMaxStateModel _roomMaxState;

        /// <summary>
        /// Passed as the last argument to UpdateUGuest. Init sets it from isEdit, but forces it to
        /// false when type is "1".
        /// </summary>
        private bool _isEdit;

        /// <summary>
        /// Re-entrancy flag for idTimer_Elapsed: 1 while a card read is in progress, so an
        /// overlapping tick or button press skips its read.
        /// </summary>
        private int inTimer = 0;

        /// <summary>
        /// ID reader type from local settings. An empty value disables automatic reading, and
        /// "IdDRPassport" also shows the picture panel.
        /// </summary>
        private string _dllName = LocalConfigProperties.GetLocalSettingIdReaderType();

        private bool _isAuto = true;

        /// <summary>
        /// Name loaded in edit mode. UpdateGuestInfo compares it with the saved name to build the
        /// name-change remark.
        /// </summary>
        private string oldName = string.Empty;

        #endregion

        #region 属性

        private ObservableCollection<TUGuest> _tuGuestCollection;

        private List<SexModel> _sexList;

        private ObservableCollection<NationInfo> _NationList;

        private NationInfo _SelectedNation;

        private List<CertModel> _certModelList;

        private bool _isOpenVm;

        private TUGuest _editTuGuest;

        private Visibility _IsAutoReader = Visibility.Collapsed;

        private Visibility _pictureVisibility = Visibility.Collapsed;

        private CertModel _certModel;

        private SexModel _sexModel;

        private BitmapImage idImage;

        private ObservableCollection<HUser> _UserList;

        private HUser _SelectedBlackUser;
       
        /// <summary>
        /// 黑名单操作人
        /// </summary>
        public ObservableCollection<HUser> UserList
        {
            get
            {
                // Lazily creates an empty collection, so the getter never returns null.
                return this._UserList ?? (this._UserList = new ObservableCollection<HUser>());
            }
            set
            {
                this._UserList = value;
                this.RaisePropertyChanged("UserList");
            }
        }

        /// <summary>
        /// 黑名单操作人
        /// </summary>
        public HUser SelectedBlackUser
        {
            get
            {
                // Never returns null: a blank HUser is created when nothing is set, including
                // after SelectedBlackUser = null is assigned.
                return this._SelectedBlackUser ?? (this._SelectedBlackUser = new HUser());
            }
            set
            {
                this._SelectedBlackUser = value;
                this.RaisePropertyChanged("SelectedBlackUser");
            }
        }

        private Visibility _isShow;

        /// <summary>
        /// 面板是否显示(默认显示)
        /// </summary>
        public Visibility IsShow
        {
            get { return _isShow; }
            set
            {
                _isShow = value;
                RaisePropertyChanged("IsShow");
            }
        }

        private Visibility _isSave = Visibility.Collapsed;

        public Visibility IsSave
        {
            get { return _isSave; }
            set
            {
                _isSave = value;
                RaisePropertyChanged("IsSave");
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Edit mode reloads the guest from the server by Id, including its photo and certificate
        /// blobs. If no row is found, it shows a message and returns before any picker is set. New
        /// mode keeps the passed guest and watches its Name so matching guests can be suggested
        /// while typing.
        /// </summary>
        public void Init(TUGuest tuGuest, RoomMaxStateModel roomState, bool isEdit, string type)
        {
            EditTuGuest = tuGuest;
            if (isEdit)
            {
                oldName = tuGuest.Name;
                _roomMaxState = roomState;
                if (type == "1")
                {
                    _isEdit = false;
                }
                else
                {
                    _isEdit = isEdit;
                }
                // Assigned to the backing field, so no change notification is raised for UserList
                // here.
                _UserList = ServiceConnect.WareHouseConnect.QueryHUser(new THUser());
                var tu = ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Id = tuGuest.Id });
                if (string.IsNullOrEmpty(tuGuest.BlackCreater))
                {
                    SelectedBlackUser = null;
                }
                else
                    SelectedBlackUser = UserList.Where(cc => cc.UserId == tuGuest.BlackCreater).FirstOrDefault();
                if (tu.Count > 0)
                {
                    //获取宾客相片
                    tu[0].Photo =
                    ServiceConnect.HotelConnect.SearchBlobFile("t_u_guest", long.Parse(tu[0].Id.ToString()), "宾客相片");
                    //获取宾客证件
                    tu[0].Picture =
                    ServiceConnect.HotelConnect.SearchBlobFile("t_u_guest", long.Parse(tu[0].Id.ToString()), "宾客证件");

                    EditTuGuest = tu[0];
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.NOTFINDGUEST });
                    return;
                }
            }
            if (!isEdit)
            {
                // Only a new guest gets the name-search handler, so typing a name in edit mode
                // does not open the suggestion list.
                EditTuGuest.PropertyChanged += EditTuGuest_PropertyChanged;
            }
            //证件类型
            switch (EditTuGuest.CertType)
            {
                case "0":
                    CertModel = this.CertModelList[0];
                    break;
                case "1":
                    CertModel = this.CertModelList[2];
                    break;
                case "2":
                    CertModel = this.CertModelList[3];
                    break;
                case "3":
                    CertModel = this.CertModelList[4];
                    break;
                case "4":
                    CertModel = this.CertModelList[1];
                    break;
                case "5":
                    CertModel = this.CertModelList[5];
                    break;
                default:
                    CertModel = this.CertModelList[0];
                    break;
            }

            //主图片
            GetMainGuestImage();
            //性别
            switch (EditTuGuest.Sex)
            {
                //男
                case 1:
                    SexModel = this.SexList[0];
                    break;
                //女
                case 2:
                    SexModel = this.SexList[1];
                    break;
                default:
                    SexModel = this.SexList[0];
                    break;
            }
            //民族
            _NationList = CommonFun.InitNation();
            _SelectedNation = tuGuest.Nation == null
                ? this._NationList.FirstOrDefault()
                : this._NationList.Where(cc => cc.NationId == (EditTuGuest.Nation)).FirstOrDefault();
            if (!string.IsNullOrEmpty(_dllName))
            {
                // Automatic polling is the default: the reader is polled when the setting is "1"
                // or empty. Any other value hides polling and shows the manual read button
                // instead.
                if (LocalConfigProperties.GetLocalSettingAutoReader() == "1" || string.IsNullOrEmpty(LocalConfigProperties.GetLocalSettingAutoReader()))
                {
                    GenerateTimer();
                    _isAuto = true;
                    IsAutoReader = Visibility.Collapsed;
                }
                else
                {
                    _isAuto = false;
                    IsAutoReader = Visibility.Visible;
                }
                if (!string.IsNullOrEmpty(_dllName) && _dllName == "IdDRPassport")
                {
                    PictureVisibility = Visibility.Visible;
                }
            }

            if (!string.IsNullOrEmpty(_dllName) && _dllName == "IdDRPassport")
            {
                PictureVisibility = Visibility.Visible;
            }
        }


        /// <summary>
        /// Variant of Init for a guest chosen from a room's guest list. It also shows the save
        /// button and sets the panel visibility. It neither subscribes to name changes nor loads
        /// the certificate image.
        /// </summary>
        public void InitGuestByRoom(TUGuest tuGuest, RoomMaxStateModel roomState,Visibility isshow)
        {
            _roomMaxState = roomState;
            _UserList = ServiceConnect.WareHouseConnect.QueryHUser(new THUser());
            var tu = tuGuest;
            // Both visibility values go to their backing fields, so any view already bound to
            // IsShow or IsSave is not notified by this call.
            _isShow = isshow;
            _isSave = Visibility.Visible;
            if (string.IsNullOrEmpty(tuGuest.BlackCreater))
            {
                SelectedBlackUser = null;
            }
            else
                SelectedBlackUser = UserList.Where(cc => cc.UserId == tuGuest.BlackCreater).FirstOrDefault();
            // Edits work on the result of tu.Copy() rather than on the passed guest object.
            EditTuGuest = tu.Copy();
            //获取宾客相片
            EditTuGuest.Photo =
            ServiceConnect.HotelConnect.SearchBlobFile("t_u_guest", long.Parse(EditTuGuest.Id.ToString()), "宾客相片");

            //证件类型
            switch (EditTuGuest.CertType)
            {
                case "0":
                    CertModel = this.CertModelList[0];
                    break;
                case "1":
                    CertModel = this.CertModelList[2];
                    break;
                case "2":
                    CertModel = this.CertModelList[3];
                    break;
                case "3":
                    CertModel = this.CertModelList[4];
                    break;
                case "4":
                    CertModel = this.CertModelList[1];
                    break;
                case "5":
                    CertModel = this.CertModelList[5];
                    break;
            }
            //主图片
            GetMainGuestImage();
            //性别
            switch (EditTuGuest.Sex)
            {
                //男
                case 1:
                    SexModel = this.SexList[0];
                    break;
                //女
                case 2:
                    SexModel = this.SexList[1];
                    break;
            }
            //民族
            _NationList = CommonFun.InitNation();
            _SelectedNation = tuGuest.Nation == null
                ? this._NationList.FirstOrDefault()
                : this._NationList.Where(cc => cc.NationId == (tuGuest.Nation)).FirstOrDefault();
            if (!string.IsNullOrEmpty(_dllName))
            {
                if (LocalConfigProperties.GetLocalSettingAutoReader() == "1" || string.IsNullOrEmpty(LocalConfigProperties.GetLocalSettingAutoReader()))
                {
                    GenerateTimer();
                    _isAuto = true;
                    IsAutoReader = Visibility.Collapsed;
                }
                else
                {
                    _isAuto = false;
                    IsAutoReader = Visibility.Visible;
                }
            }

        }

        /// <summary>
        /// The polling interval comes from a local setting in seconds: "5" gives 5000 ms, and an
        /// empty or blank value gives 3000 ms. A non-numeric value makes int.Parse throw.
        /// </summary>
        private void GenerateTimer()
        {
            _idReaderTimer = new System.Timers.Timer();
            var interval = string.IsNullOrEmpty(LocalConfigProperties.GetLocalSettingTime().Trim()) ? 3000 : int.Parse(LocalConfigProperties.GetLocalSettingTime().Trim()) * 1000;
            _idReaderTimer.Interval = interval;
            // Elapsed fires on a thread-pool thread, so idTimer_Elapsed runs off the UI thread.
            _idReaderTimer.Elapsed += new ElapsedEventHandler(idTimer_Elapsed);
            _idReaderTimer.Start();
        }

        /// <summary>
        /// 点击读读卡按钮执行命令
        /// </summary>
        public DelegateCommand HandReaderCommand
        {
            // A new DelegateCommand is built on every read of this property, and it can always
            // execute.
            get { return new DelegateCommand(ExecHandReader, CanExecHandReader); }
        }

        private bool CanExecHandReader()
        {
            return true;
        }

        private void ExecHandReader()
        {
            //读身份证信息触发方法
            idTimer_Elapsed(null, null);
        }


        /// <summary>
        /// 获取主宾客客照片
        /// </summary>
        private void GetMainGuestImage()
        {
            // An empty byte array is turned into null, so it is neither decoded nor kept as a
            // photo. A null photo leaves the previous IdImage in place.
            if (EditTuGuest.Photo != null)
            {
                if (EditTuGuest.Photo.Length == 0)
                {
                    EditTuGuest.Photo = null;
                }
                // The decode runs synchronously on the UI dispatcher because a BitmapImage is a
                // dispatcher-bound object and can be called from the timer thread. The
                // MemoryStream is not disposed here, since the BitmapImage reads from it.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                                                                 {
                                                                                     if (EditTuGuest.Photo != null)
                                                                                     {
                                                                                         var ms =
                                                                                             new MemoryStream(
                                                                                                 EditTuGuest.Photo);

                                                                                         BitmapImage bi =
                                                                                             new BitmapImage();
                                                                                         bi.BeginInit();
                                                                                         bi.StreamSource = ms;
                                                                                         bi.EndInit();
                                                                                         IdImage = bi;
                                                                                     }
                                                                                 }));
            }
        }


        /// <summary>
        /// 读身份证定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void idTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The check and the set of inTimer are not atomic. The flag is reset on both
                // success and exception, so a failed read does not block later ticks.
                if (inTimer == 0)
                {
                    inTimer = 1;
                    string errStr = null;
                    if (!IdInterface.FileExists())
                    {
                        // When the reader library file is missing, the message is shown on the UI
                        // thread and the timer is stopped, so the message appears only once per
                        // timer.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(ShowIdFileMissing));
                    }
                    else
                    {
                        TUGuest tuGuest = IdInterface.ReadCard(out errStr);
                        // A null CertNo means no card was read, and the guest is left untouched.
                        if (tuGuest.CertNo != null)
                        {
                            EditTuGuest.CertNo = tuGuest.CertNo;
                            EditTuGuest.CertType = "0";
                            EditTuGuest.Name = tuGuest.Name;
                            // Card sex 1 is kept, and any other value is stored as 2. For example,
                            // a card value of 0 becomes 2.
                            EditTuGuest.Sex = tuGuest.Sex == 1 ? tuGuest.Sex : (short)2;
                            EditTuGuest.Birthday = tuGuest.Birthday;
                            EditTuGuest.Address = tuGuest.Address;
                            EditTuGuest.Photo = tuGuest.Photo;
                            EditTuGuest.Picture = tuGuest.Picture;
                            EditTuGuest.Nation = tuGuest.Nation;
                            //显示到界面
                            GetMainGuestImage();
                            // The pickers are matched by CertType "0" and by sex id, not by
                            // position as in Init.
                            CertModel = this.CertModelList.Where(cc => cc.CertType == "0").FirstOrDefault();
                            SexModel = this.SexList.Where(cc => cc.Id == EditTuGuest.Sex).FirstOrDefault();
                        }
                    }
                    inTimer = 0;
                }
            }
            catch (Exception ex)
            {
                inTimer = 0;
                LogManager.GetLogger(typeof(MoreGuestInfoViewModel)).Error(ex.Message);
            }
        }

        /// <summary>
        /// Disposes the timer only if it is still enabled. A null or already stopped timer is left
        /// alone, so the call is harmless when repeated.
        /// </summary>
        public void StopTimerBeforeClosed()
        {
            if (_idReaderTimer != null && _idReaderTimer.Enabled)
            {
                _idReaderTimer.Stop();
                _idReaderTimer.Enabled = false;
                _idReaderTimer.Dispose();
            }
        }

        #endregion  

        #region 绑定事件

        /// <summary>
        /// Reacts only to Name changes. A blank name closes the suggestion list. Otherwise the
        /// search runs at once, or after DelayTime milliseconds through keypressTimer.
        /// </summary>
        public void EditTuGuest_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Name":
                    if (string.IsNullOrWhiteSpace(EditTuGuest.Name))
                    {
                        this.IsOpenVm = false;
                        return;
                    }
                    if (DelayTime > 0)
                    {
                        keypressTimer.Interval = DelayTime;
                        keypressTimer.Start();
                    }
                    else
                    {
                        TextChanged();
                    }
                    break;
            }
        }

        private void TextChanged()
        {
            // Searches guests by Spell, using the raw typed name as the value, and opens the
            // suggestion list with the results.
            if (EditTuGuest.Name.Length >= 1)
            {
                TuGuestCollection = ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Spell = EditTuGuest.Name });
                IsOpenVm = true;
            }
            else
            {
                IsOpenVm = false;
            }
        }

        public ObservableCollection<TUGuest> TuGuestCollection
        {
            get
            {
                return this._tuGuestCollection ?? (this._tuGuestCollection = new ObservableCollection<TUGuest>());
            }
            set
            {
                this._tuGuestCollection = value;
                this.RaisePropertyChanged("TuGuestCollection");
            }
        }

        #endregion

        #region 编辑客户信息

        /// <summary>
        /// Saves edits to an existing guest. The selections are copied into EditTuGuest and the
        /// spell is regenerated from the name. After that, a name-change record is written whenever
        /// a room code is known, even if the update failed.
        /// </summary>
        public bool UpdateGuestInfo()
        {
            if (!CheckAllInput())
            {
                return false;
            }
            //性别
            switch (SexModel.Id)
            {
                case 0:
                    EditTuGuest.Sex = 1;
                    break;
                case 1:
                    EditTuGuest.Sex = 1;
                    break;
                case 2:
                    EditTuGuest.Sex = 2;
                    break;
            }
            //民族
            EditTuGuest.Nation = SelectedNation.NationId;
            //证件类型
            if (this.CertModel != null)
            {
                EditTuGuest.CertType = this.CertModel.CertType;
            }
            var getPingyin = new GetPingyin();
            EditTuGuest.Spell = getPingyin.Convert(EditTuGuest.Name, false);
            if (_roomMaxState == null)
            {
                // A blank RoomMaxStateModel lets the order number and room code below be read
                // without a null check when the guest was opened with no room.
                _roomMaxState = new RoomMaxStateModel();
            }
            var flag = ServiceConnect.UserConnect.UpdateUGuest(EditTuGuest, _roomMaxState._order_no,_isEdit);
            if (!flag)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
            }
            else
            {
                MessageEx.RefreshRoomStateEx(_roomMaxState._room_code);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
            }
            //客人姓名变更记录添加
            var str = string.Empty;
            if (oldName == EditTuGuest.Name)
            {
                str = "";
            }
            else
            {
                // For example, "A" renamed to "B" gives the remark "A变更为B". An unchanged name
                // gives an empty remark, which is still saved.
                str = oldName + "变更为" + EditTuGuest.Name;
            }
            if (!string.IsNullOrWhiteSpace(_roomMaxState._room_code))
            {
                // Logged with anomaly code "YD-KR" under the current user's name and the room
                // code.
                ServiceConnect.RoomConnect.SaveRAnomaly(new TRAnomaly() { AnomalyTypeCode = "YD-KR", RoomCode = _roomMaxState._room_code, Employee = User.GetUser().Name, Remark = str }, null);
            }
            return flag;
        }

        /// <summary>
        /// Checks the name first, then the certificate number. Only the first missing field is
        /// reported, and the caller must stop when this returns false.
        /// </summary>
        public bool CheckAllInput()
        {
            var txt = string.Empty;
            if (string.IsNullOrWhiteSpace(EditTuGuest.Name))
            {
                txt = "姓名不能为空";
            }
            else if (string.IsNullOrWhiteSpace(EditTuGuest.CertNo))
            {
                txt = "证件号码不能为空";
            }

            if (!string.IsNullOrWhiteSpace(txt))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = txt });
                return false;
            }
            return true;

        }

        public Visibility IsAutoReader
        {
            get
            {
                return _IsAutoReader;
            }
            set
            {
                _IsAutoReader = value;
                RaisePropertyChanged("IsAutoReader");
            }
        }

        #endregion

        #region 新增客户信息

        /// <summary>
        /// Adds a new guest after the same preparation as UpdateGuestInfo. It rejects a guest when
        /// the server finds a match on name and certificate number.
        /// </summary>
        public bool AddGuestInfo()
        {
            if (!CheckAllInput())
            {
                return false;
            }
            //性别
            switch (SexModel.Id)
            {
                case 0:
                    EditTuGuest.Sex = 1;
                    break;
                case 1:
                    EditTuGuest.Sex = 1;
                    break;
                case 2:
                    EditTuGuest.Sex = 2;
                    break;
            }
            //民族
            EditTuGuest.Nation = SelectedNation.NationId;
            //证件类型
            if (CertModel != null)
            {
                EditTuGuest.CertType = CertModel.CertType;
            }
            var getPingyin = new GetPingyin();
            var _spell = getPingyin.Convert(EditTuGuest.Name, false);
            EditTuGuest.Spell = _spell;

            TUGuest entityV = new TUGuest();
            entityV.Name = EditTuGuest.Name;
            entityV.CertNo = EditTuGuest.CertNo;
            if (_roomMaxState != null)
            {
                // The room code is sent in the Email field of the lookup entity for the duplicate
                // check.
                entityV.Email = _roomMaxState._room_code;
            }
            //查询宾客表里是否存在重复数据
            int v = ServiceConnect.UserConnect.ExistUGuestByNameAndCertNo(entityV);
            // Any count above zero counts as a duplicate, and the guest is not saved.
            if (v > 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "新增失败！该客户信息已存在！" });
                return false;
            }

            var flag = ServiceConnect.UserConnect.SaveUGuest(EditTuGuest);
            if (!flag)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                return flag;
            }
            else
            {
                // The room view is refreshed only when a room state exists. Unlike
                // UpdateGuestInfo, no blank room state is created here.
                if (_roomMaxState != null)
                {
                    MessageEx.RefreshRoomStateEx(_roomMaxState._room_code);
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                return flag;
            }
        }
        /// <summary>
        /// 新增宾客保存前验证
        /// </summary>
        public bool Validate()
        {
            if (!CheckAllInput())
            {
                return false;
            }
            //性别
            switch (SexModel.Id)
            {
                case 0:
                    EditTuGuest.Sex = 1;
                    break;
                case 1:
                    EditTuGuest.Sex = 1;
                    break;
                case 2:
                    EditTuGuest.Sex = 2;
                    break;
            }
            //民族
            EditTuGuest.Nation = SelectedNation.NationId;
            //证件类型
            if (CertModel != null)
            {
                EditTuGuest.CertType = CertModel.CertType;
            }
            var getPingyin = new GetPingyin();
            var _spell = getPingyin.Convert(EditTuGuest.Name, false);
            EditTuGuest.Spell = _spell;

            TUGuest entityV = new TUGuest();
            entityV.Name = EditTuGuest.Name;
            entityV.CertNo = EditTuGuest.CertNo;
            return true;
        }

        #endregion

        #region 绑定的数据源

        public List<SexModel> SexList
        {
            get
            {
                // Built once with ids 1 and 2. The Init switches rely on their order, index 0 for
                // id 1 and index 1 for id 2.
                if (this._sexList == null)
                {
                    this._sexList = new List<SexModel>();
                    this._sexList.Add(new SexModel() { Id = 1, Sex = Constants.XBN });
                    this._sexList.Add(new SexModel() { Id = 2, Sex = Constants.XBV });
                }
                return this._sexList;
            }
            set
            {
                this._sexList = value;
                this.RaisePropertyChanged("SexList");
            }
        }

        /// <summary>
        /// 绑定民族列表
        /// </summary>
        public ObservableCollection<NationInfo> NationList
        {
            get
            {
                if (this._NationList == null)
                {
                    // Stays empty until Init or InitGuestByRoom loads the nations.
                    this._NationList = new ObservableCollection<NationInfo>();
                }
                return this._NationList;
            }
            set
            {
                this._NationList = value;
                this.RaisePropertyChanged("NationList");
            }
        }

        /// <summary>
        /// 绑定选中民族
        /// </summary>
        public NationInfo SelectedNation
        {
            get
            {
                if (this._SelectedNation == null)
                {
                    // Never returns null, so UpdateGuestInfo, AddGuestInfo and Validate can read
                    // NationId without a check.
                    this._SelectedNation = new NationInfo();
                }
                return this._SelectedNation;
            }
            set
            {
                this._SelectedNation = value;
                this.RaisePropertyChanged("SelectedNation");
            }
        }

        /// <summary>
        /// 证件类型列表
        /// </summary>
        public List<CertModel> CertModelList
        {
            get
            {
                // Loaded once from the server's system constants of the certificate type group.
                // Each constant's SecondValue becomes the CertType code and its Name the display
                // text. The order returned decides the index mapping used in Init.
                if (this._certModelList == null)
                {
                    _certModelList = new List<CertModel>();

                    var v = new THSysConstant();
                    v.Type = Constants.ZJ;
                    var list = ServiceConnect.HotelConnect.SearchHSysConstant(v);
                    foreach (var item in list)
                    {
                        var tt = new Model.UserModels.CertModel();
                        tt.CertType = item.SecondValue;
                        tt.CertName = item.Name;
                        this._certModelList.Add(tt);
                    }
                }
                return this._certModelList;
            }
            set
            {
                this._certModelList = value;
                this.RaisePropertyChanged("CertModelList");
            }
        }

        /// <summary>
        /// Controls whether the name-suggestion list is open. TextChanged opens it and a blank name
        /// closes it.
        /// </summary>
        public bool IsOpenVm
        {
            get
            {
                return this._isOpenVm;
            }
            set
            {
                this._isOpenVm = value;
                this.RaisePropertyChanged("IsOpenVm");
            }
        }

        /// <summary>
        /// 绑定证件信息
        /// </summary>
        public TUGuest EditTuGuest
        {
            get
            {
                // Never returns null. A blank TUGuest is created before Init assigns one.
                return this._editTuGuest ?? (this._editTuGuest = new TUGuest());
            }
            set
            {
                this._editTuGuest = value;
                this.RaisePropertyChanged("EditTuGuest");
            }
        }

        public Visibility PictureVisibility
        {
            get
            {
                return _pictureVisibility;
            }
            set
            {
                _pictureVisibility = value;
                RaisePropertyChanged("PictureVisibility");
            }
        }
        /// <summary>
        /// 绑定选中的证件ID
        /// </summary>
        public CertModel CertModel
        {
            get
            {
                // Never returns null. The save methods still check CertModel for null before
                // copying CertType.
                if (this._certModel == null)
                {
                    this._certModel = new CertModel();
                }
                return this._certModel;
            }
            set
            {
                this._certModel = value;
                this.RaisePropertyChanged("CertModel");
            }
        }

        /// <summary>
        /// 绑定选中的性别ID
        /// </summary>
        public SexModel SexModel
        {
            get
            {
                if (this._sexModel == null)
                {
                    // A blank SexModel has Id 0, which the save methods store as sex 1.
                    this._sexModel = new SexModel();
                }
                return this._sexModel;
            }
            set
            {
                this._sexModel = value;
                this.RaisePropertyChanged("SexModel");
            }
        }

        /// <summary>
        /// 主宾客客照片
        /// </summary>
        public BitmapImage IdImage
        {
            get { return idImage; }

            set
            {
                idImage = value;
                RaisePropertyChanged("IdImage");
            }
        }

        #endregion

        #region Lambda 表达式
        /// <summary>
        /// Shows the missing-reader-file message and stops polling. It is invoked on the UI
        /// dispatcher from idTimer_Elapsed.
        /// </summary>
        private void ShowIdFileMissing()
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.IDFileNotExists });
            StopTimerBeforeClosed();
        }

        private bool IsSameSex(SexModel cc)
        {
            // True when the option's id equals the guest's stored Sex value.
            return cc.Id == EditTuGuest.Sex;
        }


        #endregion
    }
}
