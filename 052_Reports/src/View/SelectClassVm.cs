/*
 * View model for the shift picker. The constructor loads the first page at once. Refresh builds a
 * THShift filter from SearchClass and EndTime with Whether set to 1, requests one page from the
 * hotel service, and replaces ThShiftList with that page's list. SearchCommand repeats the load
 * from the first page, and paging goes through Refresh with a new index. Every settable property
 * raises PropertyChanged so bindings see each replacement.
 */
using MELREVIO.Client.Services;

using Model;
using Model.Common;

using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;

using Microsoft.Practices.Prism.Commands;

using Common.ViewModelBase;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Reports.View
{
    #region vm
    public class SelectClassVm : BaseViewModel
    {
        public SelectClassVm()
        {
            Refresh(Common.Constants.Pagesize, Common.Constants.PageIndex);
        }

        public void Refresh(int pagesize, int pageIndex)
        {
            // Clears the collection bound so far; it is then replaced by the page's list, not
            // refilled.
            ThShiftList.Clear();
            // A null SearchClass or EndTime is sent as null in the filter.
            THShift thShift = new THShift { No = SearchClass, Whether =1, Endtime = EndTime };
            PageUtil util = new PageUtil(1);
            util.Pagesize = pagesize;
            util.PageIndex = pageIndex;
            // Page holds the service result, including the list assigned next.
            Page = ServiceConnect.HotelConnect.SearchHShiftPage(thShift, util);
            ThShiftList = Page.List;
        }

        #region 查询

        public DelegateCommand SearchCommand
        {
            get
            {
                // A new command is created on each read; it can always execute.
                return new DelegateCommand(ExecSearchCommand, CanExecSearchCommand);
            }
        }

        private void ExecSearchCommand()
        {
            Refresh(Common.Constants.Pagesize, Common.Constants.PageIndex);
        }

        private bool CanExecSearchCommand()
        {
            return true;
        }

        #endregion

        private string _searchClass;
        public string SearchClass
        {
            get { return _searchClass; }
            set
            {
                _searchClass = value;
                RaisePropertyChanged("SearchClass");
            }
        }

        private ObservableCollection<THShift> _thShiftList = new ObservableCollection<THShift>();
        public ObservableCollection<THShift> ThShiftList
        {
            get { return _thShiftList; }
            set
            {
                _thShiftList = value;
                RaisePropertyChanged("ThShiftList");
            }
        }

        private THShift _thShiftSelected = new THShift();
        public THShift ThShiftSelected
        {
            get { return _thShiftSelected; }
            set
            {
                _thShiftSelected = value;
                RaisePropertyChanged("ThShiftSelected");
            }
        }

        private DataPage<THShift> _page;
        public DataPage<THShift> Page
        {
            get
            {
                // Created lazily so bindings never see a null Page before the first load.
                if (_page == null)
                {
                    _page = new DataPage<THShift>();
                }
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// Sent as Endtime in the shift filter on each Refresh.
        /// </summary>
        private DateTime? _EndTime;
        public DateTime? EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; this.RaisePropertyChanged("EndTime"); }
        }
    }
    #endregion

}
