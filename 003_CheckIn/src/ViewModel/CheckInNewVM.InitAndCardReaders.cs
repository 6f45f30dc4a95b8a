/*
 * Sets up the check-in view model's defaults and polls two card readers, then loads guest photos
 * and places guests read from cards into check-in rows. CommonInit fills the selection lists and
 * default values, and starts a background thread for the authorization flag. It also starts an
 * ID-card timer, a member-card timer, or both, depending on local settings. The timer handlers run
 * off the UI thread and marshal their message and rebinding work through
 * Application.Current.Dispatcher.Invoke. An ID card read can pass through GetSameControl and
 * GetMoereRoom before ResetBind. StopTimerBeforeClosed and StopTimer shut the two timers down.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Common;
using Common.Event;
using Common.InterfaceFile;
using Common.InterfaceFile.ID;
using Common.CommBusiness;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using Model.UserModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Common.ViewModelBase;
using Common.Control;
using MELREVIO.Server.Common;
using Constants = Common.Constants;
using ALMERO.SvcModel;
using System.Data;
using MELREVIO.Server.Models;
using MELREVIO.Shared.Utils;

namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM : BaseViewModel
    {
        /// <summary>
        /// 初始化属性数据
        /// </summary>
        private void CommonInit()
        {
            IsBreakFast = true;
            commEventMain.GetInUseEventMain(DateTime.Now);

            // Single() throws unless exactly one "C-LCRZ" constant exists for the current user's
            // hotel, so a missing or duplicated setting aborts initialization here.
            lcCheckInTime = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { HotelCode = ((THUser)User.GetUser()).HotelCode, Code = "C-LCRZ" }).Single().FirstValue;
            // The authorization lookup runs on its own background thread so it does not hold up
            // the rest of the setup. CreditInNetSignFlag is filled in later, so code that runs
            // right after CommonInit cannot count on it being set.
            configThread = new Thread(GetAuthorizedConfig);
            configThread.IsBackground = true;
            configThread.Priority = ThreadPriority.Highest;
            configThread.Start();

            // A null cert type selects the first entry. Otherwise the stored numeric string is the
            // list index, so "2" selects CertTypeList[2]. A non-numeric value throws in
            // Convert.ToInt16.
            if (MainGuest.CertType == null)
                SelectedCertType = CertTypeList[0];
            else
                SelectedCertType = CertTypeList[(int)Convert.ToInt16(MainGuest.CertType)];

            // A null sex or a value of 1 maps to SexList[0], and 2 maps to SexList[1]. Any other
            // value leaves SelectedSex as it was.
            if (!MainGuest.Sex.HasValue)
                SelectedSex = SexList[0];
            else
                if (MainGuest.Sex == 1)
                    SelectedSex = SexList[0];
                else if (MainGuest.Sex == 2)
                    SelectedSex = SexList[1];

            if (CallLevelList.Any())
                SelectedCallLevel = CallLevelList[0];

            UserList = CommonFun.GetAllUserByHotel();
            // Receptionists are the users whose IsReceptionist flag equals 1.
            ReUserList = UserList.Where(x => x.IsReceptionist == 1).ToObservableCollection();

            NationList = CommonFun.InitNation();
            SelectedNation = NationList.FirstOrDefault();

            if (UserList.Count > 0 && UserList != null)
                SelectedBlackUser = UserList.Where(x => x.UserId == ((THUser)User.GetUser()).UserId).FirstOrDefault();

            MaleObc = CommonFun.GetTeamMaleTemplate();

            if (MaleObc.Count > 0 && MaleObc != null)
                SelectTuMale = MaleObc[0];

            // With no customer code, the guest source defaults to Constants.KYSK.
            if (SelectedCustomer.CustomerCode == null)
                GuestSource = Constants.KYSK;


            // A CheckInType of 0 is treated as unset and becomes 1. Any other value keeps its type
            // and recomputes the price code, the check-in standard and the out time.
            if (CheckInType == 0)
                CheckInType = 1;
            else
            {
                InitRoomPirceCode();
                ResetCheckinStand();
                ResetOuttime();
            }
            if (CheckInChannel == null)
                CheckInChannel = Constants.BRSK;

            DayNum = 1;

            // A setting of "1", or an empty setting, turns on automatic reading and hides the
            // manual reader control. Any other value shows the control and starts no ID timer.
            if (LocalConfigProperties.GetLocalSettingAutoReader() == "1" || string.IsNullOrEmpty(LocalConfigProperties.GetLocalSettingAutoReader()))
            {
                _isAuto = true;
                IsAutoReader = Visibility.Collapsed;
            }
            else
            {
                IsAutoReader = Visibility.Visible;
                _isAuto = false;
            }

            // The ID-card timer starts only when a reader library name is configured and automatic
            // mode is on.
            if (!string.IsNullOrEmpty(_dllName) && _isAuto)
            {
                GenerateTimer();
            }
            // The member-card timer depends only on a member library name being configured, not on
            // the automatic-reader setting.
            if (!string.IsNullOrEmpty(_memberdll))
            {
                MemberReaderTimer();
            }
        }

        private void GetAuthorizedConfig()
        {
            try
            {
                // Runs on configThread. A failure is only logged, so CreditInNetSignFlag keeps its
                // previous value.
                CreditInNetSignFlag = CommonFun.GetAuthorizedConfig();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        #region 读卡器
        /// <summary>
        /// 创建身份证读卡timer
        /// </summary>
        private void GenerateTimer()
        {
            _idReaderTimer = new System.Timers.Timer();
            // The setting is read as seconds and converted to milliseconds, so "5" gives 5000 ms.
            // An empty setting gives 3000 ms, and a non-numeric one throws in int.Parse.
            int ls_time = string.IsNullOrEmpty(LocalConfigProperties.GetLocalSettingTime().Trim()) ? 3000 : int.Parse(LocalConfigProperties.GetLocalSettingTime().Trim()) * 1000;
            _idReaderTimer.Interval = ls_time;//设置秒执行一次事件
            // System.Timers.Timer repeats by default, so the reader is polled on every interval
            // until StopTimerBeforeClosed stops it.
            _idReaderTimer.Elapsed += new System.Timers.ElapsedEventHandler(idTimer_Elapsed);
            _idReaderTimer.Start();
        }

        /// <summary>
        /// 创建会员卡读卡timer
        /// </summary>
        private void MemberReaderTimer()
        {
            _memberReaderTimer = new System.Timers.Timer();
            // The member card is polled every 2 seconds, with no configurable interval.
            _memberReaderTimer.Interval = 2000;//设置秒执行一次事件
            _memberReaderTimer.Elapsed += new System.Timers.ElapsedEventHandler(_memberReaderTimer_Elapsed);
            _memberReaderTimer.Start();
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, so message boxes and rebinding are pushed to the
        /// UI thread through the dispatcher. Each return inside a dispatcher lambda leaves only
        /// that lambda, which is why another return follows each Invoke.
        /// </summary>
        void _memberReaderTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                string errmsg = null;
                TUGuest getguest = new TUGuest();
                // Reading happens only while lockmember is "1". Otherwise the first tick stops the
                // member timer.
                if (lockmember == "1")
                {
                    if (!Common.InterfaceFile.Mcard.McardInterface.FileExists())
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.MemberFileNotExists });
                            StopTimer();
                            return;
                        }));
                        return;
                    }
                    string cardNo = Common.InterfaceFile.Mcard.McardInterface.ReadCard(out errmsg);
                    // Any result other than "Success" is ignored, and the next tick tries again.
                    if (errmsg.Equals("Success"))
                    {
                        ObservableCollection<TUMember> model = ServiceConnect.UserConnect.SearchUMember(new TUMember { CardNo = cardNo });
                        // With no matching member, a message is shown and polling stops.
                        if (model.Count <= 0)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "没有会员信息！" });
                                StopTimer();
                                return;
                            }));
                            return;
                        }
                        // Member states 2 and 3 are rejected, matching the message about lost or
                        // cancelled cards, and polling stops.
                        if (model.First().MemberState == 2 || model.First().MemberState == 3)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "该会员卡已挂失或者注销！" });
                                StopTimer();
                                return;
                            }));
                            return;
                        }
                        // First() throws if the member's archive has no guest. The catch below
                        // then stops the timer and shows the exception text.
                        getguest = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = model.First().ArchivesNo }).First();
                        MainGuest = getguest;

                        // The member's archive, account number and member type become the selected
                        // customer, with customer type "1".
                        SelectedCustomer.ArchivesNo = model.First().ArchivesNo;
                        SelectedCustomer.CustomerType = "1";
                        SelectedCustomer.CustormerName = getguest.Name;
                        SelectedCustomer.CustomerCode = model.First().AccNo;
                        SelectedCustomer.TypeCode = model.First().MemberType;
                        // For a black-listed guest, the user who created the black-list entry is
                        // preselected.
                        if (MainGuest.Black == 1)
                        {
                            SelectedBlackUser = UserList.Where(cc => cc.UserId == MainGuest.BlackCreater).FirstOrDefault();
                        }
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // Mode 1 is passed to ResetBind for member-card reads, and mode 0 is
                            // passed for ID-card reads.
                            ResetBind(getguest, 1);
                            return;
                        }));
                    }

                }
                else
                {
                    StopTimer();
                }

            }
            catch (Exception ex)
            {
                // Any failure stops member polling, so a single bad read ends automatic reading
                // until the timer is created again.
                StopTimer();
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
            }


        }

        /// <summary>
        /// 身份证读卡执行
        /// </summary>
        void idTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                string errmsg = null;

                // Without the ID reader interface file, a message is shown and the ID timer is
                // stopped.
                if (!IdInterface.FileExists())
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.IDFileNotExists });
                        StopTimerBeforeClosed();
                        return;
                    }));
                    return;
                }
                // The mobile number is kept before the card data overwrites MainGuest, and it is
                // passed to AccurateSearchGuestInfo later.
                string u_tell = MainGuest.Mobile; //保存身份证替换前的手机号码以用
                TUGuest getguest = IdInterface.ReadCard(out errmsg);
                if (getguest != null)
                {
                    // A sex of 0 from the card becomes 2, so it maps to SexList[1] like other
                    // female values.
                    if (getguest.Sex == 0)
                    {
                        getguest.Sex = 2;
                    }
                }

                // Nothing happens unless a card with a certificate number was read. An empty read
                // just waits for the next tick.
                if (getguest != null && getguest.CertNo != null)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Card data replaces the main guest's data unless replacement is disabled.
                        // The mobile number is copied only when the card supplies a non-blank one,
                        // so an existing number survives.
                        if (!CommonFun.DisableGuestInfoReplace())
                        {
                            MainGuest.Name = getguest.Name;
                            MainGuest.CertNo = getguest.CertNo;
                            MainGuest.Nation = getguest.Nation;
                            MainGuest.Sex = getguest.Sex;

                            if (!string.IsNullOrWhiteSpace(getguest.Mobile))
                            {
                                MainGuest.Mobile = getguest.Mobile;
                            }
                            if (MainGuest.Name == null)
                            {
                                // Without a name, the link to an archived customer is dropped.
                                SelectedCustomer.ArchivesNo = null;
                            }
                            if (MainGuest != null)
                            {
                                // The old photo is cleared so it is not shown with the new card
                                // data.
                                MainGuest.Photo = null;
                            }
                        }

                        // The same-certificate check and the filling of rows run only when no
                        // member-card library is configured.
                        if (string.IsNullOrEmpty(_memberdll))
                        {
                            if (GetSameControl(getguest))
                            {
                                // A rejected duplicate skips both the row filling and the
                                // rebinding.
                                return;
                            }

                            GetMoereRoom(getguest);
                        }
                        ResetBind(getguest, 0);

                        CommonFun.AccurateSearchGuestInfo(getguest.CertNo, u_tell);
                    }));
                }

            }
            catch (Exception ex)
            {
                log.Error(ex.Message + "----" + ex);
            }
        }
        #endregion

        #region 通过id获取客户的信息

        /// <summary>
        /// 获取主宾客相片
        /// </summary>
        private void GetMainGuestImage()
        {
            // An empty photo array is turned into null and nothing is shown. A non-empty one is
            // decoded into IdImage on the UI thread.
            if (MainGuest.Photo != null)
            {
                if (MainGuest.Photo.Length == 0)
                {
                    MainGuest.Photo = null;
                    return;
                }
                // The stream is not closed because the BitmapImage reads from it.
                MemoryStream ms = new MemoryStream(MainGuest.Photo);
                ms.Seek(0, SeekOrigin.Begin);
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Photo is checked again inside the dispatcher call, since it can change
                    // before the UI thread runs the lambda.
                    if (MainGuest.Photo != null)
                    {
                        bitimage = new BitmapImage();
                        bitimage.BeginInit();
                        bitimage.StreamSource = ms;
                        bitimage.EndInit();

                        IdImage = bitimage;
                        bitimage = null;
                    }
                    return;
                }));
            }
        }

        /// <summary>
        /// 从系统获取宾客信息
        /// </summary>
        public void GetMainGuestImageBySystem(long id)
        {
            // Sex 0 or 2 selects SexList[1], and anything else selects SexList[0]. This differs
            // from CommonInit, where an unknown value leaves the selection unchanged.
            SelectedSex = MainGuest.Sex == null ? SexList[0] : ((MainGuest.Sex == 0 || MainGuest.Sex == 2) ? SexList[1] : SexList[0]);
            // First() throws if no nation has the guest's Nation id.
            SelectedNation = MainGuest.Nation == null ? NationList[0] : NationList.Where(p => p.NationId == MainGuest.Nation).First();

            if (MainGuest.Black == 1)
            {
                SelectedBlackUser = UserList.Where(cc => cc.UserId == MainGuest.BlackCreater).FirstOrDefault();
            }

            // A null blob leaves the current photo in place, so a photo set earlier can still be
            // shown.
            byte[] bytePhoto = ServiceConnect.HotelConnect.SearchBlobFile("t_u_guest", id, "宾客相片");
            if (bytePhoto != null)
            {
                MainGuest.Photo = bytePhoto;
            }
            if (MainGuest.Photo != null)
            {
                // An empty array returns without being set to null, unlike in GetMainGuestImage.
                if (MainGuest.Photo.Length == 0)
                {
                    return;
                }
                MemoryStream ms = new MemoryStream(MainGuest.Photo);
                ms.Seek(0, SeekOrigin.Begin);
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    bitimage = new BitmapImage();
                    bitimage.BeginInit();
                    bitimage.StreamSource = ms;
                    bitimage.EndInit();

                    IdImage = bitimage;
                    bitimage = null;
                    return;
                }));
            }
        }
        #endregion

        /// <summary>
        /// 验证单同房
        /// </summary>
        /// <returns></returns>
        private bool GetSameControl(TUGuest tugest)
        {
            // Duplicates are checked only when same-room control is enabled. Otherwise every guest
            // is accepted.
            if (HousekeepSetControl.SameRoomControl())
            {
                // Rejects a certificate already present in CheckInList, but only when the list has
                // more than one row. With a single row, a duplicate is never rejected.
                if (CheckInList.Where(p => p.TuGest.CertNo == tugest.CertNo).Count() > 0 && CheckInList.Count() > 1)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "同一证件只能入住一间房" });
                        return;
                    }));
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This variant rejects a blank certificate number, and rejects a number that appears in
        /// more than one row. For example, two rows with the same number return true, while one row
        /// returns false.
        /// </summary>
        private bool GetSameControlagain(TUGuest tugest)
        {
            if (HousekeepSetControl.SameRoomControl())
            {
                var item = CheckInList.Where(p => p.TuGest.CertNo == tugest.CertNo);
                if (string.IsNullOrWhiteSpace(tugest.CertNo) || item.Count() > 1)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "同一证件只能入住一间房" });
                        return;
                    }));
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Stops and disposes the ID-card timer, but only while it is enabled. The field is not
        /// cleared.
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

        /// <summary>
        /// Stops and disposes the member-card timer. It is called both from dispatcher lambdas and
        /// from the timer thread's catch block.
        /// </summary>
        public void StopTimer()
        {
            if (_memberReaderTimer != null && _memberReaderTimer.Enabled)
            {
                _memberReaderTimer.Stop();
                _memberReaderTimer.Enabled = false;
                _memberReaderTimer.Dispose();
            }
        }

        /// <summary>
        /// 身份证读取自动赋值操作（新增）
        /// </summary>
        private void GetMoereRoom(TUGuest getguest)
        {
            int allcount = SelectCheckInLists.Count;
            // The archived guest's mobile number replaces the one from the card, even when the
            // archived number is empty.
            TUGuest tugest = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { Name = getguest.Name, CertNo = getguest.CertNo }).FirstOrDefault();
            if (tugest != null)
            {
                getguest.Mobile = tugest.Mobile;
            }
            #region 单间操作
            // When rows are selected, the card fills the first selected row that lacks a
            // certificate number or a name. One card fills at most one row.
            if (allcount > 0)
            {
                for (int i = 0; i < allcount; i++)
                {
                    if (string.IsNullOrEmpty(SelectCheckInLists[i].TuGest.CertNo) || string.IsNullOrEmpty(SelectCheckInLists[i].TuGest.Name))
                    {
                        SelectCheckInLists[i].TuGest = getguest;
                        SelectCheckInLists[i].TuGest.CertType = "0";
                        SelectCheckInLists[i].TuOrder.CredNo = getguest.CertNo;
                        SelectCheckInLists[i].TuOrder.Name = getguest.Name;
                        SelectCheckInLists[i].TuGest.Mobile = getguest.Mobile;
                        return;
                    }
                }

            }
            #endregion
            #region 多间操作
            else
            {
                int count = CheckInList.Count();
                for (int i = 0; i < count; i++)
                {
                    // Rows after the first are filled only if the row before them already has a
                    // certificate number, so rows fill in order. With rows [filled, empty, empty],
                    // row 1 is chosen.
                    if (i >= 1)
                    {
                        if ((string.IsNullOrEmpty(CheckInList[i].TuGest.CertNo) || string.IsNullOrEmpty(CheckInList[i].TuGest.Name))
                            && (!string.IsNullOrEmpty(CheckInList[i - 1].TuGest.CertNo)))
                        {
                            CheckInList[i].TuGest = getguest;
                            CheckInList[i].TuGest.CertType = "0";
                            CheckInList[i].TuOrder.CredNo = getguest.CertNo;
                            CheckInList[i].TuOrder.Name = getguest.Name;
                            CheckInList[i].TuGest.Mobile = getguest.Mobile;
                            return;
                        }
                    }
                    else
                    {
                        // The first row is filled when it is empty, but unlike the later rows its
                        // mobile number is not copied.
                        if (string.IsNullOrEmpty(CheckInList[i].TuGest.CertNo) || string.IsNullOrEmpty(CheckInList[i].TuGest.Name))
                        {
                            CheckInList[i].TuGest = getguest;
                            CheckInList[i].TuGest.CertType = "0";
                            CheckInList[i].TuOrder.CredNo = getguest.CertNo;
                            CheckInList[i].TuOrder.Name = getguest.Name;
                            return;
                        }
                    }
                }

            }
            #endregion

        }

        /// <summary>
        /// 更换房间时的数据初始化
        /// </summary>
        /// <param name="chenkInRoom"></param>
        private void InitWithRoom(CheckInRoomModel chenkInRoom)
        {
            // CommonInit runs first so that the lists and defaults exist before the room row uses
            // them.
            CommonInit();

            if (!string.IsNullOrEmpty(chenkInRoom.RoomCode))
            {
                // The new row is edited through index 0, so it is the row that gets the room data
                // only when CheckInList was empty.
                CheckInList.Add(new CTUCheckIn(_isAuto));
                CheckInList[0].TrRoom.RoomCode = chenkInRoom.RoomCode;
                CheckInList[0].TrRoom.RoomNo = chenkInRoom.RoomNo;
                CheckInList[0].TrRoom.RoomTypeCode = chenkInRoom.RoomTypeCode;
                CheckInList[0].RoomTypeName = chenkInRoom.RoomType;

                // Looks up guest data by room number, passing 0 as the second argument.
                GetGuestInofobyPolice(chenkInRoom.RoomNo, 0);
            }
            if (CheckInList.Any())
            {
                // The main guest is attached to the first row. Prices are then recomputed for
                // every row, with false passed to ResetRoomPrice.
                CheckInList[0].TuGest = MainGuest;
                foreach (var item in CheckInList)
                {
                    ResetRoomPrice(item, false);
                }
            }
            // Batch check-in is set up for the row given by SelectedCheckInIndex.
            InitBatchCheckIn(SelectedCheckInIndex);

        }

    }
}
