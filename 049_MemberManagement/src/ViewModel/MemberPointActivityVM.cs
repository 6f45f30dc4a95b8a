/*
 * Drives a screen that lists member points rules, filters them and opens dialogs to add, edit or
 * enable and disable them. Every filter lives in the shared tmactivities object, and each command
 * changes part of it and then calls GetEventList. GetEventList sends the whole filter to
 * ServiceConnect.MemberConnect with page 1 and replaces EventList and Page with the result.
 * Filters therefore add up: changing the enable filter keeps the current date-state filter, and a
 * text search keeps the enable filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Model.Member;
using Model.Common;
using Telerik.Windows.Data;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using Common.Command;
using Microsoft.Practices.Prism.Commands;
using MemberManagement.ChildWindow;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Utils;

namespace MemberManagement.ViewModel
{
    /// <summary>
    /// Bound properties raise change notifications by name through RaisePropertyChanged from
    /// BaseViewModel, so a renamed property needs its string updated too.
    /// </summary>
    class MemberPointActivityVM : BaseViewModel
    {
        /// <summary>
        /// Query filter shared by all commands and passed to every reload; ActivityType is fixed at
        /// creation and no command here changes it.
        /// </summary>
        public TMActivities tmactivities = new TMActivities() { ActivityType = 4 };

        private ObservableCollection<string> _EventState = new ObservableCollection<string>();
        private RelayCommand _addEventCommand;
        private RelayCommand _searchCommand;

        private string _SelectedEventState;

        private ObservableCollection<string> _EventEnable = new ObservableCollection<string>();
        private string _SelectedEventEnable;

        private bool _isQueryEvent = false;
        private DateTime? _BeginTime;
        private DateTime? _EndTime;
        private string _EventName;

        private ObservableCollection<MemberPointsRule> _EventList = new ObservableCollection<MemberPointsRule>();

        /// <summary>
        /// Initial label text ("More&gt;&gt;") bound through IsRemark.
        /// </summary>
        private string _isremark = "更多>>";

        private DataPage<MemberPointsRule> _page;

        public MemberPointActivityVM()
        {
            Init();

        }

        /// <summary>
        /// Fills the two option lists and picks the defaults; it does not call GetEventList itself.
        /// The selected strings must match the case labels in ExecSelectedEventState and
        /// ExecSelectedEventEnable exactly, or the default branch runs.
        /// </summary>
        public void Init()
        {
            this.EventState.Add("全部");
            this.EventState.Add("当前生效");
            this.EventState.Add("未过期");
            this.EventState.Add("已过期");

            // Selects the currently-in-effect option, so a later ExecSelectedEventState run
            // without a new choice filters on today.
            SelectedEventState = "当前生效";

            this.EventEnable.Add("全部");
            this.EventEnable.Add("禁用");
            this.EventEnable.Add("启用");
            this.SelectedEventEnable = "全部";
        }

        #region 根据活动状态查询
        /// <summary>
        /// The getter builds a new DelegateCommand on every read, unlike the cached RelayCommand
        /// properties further down.
        /// </summary>
        public DelegateCommand SelectedEventStateCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectedEventState, CanExecSelectedEventState);
            }
        }

        /// <summary>
        /// Maps the chosen date-state label to SearchIf and date bounds on the shared filter. "All"
        /// or any unknown label clears SearchIf and both dates.
        /// </summary>
        private void ExecSelectedEventState()
        {
            // Time of day is dropped, so for example 15:42 becomes 00:00 of the same day and the
            // bound covers the whole date.
            DateTime now = DateTime.Now.Date;
            switch (SelectedEventState)
            {
                case "当前生效":
                    tmactivities.SearchIf = -4;
                    tmactivities.BeginTime = now;
                    tmactivities.EndTime = now;
                    break;
                case "未过期":
                    tmactivities.SearchIf = -2;
                    tmactivities.BeginTime = now;
                    break;
                case "已过期":
                    tmactivities.SearchIf = -3;
                    tmactivities.BeginTime = now;
                    break;
                default:
                    tmactivities.SearchIf = null;
                    tmactivities.BeginTime = null;
                    tmactivities.EndTime = null;
                    break;
            }
            
            // Each filter change restarts from the first page so the list does not point at a page
            // beyond the new result.
            GetEventList(tmactivities, new PageUtil(1) { PageIndex = Common.Constants.PageIndex, Pagesize = Common.Constants.Pagesize });
        }

        private Boolean CanExecSelectedEventState()
        {
            return true;
        }

        /// <summary>
        /// Sets IsBusy, then hands two delegates to AsyncLoadData: the first fetches and stores the
        /// page, the second clears IsBusy. It takes the filter as a parameter, but every caller
        /// passes the shared tmactivities field.
        /// </summary>
        public void GetEventList(TMActivities tmactivities, PageUtil _PageUtil)
        {
            IsBusy = true;
            AsyncLoadData load = new AsyncLoadData();
            load.LoadData(() =>
            {
                // Empties the collection the view currently holds before the property is pointed
                // at the new page's list.
                EventList.Clear();
                // Page keeps the whole returned page object, and EventList then takes its List for
                // binding.
                Page = ServiceConnect.MemberConnect.QueryTMPointsRuleList(tmactivities, _PageUtil);
                EventList = Page.List;

            }, () =>
            {
                // The second delegate is the only place IsBusy is reset.
                IsBusy = false;
            });
        }
        #endregion

        #region 根据活动启用状态查询

        public DelegateCommand SelectedEventEnableCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectedEventEnable, CanExecSelectedEventEnable);
            }
        }

        /// <summary>
        /// "Enabled" maps to 1, "Disabled" to 0, and "All" or any other label sets null. The
        /// date-state fields stay as they are, so both filters apply together.
        /// </summary>
        private void ExecSelectedEventEnable()
        {

            switch (SelectedEventEnable)
            {
                case "启用":
                    tmactivities.IsEnable = 1;
                    break;
                case "禁用":
                    tmactivities.IsEnable = 0;
                    break;
                default:
                    tmactivities.IsEnable = null;
                    break;
            }

            GetEventList(tmactivities, new PageUtil(1) { PageIndex = Common.Constants.PageIndex, Pagesize = Common.Constants.Pagesize });
        }

        private Boolean CanExecSelectedEventEnable()
        {
            return true;
        }

        #endregion
        #region 活动编辑
        /// <summary>
        /// 活动编辑
        /// </summary>
        public DelegateCommand<object> EditCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecEditCommand, CanExecEditCommand);
            }
        }

        /// <summary>
        /// The command parameter must be a MemberPointsRule; its tmpa is handed to the edit dialog.
        /// </summary>
        private void ExecEditCommand(object obj)
        {
            AddAndEditPointsRule addAndEditPointsRule = new AddAndEditPointsRule((obj as MemberPointsRule).tmpa);
            addAndEditPointsRule.Owner = System.Windows.Application.Current.MainWindow;
            addAndEditPointsRule.ShowDialog();
            // ShowDialog blocks until the dialog closes, so the reload fetches page 1 after any
            // save the dialog made.
            GetEventList(tmactivities, new PageUtil(1) { PageIndex = Common.Constants.PageIndex, Pagesize = Common.Constants.Pagesize });
        }

        private Boolean CanExecEditCommand(object obj)
        {
            return true;
        }
        #endregion
        /// <summary>
        /// 停用（启用）
        /// </summary>
        public ICommand StopCommand
        {
            get
            {
                return new DelegateCommand<MemberPointsRule>(ExcuteStopCommand);
            }
        }

        /// <summary>
        /// Flips the row's enable flag: 0 becomes 1, and any other value, such as 1, becomes 0.
        /// </summary>
        private void ExcuteStopCommand(MemberPointsRule obj)
        {

            if (obj.tmpa.IsEnable == 0)
                obj.tmpa.IsEnable = 1;
            else
                obj.tmpa.IsEnable = 0;

            // Only IsEnable and the Id, taken from tmpa.PId, are sent. The row's tmpa was already
            // changed above, before this call.
            ServiceConnect.MemberConnect.UpdateTMPointsRule(new TMPointsRule() { IsEnable = obj.tmpa.IsEnable, Id = obj.tmpa.PId });
            GetEventList(tmactivities, new PageUtil(1) { PageIndex = Common.Constants.PageIndex, Pagesize = Common.Constants.Pagesize });
        }
        /// <summary>
        /// 新建活动
        /// </summary>
        public new ICommand AddEventCommand
        {
            // Created once on first read and reused afterwards; the `new` modifier hides a base
            // member of the same name.
            get
            {
                if (_addEventCommand == null)
                    _addEventCommand = new RelayCommand(
                        param => AddEventCom()
                    );

                return _addEventCommand;
            }
        }

        private void AddEventCom()
        {
            AddAndEditPointsRule addAndEditPointsRule = new AddAndEditPointsRule();
            addAndEditPointsRule.Owner = System.Windows.Application.Current.MainWindow;
            addAndEditPointsRule.ShowDialog();
            GetEventList(tmactivities, new PageUtil(1) { PageIndex = Common.Constants.PageIndex, Pagesize = Common.Constants.Pagesize });
        }

        public new ICommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                    _searchCommand = new RelayCommand(
                        param => SearchCom()
                    );

                return _searchCommand;
            }
        }

        /// <summary>
        /// A text search sets SearchIf to -1 and replaces the date bounds that the state dropdown
        /// put in place. IsEnable from the enable dropdown is kept.
        /// </summary>
        private void SearchCom()
        {
            tmactivities.SearchIf = -1;
            // An empty date input becomes a fixed outer bound: no begin date gives 1753-01-01 and
            // no end date gives 9999-12-31, so that side does not narrow the search.
            tmactivities.BeginTime = BeginTime == null ? Convert.ToDateTime("1753-01-01") : BeginTime;
            tmactivities.EndTime = EndTime == null ? Convert.ToDateTime("9999-12-31") : EndTime;
            // EventName goes through as typed, including null, when the box was never filled.
            tmactivities.ActivitiesName = EventName;
            GetEventList(tmactivities, new PageUtil(1) { PageIndex = Common.Constants.PageIndex, Pagesize = Common.Constants.Pagesize });
        }


        /// <summary>
        /// Setting this only raises the notification; the query runs when SelectedEventStateCommand
        /// executes.
        /// </summary>
        public string SelectedEventState
        {
            get
            {
                return _SelectedEventState;
            }
            set
            {
                _SelectedEventState = value;
                RaisePropertyChanged("SelectedEventState");
            }
        }

        public ObservableCollection<string> EventState
        {
            get
            {
                return _EventState;
            }
            set
            {

                _EventState = value;
                RaisePropertyChanged("EventState");

            }
        }

        public ObservableCollection<string> EventEnable
        {
            get
            {
                return _EventEnable;
            }
            set
            {

                _EventEnable = value;
                RaisePropertyChanged("EventEnable");

            }
        }

        public string SelectedEventEnable
        {
            get
            {
                return _SelectedEventEnable;
            }
            set
            {
                _SelectedEventEnable = value;
                RaisePropertyChanged("SelectedEventEnable");
            }
        }

        /// <summary>
        /// GetEventList assigns a new collection here, so bindings must follow the property change
        /// rather than keep the old instance.
        /// </summary>
        public ObservableCollection<MemberPointsRule> EventList
        {
            get
            {
                return _EventList;
            }
            set
            {

                _EventList = value;
                RaisePropertyChanged("EventList");

            }
        }

        public string IsRemark
        {
            get { return _isremark; }
            set { _isremark = value; RaisePropertyChanged("IsRemark"); }
        }

        public new bool IsQueryEvent
        {
            get { return _isQueryEvent; }
            set { _isQueryEvent = value; RaisePropertyChanged("IsQueryEvent"); }
        }
        /// <summary>
        /// 查询条件：查询开始时间
        /// </summary>
        public new DateTime? BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; RaisePropertyChanged("BeginTime"); }
        }
        /// <summary>
        /// 查询条件：查询结束时间
        /// </summary>
        public new DateTime? EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; RaisePropertyChanged("EndTime"); }
        }

        public new String EventName
        {
            get { return _EventName; }
            set { _EventName = value; RaisePropertyChanged("EventName"); }
        }

        /// <summary>
        /// The getter creates an empty DataPage on first read, so bindings see a non-null object
        /// before the first load finishes.
        /// </summary>
        public new DataPage<MemberPointsRule> Page
        {
            get { return _page ?? (_page = new DataPage<MemberPointsRule>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

    }
}
