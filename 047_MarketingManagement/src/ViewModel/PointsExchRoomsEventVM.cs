/*
 * Loads events of type "1" from the hotel service one page at a time and keeps the list in step
 * with filter choices, searches, edits and enable toggles. A single THEventMain, them, is the
 * shared filter: each handler changes some of its fields in place and then reloads through
 * GetEventList, so values set by one handler stay in force for later queries. GetEventList stores
 * the returned PageUtil in Page and refills EventList. Edit, add and the toggle pass Page back so
 * the user stays on the same page. The constructor runs Init, which fills the choice lists and
 * loads the first page.
 */
using Common;
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using MarketingManagement.ChildWindow;
using MarketingManagement.MarketingModel;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace MarketingManagement.ViewModel
{
   public class PointsExchRoomsEventVM:BaseViewModel
    {
        /// <summary>
        /// Filter shared by every query here. Handlers change it in place rather than building a
        /// new one, so a date range or EventName from SearchCom and an IsEnable value from
        /// ExecSelectedEventEnable carry over into later reloads.
        /// </summary>
        THEventMain them = new THEventMain();
       public ICommand AddEventCommand
        {
            get
            {
                // The command is built on first access and cached, so bindings always get the same
                // instance.
                if (_addEventCommand == null)
                {
                    _addEventCommand = new RelayCommand(param => this.AddEventCom());
                }
                return _addEventCommand;
            }
        }

        private RelayCommand _addEventCommand;
        

        public PointsExchRoomsEventVM()
        {
            Init();
        }
        /// <summary>
        /// Called from the constructor. Each call appends the enum names again, so a second call
        /// would duplicate the entries in EventState and EventEnable.
        /// </summary>
        public void Init()
        {
             Enum.GetNames(typeof(EventStateEnum)).ToList().ForEach(x => this.EventState.Add(x));
            // The list was built from the same enum, so this match exists and SelectedEventState
            // is not null after Init.
            this.SelectedEventState = this.EventState.FirstOrDefault(x => x == EventStateEnum.当前生效.ToString());
             Enum.GetNames(typeof(EventEnbaleEnum)).ToList().ForEach(x => this.EventEnable.Add(x));
            this.SelectedEventEnable = this.EventEnable.FirstOrDefault(x => x == EventEnbaleEnum.全部.ToString());
            // Loads the first page right away, so Page and EventList are filled before any command
            // that reuses Page can run.
            ExecSelectedEventState();
        }

        
        /// <summary>
        /// Turns the chosen state into Id and date bounds on the shared filter, then reloads.
        /// DateTime.Now.Date gives midnight today, so both bounds carry no time part.
        /// </summary>
        public void ExecSelectedEventState()
        {
            DateTime dNow = DateTime.Now.Date;
            switch (SelectedEventState)
            {
                case "当前生效":
                    them.Id = -4;
                    them.StartDate = dNow;
                    them.EndDate = dNow;
                    break;
                // Only StartDate is set here; EndDate keeps whatever an earlier case or SearchCom
                // left in the filter.
                case "未过期":
                    them.Id = -2;
                    them.StartDate = dNow;
                    break;
                // Only EndDate is set here, so StartDate keeps its earlier value.
                case "已过期":
                    them.Id = -3;
                    them.EndDate = dNow;
                    break;
                // Any other selection, null included, clears Id and both dates.
                default:
                    them.Id = null;
                    them.StartDate = null;
                    them.EndDate = null;
                    break;
            }
            // A filter change always restarts at Constants.PageIndex instead of staying on the
            // current page.
            this.GetEventList(them, new PageUtil() { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }

       
        /// <summary>
        /// Tags the filter with EventType "1", which changes the caller's object (always the shared
        /// them here), then fetches one page. The PageUtil goes in by ref, and whatever the service
        /// leaves in it becomes Page. Because the list is cleared first, it stays empty if the
        /// service call throws.
        /// </summary>
        private void GetEventList(THEventMain _THEventMain, PageUtil _PageUtil)
        {
            this.EventList.Clear();
            _THEventMain.EventType = "1";
            var list = ServiceConnect.HotelConnect.SearchTHEventMainByEventPointPage(_THEventMain, ref _PageUtil);
            this.Page = _PageUtil;
            // Each entity is wrapped in a CTHEventMain and added to the existing collection rather
            // than a new one, so bound views update through collection change notices.
            list.ToList().ForEach(x => this.EventList.Add(new CTHEventMain(x)));
        }

        public DelegateCommand<object> PageChangedCommand
        {
            // Every read of this property builds a new command object.
            get { return new DelegateCommand<object>(ExecPageChanged, CanExecPageChanged); }
        }

        private void ExecPageChanged(object o)
        {
            // The parameter must be a boxed int page index; any other type throws
            // InvalidCastException.
            int index = (int)o;
            GetEventList(them, new PageUtil() { PageIndex = index, Pagesize = Constants.Pagesize });
        }

        private bool CanExecPageChanged(object o)
        {
            return true;
        }

        /// <summary>
        /// Maps "启用" to IsEnable 1, "禁用" to 0 and anything else to null. Id and dates stay as they
        /// are, and the list reloads from the first page.
        /// </summary>
        public void ExecSelectedEventEnable()
        {
            switch (SelectedEventEnable)
            {
                case "启用":
                    them.IsEnable = (short?)1;
                    break;
                case "禁用":
                    them.IsEnable = (short?)0;
                    break;
                default:
                    them.IsEnable = null;
                    break;
            }
            this.GetEventList(them, new PageUtil() { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }

        public DelegateCommand<object> EditCommand
        {
            get { return new DelegateCommand<object>(ExecEditCommand, CanExecEditCommand); }
        }

        /// <summary>
        /// The cast uses as, so an argument that is not a CTHEventMain reaches the dialog as null.
        /// ShowDialog blocks until the window closes, and the current Page is then reloaded
        /// whatever the dialog did.
        /// </summary>
        private void ExecEditCommand(object obj)
        {
            AddPointExchRoomActivity RoomPriceActivity = new AddPointExchRoomActivity(obj as CTHEventMain)
            {
                Owner = Application.Current.MainWindow
            };
            RoomPriceActivity.ShowDialog();

            GetEventList(them, Page);
        }

        private bool CanExecEditCommand(object obj)
        {
            return true;
        }

        public ICommand StopCommand
        {
            get { return new DelegateCommand<CTHEventMain>(ExcuteStopCommand); }
        }

        /// <summary>
        /// Flips IsEnable: 0 becomes 1, and any other value, 1 or null, becomes 0. For example, an
        /// event with IsEnable null is saved as 0. obj must not be null. The change is saved before
        /// the current page reloads, so the list shows what the service stored.
        /// </summary>
        private void ExcuteStopCommand(CTHEventMain obj)
        {
            if (obj.EventMain.IsEnable == 0)
            {
                obj.EventMain.IsEnable = 1;
            }
            else
            {
                obj.EventMain.IsEnable = 0;
            }
            ServiceConnect.HotelConnect.SaveTHEventMainByEventPoint(obj.EventMain);
            GetEventList(them, Page);
        }

        
      
        /// <summary>
        /// Opens the same dialog with no event passed in, waits for it to close, then reloads the
        /// current page.
        /// </summary>
        private void AddEventCom()
        {
            AddPointExchRoomActivity RoomPriceActivity = new AddPointExchRoomActivity
            {
                Owner = Application.Current.MainWindow
            };
            RoomPriceActivity.ShowDialog();
            GetEventList(them, Page);
        }

        public ICommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    _searchCommand = new RelayCommand(param => this.SearchCom());
                }
                return _searchCommand;
            }
        }

        private RelayCommand _searchCommand;

        /// <summary>
        /// Sets Id to -1 and copies the entered EventName. A null BeginTime becomes 1753-01-01 and
        /// a null EndTime becomes 9999-12-31, so both bounds are always set. IsEnable keeps the
        /// last enable choice, and results start at the first page.
        /// </summary>
        private void SearchCom()
        {
            them.Id = -1;
            them.StartDate = this.BeginTime == null ? Convert.ToDateTime("1753-01-01") : BeginTime;
            them.EndDate = this.EndTime == null ? Convert.ToDateTime("9999-12-31") : EndTime;
            them.EventName = this.EventName;
            this.GetEventList(them, new PageUtil() { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }

        private string _SelectedEventState;
        /// <summary>
        /// Setting this only raises a change notice; the query runs when ExecSelectedEventState is
        /// called.
        /// </summary>
        public string SelectedEventState
        {
            get { return _SelectedEventState; }
            set
            {
                _SelectedEventState = value;
                this.RaisePropertyChanged("SelectedEventState");
            }
        }

        private ObservableCollection<string> _EventState = new ObservableCollection<string>();
        public ObservableCollection<string> EventState
        {
            get { return _EventState; }
            set
            {
                _EventState = value;
                this.RaisePropertyChanged("EventState");
            }
        }

        private ObservableCollection<string> _EventEnable = new ObservableCollection<string>();
        public ObservableCollection<string> EventEnable
        {
            get { return _EventEnable; }
            set
            {
                _EventEnable = value;
                this.RaisePropertyChanged("EventEnable");
            }
        }

        private string _SelectedEventEnable;
        /// <summary>
        /// Setting this only raises a change notice; the query runs when ExecSelectedEventEnable is
        /// called.
        /// </summary>
        public string SelectedEventEnable
        {
            get { return _SelectedEventEnable; }
            set
            {
                _SelectedEventEnable = value;
                this.RaisePropertyChanged("SelectedEventEnable");
            }
        }

        /// <summary>
        /// GetEventList clears and refills this same collection instead of assigning a new one.
        /// </summary>
        private ObservableCollection<CTHEventMain> _EventList = new ObservableCollection<CTHEventMain>();
        public ObservableCollection<CTHEventMain> EventList
        {
            get { return _EventList; }
            set
            {
                _EventList = value;
                this.RaisePropertyChanged("EventList");
            }
        }

        private string _isremark = "更多>>";
        public string IsRemark
        {
            get { return _isremark; }
            set
            {
                _isremark = value;
                this.RaisePropertyChanged("IsRemark");
            }
        }
        private bool _isQueryEvent;
        public bool IsQueryEvent
        {
            get { return _isQueryEvent; }
            set
            {
                _isQueryEvent = value;
                this.RaisePropertyChanged("IsQueryEvent");
            }
        }
        /// <summary>
        /// BeginTime and EndTime are read only by SearchCom, which replaces a null with its fixed
        /// fallback date.
        /// </summary>
        private DateTime? _BeginTime;
        public DateTime? BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                this.RaisePropertyChanged("BeginTime");
            }
        }
        private DateTime? _EndTime;
        public DateTime? EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                this.RaisePropertyChanged("EndTime");
            }
        }
        private string _EventName;
        public string EventName
        {
            get { return _EventName; }
            set
            {
                _EventName = value;
                this.RaisePropertyChanged("EventName");
            }
        }

        private PageUtil _Page;
        /// <summary>
        /// Null until the first GetEventList returns. After that it holds the paging data from the
        /// last query and is passed back to reload that page.
        /// </summary>
        public PageUtil Page
        {
            get { return _Page; }
            set { _Page = value; RaisePropertyChanged("Page"); }
        }
    }
}
