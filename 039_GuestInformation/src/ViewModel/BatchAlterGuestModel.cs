/*
 * Loads every guest record under a given relano, lets the user edit them one at a time, and saves
 * the whole list back in one batch call. Init wraps each server record in a TuGuestRoomInfo for
 * SelectedGuestList, picks the guest of the current room as SelectedGuest, and stores a Copy of
 * the list in AlterGuestList as a baseline that GetAlterGuestInfo compares against through the
 * reflective CompareType. When an ID reader type is configured, either a System.Timers.Timer polls
 * the card reader or a manual command triggers the same read, and each successful read overwrites
 * SelectedGuest. ExecAlter and ExecSave stop that timer before opening the detail dialog or
 * closing the view, and ExecAlter builds a new one afterwards when auto mode is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuestInformation.View;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.Common;
using Common;
using Common.Event;
using ID = Common.InterfaceFile.ID;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using GuestInformation.ViewModel;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Windows;

namespace GuestInformation.ViewModel
{
    /// <summary>
    /// 批量修改客人信息ViewModel
    /// </summary>
    public class BatchAlterGuestModel : BaseViewModel
    {
         #region 足迹新加对象

        /// <summary>
        /// 对象(云证通识别)
        /// </summary>
        private System.Timers.Timer _idReaderTimer;
        /// <summary>
        /// 是否自动读取识别 
        /// </summary>
        private bool _isAuto = true;
        /// <summary>
        /// 获取当前的DLLName
        /// </summary>
        private string _dllName = LocalConfigProperties.GetLocalSettingIdReaderType();
        /// <summary>
        /// 读卡器是否阅度卡器
        /// </summary>
        private Visibility _IsAutoReader = Visibility.Collapsed;
        #endregion
        /// <summary>
        /// 房间状态
        /// </summary>
        private RoomMaxStateModel _roomMaxState;
        /// <summary>
        /// 房间客人实体
        /// </summary>
        private MELREVIO.Server.Models.User.TuGuestByRoom _guestRoom;
       
        /// <summary>
        /// Guest being edited. The card reader, ExecAlter and ExecSelectedSex all write into this
        /// entry, which Init takes from SelectedGuestList, so edits land in that list's object.
        /// </summary>
        private TuGuestRoomInfo _selectedGuest;

        /// <summary>
        /// Working list bound to the view. Its entries are edited in place, and ExecSave sends all
        /// of them to SaveGuestByBatch, changed or not.
        /// </summary>
        private ObservableCollection<TuGuestRoomInfo> _selectedGuestList;

        /// <summary>
        /// Baseline taken right after loading. GetAlterGuestInfo matches its entries to
        /// SelectedGuestList by OrderNo to find which guests changed.
        /// </summary>
        private ObservableCollection<TuGuestRoomInfo> _alterGuestList;

        /// <summary>
        /// Re-entry flag for idTimer_Elapsed: 1 while a card read runs, 0 otherwise. A tick that
        /// fires during a slow read sees 1 and returns at once instead of reading the card a second
        /// time.
        /// </summary>
        private int inTimer;
        /// <summary>
        /// Initializes a new instance of the BatchAlterGuestModel class.
        /// </summary>
        public BatchAlterGuestModel(string relano,RoomMaxStateModel roomstate)
        {
            // All loading happens here, so the service call runs and the reader timer may start as
            // soon as the model is created.
            Init(relano,roomstate);
        }
        public void Init( string relano, RoomMaxStateModel roomstate)
        {
   
            // Each returned record must carry a TuGuest, because its Sex is read in the loop
            // below.
            var tempGuestList = MELREVIO.Client.Services.ServiceConnect.UserConnect.GetGuestInfoByRoom(relano);
            ObservableCollection<TuGuestRoomInfo>  templist = new ObservableCollection<TuGuestRoomInfo>();
            _roomMaxState = roomstate;

            foreach (var temp in tempGuestList)
            {
                var tempone = new TuGuestRoomInfo();
                tempone.TuGuestRoom = temp;
                //性别
                tempone.SexModel = tempone.SexList.Where(cc => cc.Id == temp.TuGuest.Sex).FirstOrDefault();
                templist.Add(tempone);
            }
            // SelectedGuest is chosen next with First, which throws when no loaded guest has a
            // RoomNum equal to roomstate._room_no.
            SelectedGuestList = templist;
            //多个在住返回第一个找到的
            SelectedGuest = SelectedGuestList.Where(cc => cc.TuGuestRoom.RoomNum == roomstate._room_no).First();
            // Taken after SelectedGuest is set, so the baseline holds the loaded values. Later
            // edits change SelectedGuestList only.
            AlterGuestList = SelectedGuestList.Copy<ObservableCollection<TuGuestRoomInfo>>();
             // Without a configured reader type, no timer is created and IsAutoReader stays
             // Collapsed.
             if (!string.IsNullOrEmpty(_dllName))
            {
                // A setting of "1" and an empty setting both mean automatic reading. Any other
                // value selects manual mode.
                if (LocalConfigProperties.GetLocalSettingAutoReader() == "1" || string.IsNullOrEmpty(LocalConfigProperties.GetLocalSettingAutoReader()))
                {
                    //自动识别
                    _isAuto = true;
                    // Automatic mode hides the manual read control and lets the timer poll the
                    // reader.
                    IsAutoReader = Visibility.Collapsed;
                    GenerateTimer();
                }
                else
                {
                    _isAuto = false;
                    // Manual mode shows the control bound to HandReaderCommand and starts no
                    // timer.
                    IsAutoReader = System.Windows.Visibility.Visible;
                }
            }
        }

        public void AddSelectedToList()
        {
 
        }

        #region 绑定数据

        /// <summary>
        /// 保存修改客人信息
        /// </summary>
        public DelegateCommand<object> AlterGuestInfo
        {
            get
            {
                // A new command object is built on every get. CanExecAlter always returns true, so
                // the command is never disabled.
                return new DelegateCommand<object>(ExecAlter, CanExecAlter);
            }
        }
      
        /// <summary>
        /// 保存修改客人信息
        /// </summary>
        public DelegateCommand<object> SaveGuestInfoRoom
        {
            get
            {
                // Shares CanExecAlter with AlterGuestInfo but runs ExecSave.
                return new DelegateCommand<object>(ExecSave, CanExecAlter);
            }
        }
        #endregion

        #region 私有方法
         /// <summary>
         /// Bound to the visibility of the manual read control. Init sets it from the auto-reader
         /// setting.
         /// </summary>
         public System.Windows.Visibility  IsAutoReader
        {
            get
            {
                return this._IsAutoReader;
            }
            set
            {
                this._IsAutoReader = value;
                RaisePropertyChanged("IsAutoReader");
            }
        }
        /// <summary>
        /// 手动操作读卡器
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand HandReaderCommand
        {
            get
            {
                // Runs the same read routine the timer uses, passing null sender and args.
                // idTimer_Elapsed never reads either argument.
                return new DelegateCommand(ExecHandReader, CanExecHandReader);
            }
        }
        private bool CanExecHandReader()
        {
            return true;
        }
        private void ExecHandReader()
        {
            idTimer_Elapsed(null, null);
        }
      
        public MELREVIO.Server.Models.User.TuGuestByRoom GuestRoom
        {
            get
            {
                // Creates an empty record on first read, so bindings never get null. Init does not
                // assign this property.
                return this._guestRoom ?? (this._guestRoom = new MELREVIO.Server.Models.User.TuGuestByRoom());
            }
            set
            {
                this._guestRoom = value;
                RaisePropertyChanged("GuestRoom");
            }
        }

        public TuGuestRoomInfo SelectedGuest
        {
            get
            {
                // Falls back to an empty TuGuestRoomInfo until Init assigns the room's guest.
                return this._selectedGuest ?? (this._selectedGuest = new TuGuestRoomInfo());
            }
            set
            {
                this._selectedGuest = value;
                RaisePropertyChanged("SelectedGuest");
            }
        }

        public ObservableCollection<TuGuestRoomInfo> SelectedGuestList
        {
            get
            {
                // Unlike AlterGuestList, this getter returns null until Init assigns the list.
                return this._selectedGuestList;
            }
            set
            {
                this._selectedGuestList = value;
                RaisePropertyChanged("SelectedGuestList");
            }
        }

        public ObservableCollection<TuGuestRoomInfo> AlterGuestList
        {
            get
            {
                return this._alterGuestList ??( this._alterGuestList = new ObservableCollection<TuGuestRoomInfo>());
            }
            set
            {
                this._alterGuestList = value;
                RaisePropertyChanged("AlterGuestList");
            }
        }
        /// <summary>
        /// Returns the records in SelectedGuestList whose TuGuest differs from the baseline record
        /// with the same OrderNo. For example, if three guests are loaded and only the second one's
        /// Name is edited, CompareType reports a difference for that pair only, and the result
        /// holds that single record.
        /// </summary>
        private List<MELREVIO.Server.Models.User.TuGuestByRoom> GetAlterGuestInfo()
        {
            List<MELREVIO.Server.Models.User.TuGuestByRoom> oldlist = new List<MELREVIO.Server.Models.User.TuGuestByRoom>();
            List<MELREVIO.Server.Models.User.TuGuestByRoom> newlist = new List<MELREVIO.Server.Models.User.TuGuestByRoom>();
            List<MELREVIO.Server.Models.User.TuGuestByRoom> resultlist = new List<MELREVIO.Server.Models.User.TuGuestByRoom>();
            oldlist = AlterGuestList.Select(cc => cc.TuGuestRoom).ToList();
            newlist = SelectedGuestList.Select(cc => cc.TuGuestRoom).ToList();
            for (int i = 0; i < newlist.Count;i++)
            {
                MELREVIO.Server.Models.User.TuGuestByRoom temp = new MELREVIO.Server.Models.User.TuGuestByRoom();
                temp = newlist[i];
                MELREVIO.Server.Models.User.TuGuestByRoom old = new MELREVIO.Server.Models.User.TuGuestByRoom();
                // First needs a baseline record with the same OrderNo for every current record. It
                // throws if one is missing.
                old = oldlist.Where(cc => cc.OrderNo == temp.OrderNo).First();
                // CompareType returns true for equal objects, so only differing guests are added.
                if (!CompareType(temp.TuGuest, old.TuGuest))
                {
                    resultlist.Add(newlist[i]);
                }
                
            }
            return resultlist;
        }
        /// <summary>
        /// Compares two byte arrays element by element. A null on either side, including both,
        /// counts as different, and so does a length mismatch. For example, {1,2} against {1,3}
        /// stops at index 1 and returns false.
        /// </summary>
        private bool CompareByteArray(byte[] b1, byte[] b2)
        {
            bool result = true;
            if (b1 == null || b2 == null)
            {
                result = false;
                return result;
            }
            if (b1.Length != b2.Length)
            {
                result = false;
            }
            else
            {
                for (int t = 0; t < b1.Length; t++)
                {
                    if (b1[t] != b2[t])
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Reflective equality check. It returns false when the runtime types differ or when no
        /// public property remains besides ExtensionData. Otherwise it walks the properties
        /// pairwise and returns false at the first difference, true if none is found.
        /// </summary>
        private bool CompareType<T>(T oneT,T twoT)
        {
            bool result = true;
            //类型先直接判断,如果类型相等后面才可比较
            Type type1 = oneT.GetType();
            Type type2 = twoT.GetType();
            if (!type1.Equals(type2))
            {
                return false;
            }
            //获得属性
            PropertyInfo[] type1Properties = type1.GetProperties();
            PropertyInfo[] type2Properties = type2.GetProperties();

            //去除扩展属性
            type1Properties = type1Properties.Where(cc => cc.Name != "ExtensionData").ToArray();
            type2Properties = type2Properties.Where(cc => cc.Name != "ExtensionData").ToArray();

            // A type with no remaining properties is treated as unequal, not equal.
            if (type1Properties.Length == 0 || type2Properties.Length == 0)
            {
                return false;
            }
            //属性数量判断
            if (! type1Properties.Length.Equals(type2Properties.Length))
            {
                return false;
            }
            // Properties are paired by index, and both arrays come from the same Type.
            for (int i = 0; i < type1Properties.Length; i++)
            {
                string name1 = type1Properties[i].Name;
                string name2 = type2Properties[i].Name;
                //获得属性值
                object value1 = type1Properties[i].GetValue(oneT, null);
                object value2 = type2Properties[i].GetValue(twoT, null);
                //下面都是属性比较
                if (name1.Equals("_photo") && name2.Equals("_photo"))
                {
                    result = CompareByteArray((byte[])value1, (byte[])value2);
                    if (!result)
                    {
                        break;
                    }
                    else 
                    {
                        continue;
                    }
                }
                // Value types and strings are compared with Equals. Two nulls count as equal, and
                // a single null counts as a difference.
                if (type1Properties[i].PropertyType.IsValueType || type1Properties[i].PropertyType.Name.StartsWith("String"))
                {
                    if (type2Properties[i].PropertyType.IsValueType || type2Properties[i].PropertyType.Name.StartsWith("String"))
                    {
                        if (name1.Equals(name2))
                        {
                            if (value1 != null)
                            {
                                if (value2 != null)
                                {
                                    if (value1.Equals(value2))
                                    {
                                        continue;
                                    }
                                    else 
                                    {
                                        result = false;
                                        break;
                                    }
                                }
                                else 
                                { 
                                    result = false;
                                    break;
                                }
                            }
                            else
                            {
                                if (value2 == null)
                                {
                                    continue;
                                }
                                else 
                                {
                                    result = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            result = false;
                            break;
                        }

                    }
                }
                //以下继续递进
                bool redo = CompareType(value1, value2);
                if (!redo)
                {
                    result = redo;
                    break;
                }               
            }
            return result;
        }
        /// <summary>
        /// Sends every guest in SelectedGuestList to SaveGuestByBatch, refreshes the affected
        /// rooms, shows success, stops the reader and asks the view to close. A
        /// duplicate-certificate hit or a failed save shows a message and returns early, leaving
        /// the timer running and the view open.
        /// </summary>
        private void ExecSave(object o)
        {
            List<MELREVIO.Server.Models.User.TuGuestByRoom> listtuGuestbyroom = new List<MELREVIO.Server.Models.User.TuGuestByRoom>();
            foreach (TuGuestRoomInfo item in SelectedGuestList)
            {
                listtuGuestbyroom.Add(item.TuGuestRoom);
            }
            var RowNoList = new List<string>();

            // CheckGuestInfo returns true when it finds a problem, so true here blocks the save.
            if (CheckGuestInfo())
            {
                var msgArg = new EventHandlerArgs() { Message = "同一证件号不允许入住多间！" };
                CustomShowMessage.ShowMessage(null, msgArg);
                return;
            }

            if (!MELREVIO.Client.Services.ServiceConnect.UserConnect.SaveGuestByBatch(listtuGuestbyroom.ToArray()))
            {
                var msgArg = new EventHandlerArgs() { Message = Common.Constants.ERROR0 };
                CustomShowMessage.ShowMessage(null, msgArg);
                return;
            }
            // One room code is passed per guest, so a room holding two guests appears twice in the
            // list.
            MessageEx.RefreshRoomStateEx(listtuGuestbyroom.Select(cc=>cc.RoomCode).ToList());
            var arg = new EventHandlerArgs() { Message = Common.Constants.SUCCESS };
            CustomShowMessage.ShowMessage(null, arg);
            // The reader is stopped before the close message is sent, so polling ends together
            // with the view.
            StopTimerBeforeClosed();
            Messenger.Default.Send<string, View.BatchAlterGuestInfo>("CloseBatchAlterGuestInfo");
        }
        /// <summary>
        /// Returns true when the hotel constant with code C_XZRZ has FirstValue "1" and at least
        /// two guests share a certificate number. For example, certificate numbers A, B, B, C give
        /// three distinct values, and 4 &gt; 3 returns true. With any other FirstValue the check is
        /// off and the result is false.
        /// </summary>
        private bool CheckGuestInfo()
        {
            bool result = false;
            // Single requires exactly one matching constant and throws otherwise.
            var sysConstant = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant {
                HotelCode = Common.User.GetHotel().HotelCode , Code = "C_XZRZ" }).Single();
            if (sysConstant.FirstValue == "1") 
            {
                //判断入住的人数是否合规
                int numCount = SelectedGuestList.Select(p => p.TuGuestRoom.TuGuest.CertNo).Distinct().ToList().Count;
                if (SelectedGuestList.Count > numCount) 
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Stops the reader so that no card read writes into SelectedGuest while the modal
        /// MoreGuestInfo dialog edits it. If the dialog reports issave, its results are copied
        /// back. A new timer is then built when a reader type is configured and auto mode is on.
        /// </summary>
        private void ExecAlter(object o)
        {
            StopTimerBeforeClosed();
            // The dialog receives a fresh RoomMaxStateModel, not _roomMaxState.
            MoreGuestInfo x = new MoreGuestInfo(SelectedGuest.TuGuestRoom.TuGuest, new RoomMaxStateModel());
            x.Owner = (System.Windows.Controls.ContentControl)System.Windows.Application.Current.MainWindow;
            x.ShowDialog();
            MoreGuestInfoViewModel model = x.DataContext as MoreGuestInfoViewModel;
            if (x.issave)
            {
                // EditTuGuest replaces the guest object. Sex and Nation are then taken from the
                // dialog's own selections, overriding what EditTuGuest held. SexModel becomes null
                // if the chosen Id is not in SexList.
                SelectedGuest.TuGuestRoom.TuGuest = model.EditTuGuest;
                SelectedGuest.TuGuestRoom.TuGuest.Sex = (short)model.SexModel.Id;
                SelectedGuest.SexModel = SelectedGuest.SexList.Where(cc => cc.Id == model.SexModel.Id).FirstOrDefault();
                SelectedGuest.TuGuestRoom.TuGuest.Nation = model.SelectedNation.NationId;
            }
            // StopTimerBeforeClosed disposed the previous timer, so a new one has to be built
            // here.
            if (!string.IsNullOrEmpty(_dllName) && _isAuto)
            {
                GenerateTimer();
            }
        }

        private bool CanExecAlter(object o)
        {
            return true;
        }
        /// <summary>
        /// Copies the Id of the sex chosen in the view into the guest record. Nothing is written
        /// when TuGuest is null.
        /// </summary>
        public void ExecSelectedSex()
        {
            if (SelectedGuest.TuGuestRoom.TuGuest != null)
            {
                //身份证类型
                SelectedGuest.TuGuestRoom.TuGuest.Sex = (short?)SelectedGuest.SexModel.Id;
            }
        }

        /// <summary>
        /// 创建计时器
        /// </summary>
        private void GenerateTimer()
        {
            // Builds and starts a new timer each time and stores it in _idReaderTimer, replacing
            // any earlier reference.
            _idReaderTimer = new System.Timers.Timer();
            // The setting is in seconds: "5" gives 5000 ms, and an empty setting gives 3000 ms. A
            // non-numeric value makes int.Parse throw.
            var interval = string.IsNullOrEmpty(LocalConfigProperties.GetLocalSettingTime().Trim()) ? 3000 : int.Parse(LocalConfigProperties.GetLocalSettingTime().Trim()) * 1000;
            _idReaderTimer.Interval = interval;
            // Elapsed fires on a thread-pool thread, not the UI thread. That is why the
            // missing-file message below is shown through the Dispatcher.
            _idReaderTimer.Elapsed += new System.Timers.ElapsedEventHandler(idTimer_Elapsed);
            _idReaderTimer.Start();
        }
        /// <summary>
        /// 读卡 定时触发函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void idTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                //防止读卡两次
                if ( inTimer != 0)
                    return;
                // Set before the read and reset to 0 on every exit path, including the catch, so
                // later ticks can read again.
                inTimer = 1;
                string guestType = null;
                // When the ID interface file is missing, the message is shown on the UI thread and
                // the timer is stopped. Polling stays off until a timer is built again.
                if (!ID.IdInterface.FileExists())
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(
                        () =>
                        {
                            var msgArg = new EventHandlerArgs() { Message = Constants.IDFileNotExists };
                            CustomShowMessage.ShowMessage(null, msgArg);
                            StopTimerBeforeClosed();
                        }));
                    inTimer = 0;
                    return;
                }
                var tooGuest = ID.IdInterface.ReadCard(out guestType);
                // Only a read that returns a CertNo overwrites the guest. Otherwise the tick
                // changes nothing.
                if (tooGuest.CertNo != null)
                {
                    //先显示姓名，性别，地址
                    SelectedGuest.TuGuestRoom.TuGuest.CertNo = tooGuest.CertNo;
                    // Every card read sets CertType to "0".
                    SelectedGuest.TuGuestRoom.TuGuest.CertType = "0";
                    SelectedGuest.TuGuestRoom.TuGuest.Name = tooGuest.Name;
                    // A reader sex of 1 is kept, and any other value is stored as 2.
                    SelectedGuest.TuGuestRoom.TuGuest.Sex = tooGuest.Sex == 1 ? tooGuest.Sex : (short)2;
                    SelectedGuest.TuGuestRoom.TuGuest.Birthday = tooGuest.Birthday;
                    SelectedGuest.TuGuestRoom.TuGuest.Address = tooGuest.Address;
                    SelectedGuest.TuGuestRoom.TuGuest.Photo = tooGuest.Photo;
                    SelectedGuest.TuGuestRoom.TuGuest.Picture = tooGuest.Picture;
                    SelectedGuest.TuGuestRoom.TuGuest.Nation = tooGuest.Nation;
                    //性别
                    SelectedGuest.SexModel = SelectedGuest.SexList.Where(cc => cc.Id == SelectedGuest.TuGuestRoom.TuGuest.Sex).FirstOrDefault();
                    // Sends the string AutoChangeRow to BatchAlterGuestInfo recipients after the
                    // guest has been filled.
                    Messenger.Default.Send<string, BatchAlterGuestInfo>("AutoChangeRow");
                }
                inTimer = 0;
            }
            catch (Exception ex)
            {
                inTimer = 0;
                // Read errors are logged under the MoreGuestInfoViewModel logger, with the message
                // text only.
                log4net.LogManager.GetLogger(typeof(MoreGuestInfoViewModel)).Error(ex.Message);
            }
        }
        #region 清理

        /// <summary>
        /// 停止定时器
        /// </summary>
        public void StopTimerBeforeClosed()
        {
            // Only an enabled timer is stopped and disposed. The reference is kept, and a second
            // call sees Enabled false and does nothing.
            if (_idReaderTimer != null
                && _idReaderTimer.Enabled)
            {
                _idReaderTimer.Stop();
                _idReaderTimer.Enabled = false;
                _idReaderTimer.Dispose();
            }
        }
        /// <summary>
        /// 无文件操作
        /// </summary>
        void ShowIdFileMissing()
        {
            var msgArg = new EventHandlerArgs() { Message = Constants.IDFileNotExists };
            CustomShowMessage.ShowMessage(null, msgArg);
            StopTimerBeforeClosed();
        }

        /// <summary>
        /// 性别比较
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        bool IsSelectedSex(Model.UserModels.SexModel cc)
        {
            return cc.Id == SelectedGuest.TuGuestRoom.TuGuest.Sex;
        }
        #endregion
        #endregion
    }
}
