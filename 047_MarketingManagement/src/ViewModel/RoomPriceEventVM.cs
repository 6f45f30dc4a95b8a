/*
 * Loads events of type "2" from the hotel service one page at a time and keeps the list in step
 * with filter choices, searches, edits and enable toggles. Here the state and enable filters run
 * through SelectedEventStateCommand and SelectedEventEnableCommand instead of public methods, and
 * toggles are saved with SaveTHEventMainByRoomPice. A single THEventMain, them, is the shared
 * filter: handlers change its fields in place and reload through GetEventList, so values set by
 * one handler persist into the next query. The stored Page lets edit, add and the toggle reload
 * the current page. The constructor calls Init, which fills the choice lists and loads the first
 * page.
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
    public class RoomPriceEventVM : BaseViewModel
    {
        /// <summary>
        /// Shared filter for every query. It is changed in place, so dates, EventName and IsEnable
        /// set by one handler stay in force for the others.
        /// </summary>
        THEventMain them = new THEventMain();
        public ICommand AddEventCommand
        {
            get
            {
                // Built once on first access and then reused.
                if (_addEventCommand == null)
                {
                    _addEventCommand = new RelayCommand(param => this.AddEventCom());
                }
                return _addEventCommand;
            }
        }

        private RelayCommand _addEventCommand;

      
        /// <summary>
        /// Each read returns a new DelegateCommand. Its CanExecute always returns true, so the
        /// command is never disabled.
        /// </summary>
        public DelegateCommand SelectedEventStateCommand
        {
            get { return new DelegateCommand(ExecSelectedEventState, CanExecSelectedEventState); }
        }

        /// <summary>
        /// Turns the chosen state into Id and date bounds, using midnight today from
        /// DateTime.Now.Date, then reloads from the first page.
        /// </summary>
        private void ExecSelectedEventState()
        {
            DateTime dNow = DateTime.Now.Date;
            switch (SelectedEventState)
            {
                case "当前生效":
                    them.Id = -4;
                    them.StartDate =  dNow;
                    them.EndDate = dNow;
                    break;
                // Only StartDate is set; EndDate is left from an earlier state or search.
                case "未过期":
                    them.Id = -2;
                    them.StartDate = dNow;
                    break;
                // Only EndDate is set; StartDate is left from before.
                case "已过期":
                    them.Id = -3;
                    them.EndDate = dNow;
                    break;
                // Null or any unmatched text clears Id and both dates.
                default:
                    them.Id = null;
                    them.StartDate = null;
                    them.EndDate = null;
                    break;
            }
            this.GetEventList(them, new PageUtil() {PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }

        private bool CanExecSelectedEventState()
        {
            return true;
        }

        /// <summary>
        /// Each call appends the enum names again, so running it twice would list every choice
        /// twice.
        /// </summary>
        public void Init()
        {
             Enum.GetNames(typeof(EventStateEnum)).ToList().ForEach(x => this.EventState.Add(x));
            // The match exists because the list came from the same enum, so the selection is not
            // null.
            this.SelectedEventState = this.EventState.FirstOrDefault(x => x == EventStateEnum.当前生效.ToString());
             Enum.GetNames(typeof(EventEnbaleEnum)).ToList().ForEach(x => this.EventEnable.Add(x));
            this.SelectedEventEnable = this.EventEnable.FirstOrDefault(x => x == EventEnbaleEnum.全部.ToString());
            // Runs the first query directly rather than through SelectedEventStateCommand.
            ExecSelectedEventState();
        }
        
        /// <summary>
        /// Tags the shared filter with EventType "2" and calls the room-price search. The PageUtil
        /// is passed by ref, and what comes back is stored in Page. The list is cleared first and
        /// stays empty if the call throws.
        /// </summary>
        private void GetEventList(THEventMain _THEventMain, PageUtil _PageUtil)
        {
            this.EventList.Clear();
            _THEventMain.EventType = "2";
            var list = ServiceConnect.HotelConnect.SearchTHEventMainByRoomPricePage(_THEventMain, ref _PageUtil);
            this.Page = _PageUtil;
            // Adds wrapped entities to the existing collection, so bindings see item changes
            // without a new collection.
            list.ToList().ForEach(x => this.EventList.Add(new CTHEventMain(x)));
        }

        public DelegateCommand<object> PageChangedCommand
        {
            get { return new DelegateCommand<object>(ExecPageChanged, CanExecPageChanged); }
        }

        private void ExecPageChanged(object o)
        {
            // A boxed int page index is required; anything else throws InvalidCastException.
            int index = (int)o;
            GetEventList(them, new PageUtil() { PageIndex = index, Pagesize = Constants.Pagesize });
        }

        private bool CanExecPageChanged(object o)
        {
            return true;
        }

        /// <summary>
        /// Like the other command properties here, every read builds a new instance.
        /// </summary>
        public DelegateCommand SelectedEventEnableCommand
        {
            get { return new DelegateCommand(ExecSelectedEventEnable, CanExecSelectedEventEnable);}
        }

        /// <summary>
        /// "启用" maps to IsEnable 1 and "禁用" to 0; any other value, null included, clears the enable
        /// filter. Dates and Id are kept, and the list restarts at the first page.
        /// </summary>
        private void ExecSelectedEventEnable()
        {
            switch (SelectedEventEnable)
            {
                case "启用":
                    them.IsEnable =(short?) 1;
                    break;
                case "禁用":
                    them.IsEnable = (short?)0;
                    break;
                    default:
                    them.IsEnable =null;
                    break;
            }
            this.GetEventList(them, new PageUtil() { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }

        private bool CanExecSelectedEventEnable()
        {
            return true;
        }

        public DelegateCommand<object> EditCommand
        {
            get { return new DelegateCommand<object>(ExecEditCommand, CanExecEditCommand); }
        }

        /// <summary>
        /// A non-CTHEventMain argument reaches the dialog as null through the as cast. The modal
        /// dialog blocks, then the current Page reloads regardless of the outcome.
        /// </summary>
        private void ExecEditCommand(object obj)
        {
            AddRoomPriceActivity RoomPriceActivity = new AddRoomPriceActivity(obj as CTHEventMain)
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
        /// IsEnable 0 becomes 1, and 1 or null becomes 0. For example, null is saved as 0. obj must
        /// be non-null. The entity is saved first so the reload shows the stored value.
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
            ServiceConnect.HotelConnect.SaveTHEventMainByRoomPice(obj.EventMain);
            this.GetEventList(them, Page);
        }

      
        /// <summary>
        /// Opens the dialog with no existing event, then reloads the current page once it closes.
        /// </summary>
        private void AddEventCom()
        {
            AddRoomPriceActivity RoomPriceActivity = new AddRoomPriceActivity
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
        /// Sets Id to -1 and takes EventName as entered. A null BeginTime is replaced by 1753-01-01
        /// and a null EndTime by 9999-12-31, so the filter always has both bounds. The last
        /// IsEnable choice still applies, and paging restarts at Constants.PageIndex.
        /// </summary>
        private void SearchCom()
        {
            them.Id = -1;
            them.StartDate = this.BeginTime == null ? Convert.ToDateTime("1753-01-01") : BeginTime;
            them.EndDate = this.EndTime== null ? Convert.ToDateTime("9999-12-31") : EndTime;
            them.EventName = this.EventName;
            this.GetEventList(them, new PageUtil() { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }

        private string _SelectedEventState;
        /// <summary>
        /// The setter only notifies; filtering runs through SelectedEventStateCommand.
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
        /// The setter only notifies; filtering runs through SelectedEventEnableCommand.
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
        private DateTime? _BeginTime;
        /// <summary>
        /// Read only by SearchCom, where null means the fixed fallback start date.
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                this.RaisePropertyChanged("BeginTime");
            }
        }
        /// <summary>
        /// Construction runs Init, so creating the view model already queries the hotel service for
        /// the first page.
        /// </summary>
        public RoomPriceEventVM()
        {
            Init();
           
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
        /// Stays null until the first query returns, then holds the last paging result used to
        /// reload the same page.
        /// </summary>
        public PageUtil Page
        {
            get { return _Page; }
            set { _Page = value; RaisePropertyChanged("Page"); }
        }
    }
}
