/*
 * Searches hotel shifts page by page through SearchHShiftPage and exposes the returned page for
 * selection. Each query is built from SearchClass as the shift number, EndTime, and a Whether
 * value of 1 unless the view model was created with isSelectAll, in which case Whether is null.
 * The constructor and SearchCommand both load with Constants.Pagesize and Constants.PageIndex.
 */
using System;
using System.Collections.ObjectModel;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using Model.Common;

namespace Reception.ViewModel
{
  public  class SelectClassVm:BaseViewModel
    {
        public SelectClassVm(bool isSelectAll = false )
        {
            _isAll = isSelectAll;
            // Refresh takes the page size first and the index second, the reverse of
            // AllOrderInfoVm.Refresh; the arguments here follow that order.
            Refresh(Constants.Pagesize,Constants.PageIndex);
        }

        public void Refresh( int pagesize, int pageIndex)
        {
            ThShiftList.Clear();

            // With _isAll false the query carries Whether = 1; with true it carries null.
            // SearchClass and EndTime are sent as they stand, null included.
            var sel = new THShift() { No = SearchClass, Whether = !_isAll ? 1 : (short?)null, Endtime = EndTime };
            var page = new PageUtil(1) { Pagesize = pagesize, PageIndex = pageIndex };
            Page = ServiceConnect.HotelConnect.SearchHShiftPage(sel, page);
            // The returned page's List replaces ThShiftList, so the Clear above only empties the
            // previous collection.
            ThShiftList = Page.List;
        }

        #region 属性
        private bool _isAll;

        private string _searchClass;
        /// <summary>
        /// 搜索班次
        /// </summary>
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
        /// <summary>
        /// 班次
        /// </summary>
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
        /// <summary>
        /// 选中的班次
        /// </summary>
        public THShift ThShiftSelected
        {
            get { return _thShiftSelected; }
            set
            {
                _thShiftSelected = value;
                RaisePropertyChanged("ThShiftSelected");
            }
        }


        #endregion

        #region 命令
        public DelegateCommand SearchCommand
        {
            get
            {
                // A new DelegateCommand is created on every read of this property, and
                // CanExecSearchCommand always returns true, so search is never disabled.
                return new DelegateCommand(ExecSearchCommand, CanExecSearchCommand);
            }
        }

        private void ExecSearchCommand()
        {
            Refresh(Constants.Pagesize,Constants.PageIndex);
        }

        private bool CanExecSearchCommand()
        {
            return true;
        }
        #endregion

        private DataPage<THShift> _page;
        public DataPage<THShift> Page
        {
            get
            {
                return _page ?? (_page = new DataPage<THShift>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

      /// <summary>
      /// Sent as Endtime in every query; it stays null until the view sets it.
      /// </summary>
      private DateTime? _EndTime;
      public  DateTime? EndTime { get { return _EndTime; } set { _EndTime = value; RaisePropertyChanged("EndTime"); } }
    }
}
