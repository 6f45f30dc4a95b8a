/*
 * Holds the state of a forward room-status screen: a preset date choice or a picked date, an
 * optional hotel, and the grid rows built from the server's answer. Construction only sets the
 * preset defaults and fetches nothing. Data is loaded only when a command runs or a date is
 * picked. Each of those paths calls GetForwardRoomState. That method turns the current date and
 * hotel into one service call, then rebuilds _FwWardRooms on the UI thread, with IsBusy covering
 * the whole load. The preset choice and the picked date clear each other, so normally only one of
 * them drives the query date.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Telerik.Windows.Controls;
using Common;
using Common.CommonView;
using Common.CommonViewModel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using LinkManagement.View;
using Model.UserModels;

namespace DestineManagement.ViewModel
{
    public class LinkForwardRoomStateVM:Common.ViewModelBase.BaseViewModel
    {
        /// <summary>
        /// Preset labels for the date drop-down; Init fills it only while it is still null.
        /// </summary>
        private ObservableCollection<string> _DateList;
        private string _SelectedDateItem;
        /// <summary>
        /// A date chosen from a picker; setting a non-null value clears the preset choice and
        /// reloads at once.
        /// </summary>
        private DateTime? _SelectedDate;
        /// <summary>
        /// Starts at the moment the view model is constructed and changes only through its setter.
        /// </summary>
        private DateTime _SelectableDateStart = DateTime.Now;
        /// <summary>
        /// Starts as an empty THHotel; the clear command can later set it to null, which
        /// GetForwardRoomState checks for.
        /// </summary>
        private THHotel hotel = new THHotel();
        /// <summary>
        /// The bound row collection; loads clear and refill this same instance rather than
        /// replacing it.
        /// </summary>
        private ObservableCollection<ForWardRoomsModel> __FwWardRooms = new ObservableCollection<ForWardRoomsModel>();

        public LinkForwardRoomStateVM()
        {
            // Only applies the defaults through Init; the first fetch waits for a command or a
            // date change.
            Refresh();
        }

        private void Init()
        {
            // Both checks make Init idempotent, so a later Refresh keeps the user's current
            // choices.
            if (DateList == null)
            {
                DateList = new ObservableCollection<string> { "今天", "下周" };
            }

            if (SelectedDateItem == null)
            {
                SelectedDateItem = "今天";
                // Assigning null here triggers no load, because the SelectedDate setter reloads
                // only for non-null values.
                SelectedDate = null;
            }
        }

        public void Refresh()
        {
            Init();
        }

        private void GetForwardRoomState()
        {
            // Set before the async work starts; only the second delegate passed to LoadData resets
            // it.
            IsBusy = true;
            

            var asy = new AsyncLoadData { };
            asy.LoadData(() =>
            {
                DateTime date;

                // The preset wins over the picked date, and the current time is the fallback when
                // neither is set.
                if (SelectedDateItem != null)
                {
                    date = GetDateTime();
                }
                else if (SelectedDate.HasValue)
                {
                    date = SelectedDate.Value;
                }
                else
                {
                    date = DateTime.Now;
                }

                // The room-type filter is always this "all room types" object with only its title
                // set.
                TRRoomType roomType = new TRRoomType(){RoomTypeTitle = "所有房型"};

               
                // An empty code is sent when Hotel is null, for example after the clear command.
                string hotelCode = "";
                if (Hotel != null)
                {
                    hotelCode = Hotel.HotelCode;
                }


                ObservableCollection <FWardRoomState> ret = ServiceConnect.UserConnect.GetLinkForwardRoomStateData(date,roomType,hotelCode);

                // Collection changes are marshalled to the UI thread, because WPF-bound
                // collections must be changed there.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Each returned state becomes one ForWardRoomsModel with one FWRoomModel per
                    // Content string, in order; two states of three strings each give two rows of
                    // three cells.
                    _FwWardRooms.Clear();
                    foreach (FWardRoomState fWardRoomState in ret)
                    {
                        ForWardRoomsModel forWardRoomsModel = new ForWardRoomsModel();
                        foreach (string s in fWardRoomState.Content)
                        {
                            forWardRoomsModel._FwrRooms.Add(new FWRoomModel() { _Content = s});
                        }
                        _FwWardRooms.Add(forWardRoomsModel);
                    }

                }));
            

            }, () =>
            {
                
                IsBusy = false;

            });

        }

        /// <summary>
        /// "今天" gives now, and "下周" gives the coming Sunday (DayOfWeek Sunday is 0). For example, a
        /// Wednesday (3) adds 4 days and a Sunday adds 7. Any other value falls back to now, and
        /// the time of day is kept.
        /// </summary>
        private DateTime GetDateTime()
        {
            DateTime dt = DateTime.Now;

            DateTime now = DateTime.Now;

            switch (SelectedDateItem)
            {
                case "今天":
                    dt = now;
                    break;
                case "下周":
                    dt = now.AddDays(7 - (int) now.DayOfWeek); //到下周
                    break;
            }
            return dt;
        }

        public DateTime SelectableDateStart
        {
            get { return _SelectableDateStart; }
            set
            {
                _SelectableDateStart = value;
                this.RaisePropertyChanged(() => SelectableDateStart);

            }
        }

        /// <summary>
        /// Each read builds a fresh command, and it can always execute.
        /// </summary>
        public DelegateCommand<object> SelectHotelCommand
        {
            get
            {
                return new DelegateCommand<object>(
                    ExecSelectHotelCommand, CanExecSelectHotelCommand);
            }
        }

        private bool CanExecSelectHotelCommand(object arg)
        {

            return true;
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes; Hotel is replaced and data reloaded only when
        /// the chosen hotel has a non-null code.
        /// </summary>
        private void ExecSelectHotelCommand(object obj)
        {
            SelectHotel selectHotel = new SelectHotel()
            {

            };
            selectHotel.ShowDialog();

            SelectHotelVm selecthotelvm = selectHotel.DataContext as SelectHotelVm;
            if (selecthotelvm.SelectHotel.HotelCode != null)
            {
                Hotel = selecthotelvm.SelectHotel;
                GetForwardRoomState();
            }

        }

        public THHotel Hotel
        {
            get
            {
                return hotel;
            }

            set
            {
                hotel = value;

                RaisePropertyChanged(() => Hotel);
            }
        }
        public ObservableCollection<string> DateList
        {
            get
            {
                return _DateList;
            }
            set
            {
                _DateList = value;
                this.RaisePropertyChanged(() => DateList);
            }
        }

        public string SelectedDateItem
        {
            get { return _SelectedDateItem; }
            set
            {
                _SelectedDateItem = value;

                this.RaisePropertyChanged(() => SelectedDateItem);
            }
        }

        public DateTime? SelectedDate
        {
            get { return _SelectedDate; }
            set
            {
                // Nulling the preset here makes GetForwardRoomState fall through to this picked
                // date.
                _SelectedDate = value;
                if (_SelectedDate.HasValue)
                {
                    SelectedDateItem = null; //选择时则默认清空下拉选项
                    GetForwardRoomState();
                }
                this.RaisePropertyChanged(() => SelectedDate);
            }
        }

        /// <summary>
        /// The public binding point for the grid rows, despite the underscore name.
        /// </summary>
        public ObservableCollection<ForWardRoomsModel> _FwWardRooms
        {
            get { return __FwWardRooms; }
            set
            {
                __FwWardRooms = value;

                RaisePropertyChanged(() => _FwWardRooms);

            }

        }

        public Microsoft.Practices.Prism.Commands.DelegateCommand SelectDateCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(ExecSelectDate,CanExecSelectDate);
            }
        }

        /// <summary>
        /// Runs only while a preset is selected. It nulls the picked date, which loads nothing
        /// because the value is null, and then loads once for the preset.
        /// </summary>
        private void ExecSelectDate()
        {
            if (SelectedDateItem != null)
            {
                SelectedDate = null;

                GetForwardRoomState();
            }
        }

        private bool CanExecSelectDate()
        {
            return true;
        }

        public Microsoft.Practices.Prism.Commands.DelegateCommand SelectRoomTypeCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(ExecSelectRoomType, CanExecSelectRoomType);
            }
        }

        /// <summary>
        /// Reloads with the current date and hotel; the room type in the query stays the fixed
        /// "all" object.
        /// </summary>
        private void ExecSelectRoomType()
        {

            GetForwardRoomState();
        }

        private bool CanExecSelectRoomType()
        {
            return true;
        }

        public Telerik.Windows.Controls.DelegateCommand CustormerClearCommand
        {
            get { return new Telerik.Windows.Controls.DelegateCommand(ExecCustormerClearCommand, CanExecCustormerClearCommand); }
        }

        private bool CanExecCustormerClearCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// Drops the hotel filter and reloads, so the query goes out with an empty hotel code.
        /// </summary>
        private void ExecCustormerClearCommand(object obj)
        {
            Hotel = null;
            GetForwardRoomState();
        }
       
    }
}
