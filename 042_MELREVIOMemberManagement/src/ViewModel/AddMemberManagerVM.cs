/*
 * Backs the form for creating a member together with that member's guest details. The constructor
 * loads the member-type and salesman dropdowns, each led by a "请选择" placeholder, and sets the card
 * expiry and sex defaults. On platform 1 it either starts a 5-second timer that polls an ID-card
 * reader or lets the user trigger reads by hand. Each read copies the card holder into
 * GuestModelItem and sets the sex radio pair. MakeMemberCard writes a card through the card
 * interface and logs the operation. StopTimerBeforeClosed must be called when the form closes, or
 * the timer keeps polling.
 */
using ALMERO.Common;
using ALMERO.Common.InterfaceFile.ID;
using ALMERO.Common.InterfaceFile.Mcard;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using log4net;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows;

namespace MELREVIO.MemberManagement.ViewModel
{
    public class AddMemberManagerVM : BaseViewModel
    {
        //读卡器在线自动读取身份证信息；否则手动读取
        private bool _IsAuto;
        /// <summary>
        /// Created only by GenerateTimer, so it stays null when auto-reading is off;
        /// StopTimerBeforeClosed tolerates that.
        /// </summary>
        private Timer ReaderTimer;
        /// <summary>
        /// Holds the user's BusinessSource, or 1 when that is null; only value 1 enables reader
        /// setup, and it selects ID interface 0 in OnTimedEvent.
        /// </summary>
        public Int16 plateform;

        private System.Windows.Visibility _IsAutoReader;
        public System.Windows.Visibility IsAutoReader
        {
            get { return _IsAutoReader; }
            set
            {
                _IsAutoReader = value;
                RaisePropertyChanged("IsAutoReader");
            }
        }

        private MemberModel _Member;
        /// <summary>
        /// 会员
        /// </summary>
        public MemberModel Member
        {
            // Created on first read, so bindings and the SelectMemberType setter never see null.
            get { return _Member ?? (_Member = new MemberModel()); }
            set
            {
                _Member = value;
                RaisePropertyChanged("MemberModelItem");
            }
        }
        private GuestModel _tuGuestModelItem;
        /// <summary>
        /// 宾客
        /// </summary>
        public GuestModel GuestModelItem
        {
            get { return _tuGuestModelItem ?? (_tuGuestModelItem = new GuestModel()); }
            set
            {
                _tuGuestModelItem = value;
                RaisePropertyChanged("GuestModelItem");
            }
        }


        private decimal _rechargeMoney;
        public decimal RechargeMoney
        {
            get
            {
                return _rechargeMoney;
            }
            set
            {
                _rechargeMoney = value;
                RaisePropertyChanged("RechargeMoney");
            }
        }

        private ObservableCollection<UsersModel> _UserList;
        public ObservableCollection<UsersModel> UserList
        {
            get
            {
                return _UserList;
            }
            set
            {
                _UserList = value;
                RaisePropertyChanged("UserList");
            }
        }

        private UsersModel _SelectedUser;
        public UsersModel SelectedUser
        {
            get { return _SelectedUser; }
            set { _SelectedUser = value; RaisePropertyChanged("SelectedUser"); }
        }

       
    
        private ObservableCollection<MemberTypeModel> _memberTypelList;
        //会员类型下拉框
        public ObservableCollection<MemberTypeModel> MemberTypelList
        {
            get
            {
                return _memberTypelList ?? (_memberTypelList = new ObservableCollection<MemberTypeModel>());
            }
            set
            {
                _memberTypelList = value;
                RaisePropertyChanged("MemberTypelList");
            }
        }

        private ALMERO.SvcModel.Member.MemberTypeModel _selectMemberType;
        //选中的类型
        public ALMERO.SvcModel.Member.MemberTypeModel SelectMemberType
        {
            // Falls back to an empty type, whose TypeCode is null, so readers never get null.
            get
            {
                if (_selectMemberType == null)
                {
                    _selectMemberType = new ALMERO.SvcModel.Member.MemberTypeModel();
                }
                return _selectMemberType;
            }
            set
            {
                // Every selection resets the expiry date: a real type adds its EffectiveTime in
                // months to now, while the placeholder (null TypeCode) gives 240 months, i.e. 20
                // years.
                _selectMemberType = value;
                //根据类型同步会员卡的截止日期
                if (_selectMemberType.TypeCode != null)
                {
                    Member.InvalidDate = DateTime.Now.AddMonths(Convert.ToInt32(_selectMemberType.EffectiveTime));
                }
                else
                {
                    Member.InvalidDate = DateTime.Now.AddMonths(240);
                }

                this.RaisePropertyChanged("SelectMemberType");
            }
        }
        private bool _isSex;
        public bool IsSex
        {
            get { return _isSex; }
            set
            {
                _isSex = value;
                RaisePropertyChanged("IsSex");
                // IsSex and IsSexGrid act as a radio pair: setting one true sets the other false,
                // and because false does not trigger the reverse, the setters do not loop.
                if (IsSex)
                {
                    IsSexGrid = false;
                }
            }
        }
        private bool _isSexGrid;
        public bool IsSexGrid
        {
            get { return _isSexGrid; }
            set
            {
                _isSexGrid = value;
                RaisePropertyChanged("IsSexGrid");
                if (IsSexGrid)
                {
                    IsSex = false;
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AddMemberManagerVM()
        {
            // Auto mode is the default; the platform-1 branch below may switch it off.
            _IsAuto = true;
            //读卡器配置
            plateform = Convert.ToInt16(StockUsers.GetStockUser().BusinessSource == null ? 1 : StockUsers.GetStockUser().BusinessSource);

            IsAutoReader = Visibility.Collapsed;
            UserList = new ObservableCollection<UsersModel>();
            SelectedUser = new UsersModel();

            // Only enabled member types (IsDisabled = 0) are offered.
            var typeList = SysConnect.SearchMemberTypeForList(new MemberTypeModel()
            {
                IsDisabled = 0
            });
            var mem = typeList.Where(x => x.TypeName != "散客").ToList();
            // The placeholder has no TypeCode, so selecting it takes the 240-month branch of
            // SelectMemberType.
            mem.Insert(0, new MemberTypeModel()
            {
                TypeName = "请选择",
            });
            MemberTypelList = new ObservableCollection<MemberTypeModel>(mem);

            // The first item always matches its own Id, so this selects the placeholder at index
            // 0.
            SelectMemberType = MemberTypelList.FirstOrDefault(x => x.Id == MemberTypelList[0].Id);
      
            UserList = UserConnect.SearchUserForList(
                new ALMERO.SvcModel.User.UsersModel {
                    HotelCode = StockUsers.GetStockUser().HotelCode, Salesman=1
                });
            // A placeholder with a null UserId heads the salesman list and is selected by default.
            UserList.Insert(0, new ALMERO.SvcModel.User.UsersModel() {
             Name="请选择"
            ,UserId=null
            });

            SelectedUser = UserList.First();
            // Setting IsSex true also clears IsSexGrid.
            IsSex = true;
            // Overwrites the expiry again after the placeholder selection; 20 years matches the
            // 240 months already set.
            Member.InvalidDate = DateTime.Now.AddYears(20);

            // Any other platform leaves manual reading hidden and starts no timer.
            if (plateform == 1)
            {
                //触发事件获取读卡器信息
                if (LocalConfigProperties.GetLocalSettingAutoReader() == "1" || string.IsNullOrEmpty(LocalConfigProperties.GetLocalSettingAutoReader()))
                {
                    _IsAuto = true;
                    IsAutoReader = Visibility.Collapsed;

                    // Auto-reading needs an ID reader type in local settings; without one no timer
                    // starts and nothing is read.
                    if (!string.IsNullOrWhiteSpace(LocalConfigProperties.GetLocalSettingIdReaderType()))
                        this.GenerateTimer();
                }
                else
                {
                    _IsAuto = false;
                    IsAutoReader = Visibility.Visible;
                }
            }
        }

        /// <summary>
        ///  制卡
        /// </summary>
         public bool MakeMemberCard(string cardno,  int isissue,out string uid)
        {
            // Returns false with a warning when the card interface file is missing or MakeCard
            // reports anything other than "Success"; warnings go through the dispatcher so calls
            // from non-UI threads work.
            string msgstr = null;
            uid = string.Empty;

            // Interface 0 is used when BusinessSource is null or 1, and interface 1 otherwise.
            var plat = 1;
            if (StockUsers.GetStockUser().BusinessSource == null ||
               StockUsers.GetStockUser().BusinessSource == 1)
            {
                plat = 0;
            }

            //判断是否有制卡接口文件（0金迪，1正方）
            if (!McardInterface.FileExists(plat))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    NotificationShow.ShowWarningBox(Constants.MemberFileNotExists);
                }));

                return false;
            }

            //制卡
            McardInterface.MakeCard(out msgstr, cardno, out uid);

            if (!msgstr.Equals("Success"))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    NotificationShow.ShowWarningBox(msgstr);
                }));
                return false;
            }

            // Both branches write the same detail text under big type "Y7"; only BusinessType
            // differs: "Y7-0" when isissue is 0, "Y7-1" otherwise.
            if (isissue == 0)  //2019/04/01 对应制卡增加日志
            {
                var log = new MELREVIO.Server.Models.User.TUCheckInLog();

                log.Name = StockUsers.GetStockUser().Name;
                log.BusinessType = "Y7-0";
                log.BusinessDetail = "会员日志(制会员卡成功:/卡号:" + cardno + "/操作时间：" + DateTime.Now + ")";
                log.Bigbusinesstype = "Y7";
                log.CreateTime = DateTime.Now;
                SysConnect.SaveUCheckInLog(log);
            }
            else
            {
                var log = new MELREVIO.Server.Models.User.TUCheckInLog();

                log.Name = StockUsers.GetStockUser().Name;
                log.BusinessType = "Y7-1";
                log.BusinessDetail = "会员日志(制会员卡成功:/卡号:" + cardno + "/操作时间：" + DateTime.Now + ")";
                log.Bigbusinesstype = "Y7";
                log.CreateTime = DateTime.Now;
                SysConnect.SaveUCheckInLog(log);
            }

            // Unlike the warnings above, the success box is shown directly and not through the
            // dispatcher.
            NotificationShow.ShowSuccessBox(Constants.SUCCESS);
            return true;
        }

        //手动读取
        public void ExecHandReader()
        {
            // Runs the same read as one timer tick, but on the calling thread.
            OnTimedEvent(null, null);
        }

        private void GenerateTimer()
        {
            ReaderTimer = new Timer();
            // Polls every 5000 ms; Elapsed fires on a thread-pool thread, so OnTimedEvent marshals
            // its message boxes to the UI dispatcher.
            ReaderTimer.Interval = 5000;
            ReaderTimer.Elapsed += OnTimedEvent;
            ReaderTimer.Start();
        }

        /// <summary>
        /// 根据身份证读写器设置读取身份证
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            try
            {
                string msgStr = null;
                var type = 1;
                // Platform 1 reads through ID interface 0; any other platform uses interface 1.
                if (plateform == 1)
                {
                    type = 0;
                }

                //判断是否有身份证接口文件（0：金迪，1：正方，2：山亚,3:IDR300）
                if (!IdInterface.FileExists(type))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        NotificationShow.ShowWarningBox("身份证接口文件不存在，请检查或重新下载！");
                    }));

                    // A missing interface file stops the timer after one warning, so the box does
                    // not reappear every 5 seconds.
                    StopTimerBeforeClosed();
                    return;
                }

                var b = IdInterface.ReadCard(out msgStr);
                // Fills the form only when the card has a certificate number and both name and
                // number differ from what is shown, so a card left on the reader is not re-applied
                // every tick.
                if (b.CertNo != null && b.Name != GuestModelItem.Name && b.CertNo != GuestModelItem.CertNo)
                {
                    GuestModelItem.Name = b.Name;
                    GuestModelItem.Sex = b.Sex;
                    GuestModelItem.CertNo = b.CertNo;
                    GuestModelItem.Birthday = b.Birthday;
                    GuestModelItem.Address = b.Address;
                    GuestModelItem.Photo = b.Photo;
                    GuestModelItem.Picture = b.Picture;
                    GuestModelItem.Nationality = b.Nationality;
                    GuestModelItem.Nation = b.Nation;

                    // A missing sex or code 1 selects IsSex; any other code selects IsSexGrid.
                    if (GuestModelItem.Sex == null || GuestModelItem.Sex == 1)
                        IsSex = true;
                    else IsSexGrid = true;
                }
            }
            catch (Exception o)
            {
                // Any failure in a read is only logged, so one bad read does not stop later timer
                // ticks.
                ILog log = LogManager.GetLogger(typeof(AddMemberManagerVM));
                log.Error(o.Message);
            }
        }

        //在窗体关闭的时候关闭掉计时器事件
        public void StopTimerBeforeClosed()
        {
            // Does nothing when no timer was created or it is already stopped, so calling it twice
            // is harmless.
            if (ReaderTimer != null && ReaderTimer.Enabled)
            {
                ReaderTimer.Stop();
                ReaderTimer.Enabled = false;
                ReaderTimer.Dispose();
            }
        }
    }
}
