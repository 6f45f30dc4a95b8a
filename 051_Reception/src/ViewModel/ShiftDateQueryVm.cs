/*
 * Queries shift handover records page by page for a date range and exposes them to the view. The
 * constructor runs a first query at once with both dates empty, QueryCommand reruns it from the
 * default page, and CleanCommand only empties the dates. Each query sets IsBusy, builds a THShift
 * filter, calls the hotel service inside the first delegate of Common.AsyncLoadData, and stores
 * the returned page in Page and its List in ShiftList, whose setters raise change notifications
 * for binding.
 */
using Common.Command;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace Reception.ViewModel
{
    public class ShiftDateQueryVm : Common.ViewModelBase.BaseViewModel
    {
        private IUnityContainer _unity;
        private IRegionManager _region;
        private RelayCommand _queryCommand;
        private RelayCommand _cleanCommand;
        private DateTime? _begindatetime;
        private DateTime? _enddatetime;
        private ObservableCollection<THShift> _shiftlist;
        private Model.Common.DataPage<MELREVIO.Server.Models.Hotel.THShift> _page;
        private MELREVIO.Server.Models.Hotel.THShift _selectClass;
        public ShiftDateQueryVm(IUnityContainer unity, IRegionManager region)
        {
            this.DisPlayName = "交班数据查询";
            this._unity = unity;
            this._region = region;
            // Both dates are still null here, so this first load sends a filter with no date
            // bounds.
            Refresh(Common.Constants.Pagesize, Common.Constants.PageIndex);
        }
        
        /// <summary>
        /// Loads the requested page for the current BeginDateTime and EndDateTime; the second
        /// delegate passed to LoadData is where IsBusy is cleared again.
        /// </summary>
        public void Refresh(int pagesize, int pageIndex)
        {
            try
            {
                IsBusy = true;
                new Common.AsyncLoadData().LoadData(() =>
                {
                    //按条件查询
                    THShift tHShift = new THShift { WhereBeginTime = BeginDateTime, WhereEndTime = EndDateTime == null ? null : (DateTime?)EndDateTime.Value.AddDays(1) , Whether=1};

                    PageUtil pu = new PageUtil(1) { Pagesize = pagesize, PageIndex = pageIndex };
                    // If the service returns null, the Page getter hands back a new empty DataPage
                    // on the next read, so the following line reads that empty page instead of
                    // failing.
                    Page = ServiceConnect.HotelConnect.SearchHShiftPage(tHShift, pu);

                    ShiftList = Page.List;

                }, () =>
                {
                    IsBusy = false;
                });
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 点击交班查詢按钮行为
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                // The command is created once and cached, so every binding gets the same instance.
                return _queryCommand ?? (_queryCommand = new RelayCommand((param) =>
                {
                    QueryCom();
                }));
            }
        }

        /// <summary>
        /// 点击查询命令
        /// </summary>
        public void QueryCom()
        {
            try
            {
                IsBusy = true;
                new Common.AsyncLoadData().LoadData(() =>
                {
                    //按条件查询
                    THShift tHShift = new THShift { WhereBeginTime = BeginDateTime, WhereEndTime = EndDateTime == null ? null : (DateTime?)EndDateTime.Value.AddDays(1) ,Whether=1};

                    // The bound list is not cleared on this worker thread; it is replaced below.
                    Page = ServiceConnect.HotelConnect.SearchHShiftPage(tHShift, new PageUtil(1) { Pagesize = Common.Constants.Pagesize, PageIndex = Common.Constants.PageIndex });
                    ShiftList = Page.List;

                }, () =>
                {
                    IsBusy = false;
                });
            }
            catch (Exception)
            {
                // Exceptions caught here are reported with the shared Common.Constants.EXCEPTION
                // message rather than rethrown as Refresh does.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Common.Constants.EXCEPTION });
            }
        }

        /// <summary>
        /// 清除命令
        /// </summary>
        public ICommand CleanCommand
        {
            get
            {
                return _cleanCommand ?? (_cleanCommand = new RelayCommand((param) =>
                {
                    CleanCom();
                }));
            }
        }

        /// <summary>
        /// 清除按钮命令
        /// </summary>
        private void CleanCom()
        {
            // Only the filter dates are cleared; ShiftList keeps its rows until the next query
            // runs.
            BeginDateTime = null;
            EndDateTime = null;
        }


        #region 属性
        public DateTime? BeginDateTime
        {
            get { return _begindatetime; }
            set
            {
                _begindatetime = value;
                RaisePropertyChanged("BeginDateTime");
            }
        }

        public DateTime? EndDateTime
        {
            get { return _enddatetime; }
            set
            {
                _enddatetime = value;
                RaisePropertyChanged("EndDateTime");
            }
        }

        public ObservableCollection<THShift> ShiftList
        {
            get
            {
                // A null list, including one assigned from an empty page, is replaced by a new
                // empty collection on read, so the view never binds to null.
                if (_shiftlist == null)
                {
                    _shiftlist = new ObservableCollection<THShift>();
                }
                return _shiftlist;
            }
            set
            {
                _shiftlist = value;
                RaisePropertyChanged("ShiftList");
            }
        }

        public Model.Common.DataPage<THShift> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new Model.Common.DataPage<THShift>();
                }
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        public THShift SelectClass
        {
            get { return _selectClass; }
            set { _selectClass = value; RaisePropertyChanged("SelectClass"); }
        }
        #endregion
    }

}
