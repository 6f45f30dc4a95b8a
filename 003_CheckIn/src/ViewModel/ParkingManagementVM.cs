/*
 * Backs a parking-registration screen: it lists registered vehicles for a chosen date window,
 * optionally narrowed by room and plate, and lets the user open a registration dialog, print
 * tickets and load renewal history. Refresh builds the six date options, selects a default and
 * runs a first search. CarParkingSearch turns the selected option into a begin/end range, fetches
 * one page from the user service, and stores the raw rows in ParkingList. It then copies them into
 * PList, whose rows carry a RenewList that QueryInfo fills later. The two search commands differ
 * only in whether the room and plate filters are sent.
 */
using CheckIn.ChildWindow;
using Common;
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model;
using Model.Common;
using Model.UserModels;
using PrintDocument;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
namespace CheckIn.ViewModel
{
    public class ParkingManagementVM : BaseViewModel
    {
        #region 页面显示属性
        /// <summary>
        /// 搜索类型
        /// </summary>
        private bool _searchType = false;
        /// <summary>
        /// Chooses which filters CarParkingSearch sends: true adds Roomno and Carno to the query,
        /// false sends only the date range. The two commands assign the backing field directly
        /// before searching.
        /// </summary>
        public bool _SearchType
        {
            get { return _searchType; }
            set
            {
                _searchType = value;
                RaisePropertyChanged("_SearchType");
            }
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        private ObservableCollection<TUParkingManagement> _parkingList;        
        /// <summary>
        /// 续费
        /// </summary>
        private ObservableCollection<TUParkingManagement> _RenewList;
        /// <summary>
        /// 绑定集合
        /// </summary>
        private ObservableCollection<CarParkingManagement> _pList;
        /// <summary>
        /// 搜索日期
        /// </summary>
        private CarParkingDate _selectedRegisteredTime;
        private string _isremark = "更多>>";
        private Visibility _IsShowDIYTime = Visibility.Collapsed;
        /// <summary>
        /// Custom range start shown in the view; it is used only when the custom option is
        /// selected, and it starts at the current moment.
        /// </summary>
        private DateTime? _beginTime = DateTime.Now;
        /// <summary>
        /// Custom range end; it starts null, so a custom search sends no upper bound until the user
        /// picks one.
        /// </summary>
        private DateTime? _endTime;
        /// <summary>
        /// 查询车牌号
        /// </summary>
        private string _carno;
        /// <summary>
        /// 查询房间号
        /// </summary>
        private string _roomno;
        /// <summary>
        /// 页面显示数据
        /// </summary>
        public ObservableCollection<TUParkingManagement> ParkingList
        {
            get
            {
                if (_parkingList == null)
                {
                    _parkingList = new ObservableCollection<TUParkingManagement>();
                }
                return _parkingList;
            }
            set
            {
                _parkingList = value;
                RaisePropertyChanged("ParkingList");
            }
        }
        /// <summary>
        /// 续费
        /// </summary>
        public ObservableCollection<TUParkingManagement> RenewList
        {
            get
            {
                if (_RenewList == null)
                {
                    _RenewList = new ObservableCollection<TUParkingManagement>();
                }
                return _RenewList;
            }
            set
            {
                _RenewList = value;
                RaisePropertyChanged("RenewList");
            }
        }
        /// <summary>
        /// 绑定集合
        /// </summary>
        public ObservableCollection<CarParkingManagement> PList
        {
            get
            {
                if (_pList == null)
                {
                    _pList = new ObservableCollection<CarParkingManagement>();
                }
                return _pList;
            }
            set
            {
                _pList = value;
                RaisePropertyChanged("PList");
            }
        }
        /// <summary>
        /// 查询日期
        /// </summary>
        public CarParkingDate SelectedRegisteredTime
        {
            // Falls back to carParkingDate, the option stored by the last search, whenever nothing
            // is selected. This includes the case where Refresh finds no matching option and
            // FirstOrDefault returns null.
            get
            {
                if (_selectedRegisteredTime == null)
                {
                    _selectedRegisteredTime = carParkingDate;
                }
                return _selectedRegisteredTime;
            }
            set
            {
                _selectedRegisteredTime = value;
                RaisePropertyChanged("SelectedRegisteredTime");
            }
        }
        #endregion
        #region Model
        /// <summary>
        /// Holds the selected date option as of the most recent search; the SelectedRegisteredTime
        /// getter returns it when no selection is set.
        /// </summary>
        private CarParkingDate carParkingDate;
        /// <summary>
        /// Keeps the last query object built by CarParkingSearch, with its dates and any room or
        /// plate filters.
        /// </summary>
        private TUParkingManagement tuparkingmanagement;
        #endregion
        #region Command 停车车辆管理
        private RelayCommand _RegisteredTimeCommand;
        private RelayCommand _SearchCommand;        
        private RelayCommand _CarRegistrationCommand;
        /// <summary>
        /// 更多
        /// </summary>
        public ICommand RegisteredTimeCommand
        {
            get
            {
                return _RegisteredTimeCommand ?? (_RegisteredTimeCommand = new RelayCommand(param => this.__RegisteredTimeCom()));
            }
        }
        /// <summary>
        /// Runs a date-only search from the first page; the assignment stores false in _searchType
        /// and also passes false as the type argument.
        /// </summary>
        private void __RegisteredTimeCom()
        {
            CarParkingSearch(Constants.PageIndex, Constants.Pagesize,this._searchType=false);
        }
        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return _SearchCommand ?? (_SearchCommand = new RelayCommand(param => this._SearchCom()));
            }
        }
        /// <summary>
        /// Runs a search from the first page that also filters by Roomno and Carno, storing true in
        /// _searchType as it passes it.
        /// </summary>
        private void _SearchCom()
        {
            CarParkingSearch(Constants.PageIndex, Constants.Pagesize,this._searchType=true);
        }
        /// <summary>
        /// 登记
        /// </summary>
        public ICommand CarRegistrationCommand
        {
            get
            {
                return _CarRegistrationCommand ?? (_CarRegistrationCommand = new RelayCommand(param => this._CarRegistrationCom()));
            }
        }
        /// <summary>
        /// ShowDialog blocks until the registration window closes. Refresh then rebuilds the
        /// options, resets the selection to the default and reloads, so a new registration appears
        /// in the list.
        /// </summary>
        private void _CarRegistrationCom()
        {
            CheckIn.ChildWindow.CarRegistration cr = new CheckIn.ChildWindow.CarRegistration();
            cr.ShowDialog();
            Refresh();
        }
        #endregion
        #region 属性
        private ObservableCollection<CarParkingDate> _time;
        public ObservableCollection<CarParkingDate> Time
        {
            get
            {
                return _time ?? (_time = new ObservableCollection<CarParkingDate>());
                
            }
            set
            {
                _time = value;
                RaisePropertyChanged("Time");
            }
        }
        /// <summary>
        /// Bound label text, initialised to the "更多&gt;&gt;" caption.
        /// </summary>
        public string IsRemark
        {
            get
            {
                return _isremark;
            }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }
        }
        private bool _isVisible;
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged("IsVisible");
            }
        }
        public Visibility IsShowDIYTime
        {
            get
            { return _IsShowDIYTime; }
            set
            {
                _IsShowDIYTime = value;
                RaisePropertyChanged("IsShowDIYTime");
            }
        }
        public DateTime? BeginTime
        {
            get
            {
                return _beginTime;
            }
            set
            {
                _beginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        public DateTime? EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }
        public string Roomno
        {
            get
            {
                return _roomno;
            }
            set
            {
                _roomno = value;
                RaisePropertyChanged("Roomno");
            }
        }
        public string Carno
        {
            get
            {
                return _carno;
            }
            set
            {
                _carno = value;
                RaisePropertyChanged("Carno");
            }
        }
        /// <summary>
        /// Holds the last page returned by the service; its List becomes ParkingList after each
        /// search.
        /// </summary>
        private DataPage<TUParkingManagement> _page;
        public DataPage<TUParkingManagement> Page
        {
            get { return _page ?? (_page = new DataPage<TUParkingManagement>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion
        /// <summary>
        /// Loads data as soon as the view model is created.
        /// </summary>
        public ParkingManagementVM()
        {
            this.Refresh();
        }
        /// <summary>
        /// Clears and refills the option list each time, so repeated calls never duplicate entries.
        /// Six options are added in display order, ending with "自定义", which switches to the
        /// BeginTime/EndTime pickers. It then selects the Orderdate3 option and runs a date-only
        /// search on the first page.
        /// </summary>
        public void Refresh()
        {
            Time.Clear();
            Time.Add(new CarParkingDate()
            {
                Date = Constants.Orderdate7
            });
            Time.Add(new CarParkingDate()
            {
                Date = Constants.Orderdate1
            });
            Time.Add(new CarParkingDate()
            {
                Date = Constants.Orderdate2
            });
            Time.Add(new CarParkingDate()
            {
                Date = Constants.Orderdate3
            });
            Time.Add(new CarParkingDate()
            {
                Date = Constants.Orderdate4
            });
            Time.Add(new CarParkingDate()
            {
                Date = "自定义"
            });
            SelectedRegisteredTime = Time.FirstOrDefault(x => x.Date == Constants.Orderdate3);
            CarParkingSearch(Constants.PageIndex, Constants.Pagesize,false);
        }
        /// <summary>
        /// 展示车牌登记的数据
        /// </summary>
        public void CarParkingSearch(int pageindex, int pagesize,bool type)
        {
            // The query work and the IsBusy reset are handed to AsyncLoadData as two delegates;
            // the second only clears IsBusy.
            this.IsBusy = true;
            AsyncLoadData asyn = new AsyncLoadData();
            asyn.LoadData(() =>
            {
                // Records the option being searched, which the SelectedRegisteredTime getter falls
                // back to.
                carParkingDate = SelectedRegisteredTime;
                // The default range runs from today at midnight to tomorrow at midnight. It is
                // kept for Orderdate1 and for any option not matched below.
                DateTime? beginTime = DateTime.Now.Date;
                DateTime? endTime = beginTime.Value.AddHours(24);
                this.ParkingList.Clear();
                // This option clears both bounds, so the query carries no date limits.
                if (SelectedRegisteredTime.Date == Constants.Orderdate7)
                {
                    beginTime = null;
                    endTime = null;
                }
                else if (SelectedRegisteredTime.Date == Constants.Orderdate2)
                {
                    // Shifts the whole range back one day. For example, if today is the 10th, it
                    // runs from the 9th at 00:00 to the 10th at 00:00.
                    beginTime = beginTime.Value.AddDays(-1);
                    endTime = endTime.Value.AddDays(-1);
                }
                else if (SelectedRegisteredTime.Date == Constants.Orderdate3)
                {
                    // Moves only the start back two days, giving three calendar days. With today
                    // as the 10th, it runs from the 8th at 00:00 to the 11th at 00:00.
                    beginTime = beginTime.Value.AddDays(-2);
                    endTime = endTime.Value;
                }
                else if (SelectedRegisteredTime.Date == Constants.Orderdate4)
                {
                    // Moves the start back six days while keeping tomorrow's midnight as the end,
                    // giving seven calendar days ending with today.
                    beginTime = beginTime.Value.AddDays(-6);
                    endTime = endTime.Value;
                }
                else if (SelectedRegisteredTime.Date == "自定义")
                {
                    // Shows the custom pickers and uses whatever they hold, including a null
                    // EndTime.
                    this.IsShowDIYTime = Visibility.Visible;
                    beginTime = this.BeginTime;
                    endTime = this.EndTime;
                }
                TUParkingManagement tm = new TUParkingManagement();
                tm.ValidDate1 = beginTime;
                tm.ValidDate2 = endTime;
                // Room and plate filters are attached only for the search command. Otherwise they
                // stay at the new object's defaults, so a date-only search ignores whatever is
                // typed in the boxes.
                if (type == true)
                {
                    tm.RoomNo = this.Roomno;
                    tm.CarNo = this.Carno;
                }
                tuparkingmanagement = tm;
                // Requests one page using the caller's index and size. The result replaces Page
                // and both bound collections, so the earlier rows and any renewals attached to
                // them are dropped.
                Page = ServiceConnect.UserConnect.SearchParkingManagementPage(tm, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                ParkingList = Page.List;
                // Copies the rows into the CarParkingManagement type, which has the per-row
                // RenewList that QueryInfo fills.
                PList = Transfer(ParkingList);
            }, () =>
            {
                this.IsBusy = false;
            });
        }
        /// <summary>
        /// 车牌停车单打印
        /// </summary>
        /// <param name="tm"></param>
        public void ParkingTicketPrint(CarParkingManagement tm)
        {
            // Fetches the ticket data for this row by its Id, hotel code and order number, then
            // prints it. Id must have a value, because calling Value on an empty nullable throws
            // InvalidOperationException.
            CommonPrintNew.Print(ServiceConnect.HotelConnect.GetParkingTicketDataSource(tm.Id.Value.ToString(), tm.HotelCode, tm.OrderNo, 1), null);
        }
        /// <summary>
        /// Same as the overload above, for a raw row from ParkingList instead of a converted PList
        /// row.
        /// </summary>
        public void ParkingTicketPrint(TUParkingManagement tm)
        {
            CommonPrintNew.Print(ServiceConnect.HotelConnect.GetParkingTicketDataSource(tm.Id.Value.ToString(), tm.HotelCode, tm.OrderNo, 1), null);
        }
        //查询不同id续费信息
        public void QueryInfo(int index, CarParkingManagement itemtm)
        {
            // Loads renewal records for the clicked row's parking number and PointTime, then
            // replaces RenewList with them.
            RenewList.Clear();
            RenewList = ServiceConnect.UserConnect.SearchParkingManagementRenewInfo(new TUParkingManagement() { ParkingNo = itemtm.ParkingNo }, itemtm.PointTime);
            // Attaches each fetched renewal to every PList row with the same parking number. The
            // Id check skips records that row already holds, so clicking the same row twice adds
            // nothing new.
            foreach (CarParkingManagement tup in PList)
            {
                foreach (TUParkingManagement tu in RenewList)
                {
                    if (tup.ParkingNo == tu.ParkingNo && !tup.RenewList.Any(r => r.Id == tu.Id))
                    {
                        tup.RenewList.Add(tu);
                    }
                }
            }
        }
        /// <summary>
        /// Builds a new collection with one CarParkingManagement per input row, in the same order;
        /// an empty input gives an empty collection. Each listed property is copied one by one, and
        /// RenewList is not among them.
        /// </summary>
        public ObservableCollection<CarParkingManagement> Transfer(ObservableCollection<TUParkingManagement> tum)
        {
            ObservableCollection<CarParkingManagement> pMs = new ObservableCollection<CarParkingManagement>();
            foreach (TUParkingManagement item in tum)
            {
                CarParkingManagement cMs = new CarParkingManagement();
                cMs.ArchivesNo = item.ArchivesNo;
                cMs.AutoEntryAccount = item.AutoEntryAccount;
                cMs.CarNo = item.CarNo;
                cMs.GuestType = item.GuestType;
                cMs.HotelCode = item.HotelCode;
                cMs.Id = item.Id;
                cMs.Name = item.Name;
                cMs.Operator = item.Operator;
                cMs.OrderNo = item.OrderNo;
                cMs.ParkingLot = item.ParkingLot;
                cMs.ParkingNo = item.ParkingNo;
                cMs.ParkingRate = item.ParkingRate;
                cMs.ParkingType = item.ParkingType;
                cMs.PointTime = item.PointTime;
                cMs.RegisterTime = item.RegisterTime;
                cMs.RoomCode = item.RoomCode;
                cMs.RoomNo = item.RoomNo;
                cMs.ShifNo = item.ShifNo;
                cMs.SpaceTitle = item.SpaceTitle;
                cMs.TelNo = item.TelNo;
                cMs.UpdateTime = item.UpdateTime;
                pMs.Add(cMs);
            }
            return pMs;
        }
        /// <summary>
        /// Converts a single row with the same property-by-property copy that Transfer applies to
        /// each item.
        /// </summary>
        public CarParkingManagement TransferRenew(TUParkingManagement tum)
        {
            {
                CarParkingManagement cMs = new CarParkingManagement();
                cMs.ArchivesNo = tum.ArchivesNo;
                cMs.AutoEntryAccount = tum.AutoEntryAccount;
                cMs.CarNo = tum.CarNo;
                cMs.GuestType = tum.GuestType;
                cMs.HotelCode = tum.HotelCode;
                cMs.Id = tum.Id;
                cMs.Name = tum.Name;
                cMs.Operator = tum.Operator;
                cMs.OrderNo = tum.OrderNo;
                cMs.ParkingLot = tum.ParkingLot;
                cMs.ParkingNo = tum.ParkingNo;
                cMs.ParkingRate = tum.ParkingRate;
                cMs.ParkingType = tum.ParkingType;
                cMs.PointTime = tum.PointTime;
                cMs.RegisterTime = tum.RegisterTime;
                cMs.RoomNo = tum.RoomNo;
                cMs.RoomCode = tum.RoomCode;
                cMs.ShifNo = tum.ShifNo;
                cMs.SpaceTitle = tum.SpaceTitle;
                cMs.TelNo = tum.TelNo;
                cMs.UpdateTime = tum.UpdateTime;
                return cMs;
            }
        }               
    }
}
