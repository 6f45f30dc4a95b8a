/*
 * View model for the dialog that creates or edits a wake-up call record (TUClock) for a guest
 * room. There are three constructors: one from an order number and phone, one for a blank form,
 * and one from an existing record with a flag. Each fills ItemSource with the hotel's orders
 * sorted by room number, and the first and third also select an order. ExecSaveCommand copies the
 * form fields into tuClock, then inserts or updates through UserConnect depending on flag. After a
 * successful save, Send builds a fixed-layout frame on a worker thread and sends it through
 * ThreeCJSocket, and the dialog is told to close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Common;
using Common.Event;
using Common.TelephoneFee.Sockets;
using Common.TelephoneFee.TelWakeUp;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.ExView.PhoneHelper;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Common;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;

namespace MELREVIO.Client.Main.ExView.ViewModel
{
    public class ClockServerVM : BaseViewModel
    {
        private string _order;
        /// <summary>
        /// 0 makes ExecSaveCommand insert a new record and any other value makes it update; only
        /// the record-taking constructor can set a non-zero value.
        /// </summary>
        private int flag = 0;

        /// <summary>
        /// For a known order: GetData preselects that order and prefills tuClock, the room
        /// drop-down is locked and the call is switched on.
        /// </summary>
        public ClockServerVM(string order_no, string tel)
        {
            this.flag = 0;
             _order= order_no;
             GetData(order_no,tel);
             IsEnable = false;
             IsChecked = true;
        }
        /// <summary>
        /// For a blank booking: the room drop-down stays editable and tuClock gets only the hotel
        /// code until an order is chosen.
        /// </summary>
        public ClockServerVM()
        {
            flag = 0;
            IsEnable = true;
            ObservableCollection<TUOrder> orderList = UserConnect.SearchUOrder(new TUOrder()
            {
                Hotelcode = Common.User.GetHotel().HotelCode
            });
            // Sorting is by RoomNo as text, so "1010" comes before "102" in the drop-down.
            orderList.OrderBy(cc => cc.RoomNo).ToList().ForEach(cc =>
                {
                    ItemSource.Add(cc);
                });
            tuClock.HotelCode = Common.User.GetHotel().HotelCode;
            IsChecked = true;
        }

        /// <summary>
        /// Copies the chosen order's name, room, due checkout time, room type title, room extension
        /// and the guest's mobile into tuClock, and does nothing with no selection. When a lookup
        /// finds nothing, First throws InvalidOperationException and reading RoomTypeTitle from
        /// FirstOrDefault throws NullReferenceException.
        /// </summary>
        public void SetSelectedData()
        {
            if (SelectedSource!=null)
            {
                tuClock.Name = SelectedSource.Name;
                tuClock.Room = SelectedSource.RoomNo;
                Name = SelectedSource.Name;
                tuClock.OutTime = SelectedSource.DueCheckOutTime;
                tuClock.RoomType = RoomConnect.SearchRRoomType(new TRRoomType()
                {
                    RoomTypeCode = SelectedSource.RoomTypeCode
                }).FirstOrDefault().RoomTypeTitle;
                tuClock.RoomMobile = RoomConnect.SearchRRoom(new TRRoom()
                {
                    RoomCode = SelectedSource.RoomCode
                }).First().TelExt;
                tuClock.Tel = UserConnect.SearchUGuest(new TUGuest()
                {
                    ArchivesNo = SelectedSource.ArchivesNo
                }).First().Mobile;
            }
        }

        /// <summary>
        /// Opens an existing record for editing; flag is stored as given, so a non-zero value makes
        /// the save update instead of insert.
        /// </summary>
        public ClockServerVM(TUClock tuClock,int flag)
        {
            ObservableCollection<TUOrder> orderList = UserConnect.SearchUOrder(new TUOrder()
               {
                   Hotelcode = Common.User.GetHotel().HotelCode
               });
            orderList.OrderBy(cc => cc.RoomNo).ToList().ForEach(cc =>
               {
                   ItemSource.Add(cc);
               });
           
 
            // If the record's room is not among the hotel's orders, a placeholder order with only
            // room and name is added, so First below finds a match instead of throwing.
            if (ItemSource.Where(cc => cc.RoomNo == tuClock.Room).Count() == 0)
            {
                ItemSource.Add(new TUOrder() {RoomNo=tuClock.Room,Name=tuClock.Name});
            }
           
            SelectedSource = ItemSource.Where(cc => cc.RoomNo == tuClock.Room).First();
            this.tuClock = tuClock;
            this.flag = flag;
            RoomNO = tuClock.Room;
            Name = tuClock.Name;
            // The stored time is split into the pickers: 07:30 gives SelectedDate at midnight,
            // Hour 7 and Minute 30; ClockTime must have a value, since .Value throws otherwise.
            IsChecked = tuClock.IsOpen == 1 ? true : false;
            Remark = tuClock.Remark;
            SelectedDate = tuClock.ClockTime.Value.Date;
            Hour = tuClock.ClockTime.Value.Hour;
            Minute = tuClock.ClockTime.Value.Minute;
            IsEnable = false;
        }

        /// <summary>
        /// Looks up the order by number and loads the hotel's orders into ItemSource. It then
        /// prefills the form and tuClock with room, name, the given phone, due checkout time, room
        /// type title and room extension, with today as the date.
        /// </summary>
        private void GetData(string order, string tel)
        {
            TUOrder uOrder = UserConnect.SearchUOrder(new TUOrder()
            {
                OrderNo = order
            }).First();
           
            ObservableCollection<TUOrder> orderList = UserConnect.SearchUOrder(new TUOrder()
            {
                Hotelcode = Common.User.GetHotel().HotelCode
            });
            orderList.OrderBy(cc => cc.RoomNo).ToList().ForEach(cc =>
            {
                ItemSource.Add(cc);
            });

            // The order is taken again from ItemSource so SelectedSource is the same instance the
            // drop-down holds; First throws if the order is not among the hotel's orders.
            uOrder = ItemSource.Where(cc => cc.OrderNo == order).First();

            if (!string.IsNullOrEmpty(order) && uOrder != null)
            {
                SelectedSource = uOrder;
                RoomNO = uOrder.RoomNo;
                Name = uOrder.Name;
                SelectedDate = DateTime.Now.Date;
                tuClock.HotelCode = Common.User.GetHotel().HotelCode;
                tuClock.Name = Name;
                tuClock.Room = RoomNO;
                tuClock.Tel = tel;
                tuClock.OutTime = uOrder.DueCheckOutTime;
                tuClock.RoomType = RoomConnect.SearchRRoomType(new TRRoomType()
                {
                    RoomTypeCode = uOrder.RoomTypeCode
                }).FirstOrDefault().RoomTypeTitle;
                tuClock.RoomMobile = RoomConnect.SearchRRoom(new TRRoom()
                {
                    RoomCode = uOrder.RoomCode
                }).First().TelExt;
            }
        }
        private bool _IsEnable = true;
        /// <summary>
        /// 是否能编辑下拉框
        /// </summary>
        public bool IsEnable
        {
            get { return _IsEnable; }
            set
            {
                _IsEnable = value;
                RaisePropertyChanged("IsEnable");
            }
        }


        private string _Name;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }
        private string _RoomNo;
        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNO
        {
            get { return _RoomNo; }
            set
            {
                _RoomNo = value;
                RaisePropertyChanged("RoomNO");
            }
        }

        private string _Remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _Remark; }
            set
            {
                _Remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        private bool _IsChecked;
        /// <summary>
        /// 是否开启
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }
        private DateTime _SelectedDate = DateTime.Now.Date;
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime SelectedDate
        {
            get { return _SelectedDate; }
            set
            {
                _SelectedDate = value;
                RaisePropertyChanged("SelectedDate");
            }
        }
        private int _Hour = DateTime.Now.Hour;
        /// <summary>
        /// 小时
        /// </summary>
        public int  Hour
        {
            get { return _Hour; }
            set
            {
                _Hour = value;
                RaisePropertyChanged("Hour");
            }
        }
        private int _Minute = DateTime.Now.Minute;
        /// <summary>
        /// 分钟
        /// </summary>
        public int Minute
        {
            get { return _Minute; }
            set
            {
                _Minute = value;
                RaisePropertyChanged("Minute");
            }
        }

        private TUClock _tuClock;
        public TUClock tuClock
        {
            // Created lazily, so the constructors and GetData can set fields on tuClock before any
            // record is assigned.
            get { return _tuClock ?? (_tuClock = new TUClock()); }
            set
            {
                _tuClock = value;
                RaisePropertyChanged("tuClock");
            }
        }
        private ObservableCollection<TUOrder> _itemSource;
        /// <summary>
        /// 下拉框
        /// </summary>
        public ObservableCollection<TUOrder> ItemSource
        {
            get { return _itemSource ?? (_itemSource = new ObservableCollection<TUOrder>()); }
            set
            {
                _itemSource = value;
                RaisePropertyChanged("ItemSource");
            }
        }
        private TUOrder _selectedSource;
        /// <summary>
        /// 选中值
        /// </summary>
        public TUOrder SelectedSource
        {
            get { return _selectedSource; }
            set
            {
                _selectedSource = value;
                RaisePropertyChanged("SelectedSource");
            }
        }


        public DelegateCommand SaveCom
        {
            get { return new DelegateCommand(ExecSaveCommand, CanExecSaveCommand); }
        }

        /// <summary>
        /// Builds and sends the wake-up frame on a worker thread. Exceptions inside the thread are
        /// caught there, so a failed lookup or send does not end the process.
        /// </summary>
        private void Send()
        {
            try
            {
                // The thread reads tuClock when it runs, after ExecSaveCommand has filled and
                // saved it.
                Thread thr = new Thread(new ThreadStart(() =>
                {
 
                    try
                    {
                    /*调用叫醒机*/
                    TelSystem telSys = HotelConnect.GetTelSystem(new MELREVIO.Server.NewModel.Common.TelSystem()
                    {
                        HotelCode = ((THUser)Common.User.GetUser()).HotelCode
                    });
                    // A frame is sent only when the hotel's telephone system has wake-up enabled
                    // and its type name matches this frame format; otherwise the thread ends
                    // without sending.
                    if (telSys.IsWakeUpOpen && telSys.TypeName == "ThreeCJ")
                    {
                         // Nothing is sent while the shared socket field is null.
                         if (ThreeCJSocket.clientSocket != null)
                            {
                                List<byte> strList = new List<byte>();
                                byte dataHead = 0x02;
                                byte dataEnd = 0x03;
                                string instruction = "57";
                                //构建房间号
                                string roomNo = tuClock.Room;
                                // Pads the room number with spaces to six characters, so "801"
                                // becomes "801" plus three spaces; a room longer than six
                                // characters is sent unpadded at full length, which lengthens the
                                // frame.
                                if ((6 - tuClock.Room.Length) >= 0)
                                {
                                    for (int i = 0; i < (6 - tuClock.Room.Length); i++)
                                    {
                                        roomNo += " ";
                                    }
                                }

                                // In "yyyy-MM-dd HH:mm:ss" the hour starts at index 11 and the
                                // minute at index 14, so a 07:05 call gives "0705".
                                string date = tuClock.ClockTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                //构建时间
                                string adjustTime = date.Substring(11, 2) + date.Substring(14, 2);
                                //暂定
                                string protocol = "     ";
                                string setFlagBit = null;

                                StringBuilder strB = new StringBuilder();
                                strB.Append(instruction);
                                strB.Append(roomNo);
                                // The flag character is "1" for an open call and "0" otherwise.
                                if (tuClock.IsOpen == 1)
                                {
                                    setFlagBit = "1";
                                }
                                else
                                {
                                    setFlagBit = "0";
                                }
                                strB.Append(setFlagBit);
                                strB.Append(adjustTime);
                                strB.Append(protocol);

                                // The frame is the start byte, then "57", the six-character room,
                                // the flag, the four-digit time and five spaces, then the end
                                // byte. For room 801, on, at 07:05, the text is "57801   10705
                                // ", which is 18 characters.
                                strList.Add(dataHead);
                                // Encoding.Default uses the system's default code page; for ASCII
                                // room numbers each character becomes one byte.
                                strList.AddRange(Encoding.Default.GetBytes(strB.ToString()));
                                strList.Add(dataEnd);
                                ThreeCJSocket.Send(strList.ToArray());
                            }
                    }
                    }
                    catch (Exception)
                    {
                    }
                }));
                // Start returns at once, so ExecSaveCommand goes on to the close message without
                // waiting for the send.
                thr.Start();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Stops with a message when no room is selected; otherwise writes the form into tuClock,
        /// then inserts or updates it.
        /// </summary>
        private void ExecSaveCommand()
        {
            if (SelectedSource == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择房号！" });
                return;
            }
            // IsChecked maps to IsOpen 1 or 0, which the list view filters on and Send encodes as
            // the flag character.
            tuClock.IsOpen = IsChecked ? 1 : 0;
            tuClock.Remark = Remark;
            tuClock.Name = SelectedSource.Name;
            tuClock.Room = SelectedSource.RoomNo;
            // FirstOrDefault may return null when no room matches; the current value is then kept.
            TRRoom room=RoomConnect.SearchRRoomForList(new TRRoom {RoomNo=SelectedSource.RoomNo}).FirstOrDefault();
            tuClock.RoomMobile = room != null ? room.OutsideLine : tuClock.RoomMobile;
            // SelectedDate holds a date at midnight, so adding Hour and Minute gives the call
            // time: Hour 7 and Minute 30 give 07:30 on that day.
            tuClock.ClockTime = SelectedDate.AddHours(Hour).AddMinutes(Minute);
            if (flag == 0)
            {
                // New records go through SaveUClockRecord, then WakeUpBase.wakeUp, then Send; the
                // update path calls only UpdateUClockRecord and Send.
                if (UserConnect.SaveUClockRecord(tuClock))
                {
                    //调用新的添加服务
                    WakeUpBase.wakeUp(tuClock);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "成功！" });
                    Send();
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "失败！" });
                }
            }
            else
            {
                if (UserConnect.UpdateUClockRecord(tuClock))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "成功！" });
                    Send();
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "失败！" });
                }
            }
            // Sent after success or failure, so the dialog closes either way, but not after the
            // early return for a missing room; only ClockServer recipients receive it.
            Messenger.Default.Send<string, ClockServer>("CloseClockServer");
        }

        private bool CanExecSaveCommand()
        {
            return true;
        }
    }
}
