/*
 * Backs a shift search list. The constructor takes a flag and immediately loads the first page.
 * SearchComm reloads from the first page. Refresh clears the list, builds a YUShift filter from
 * SearchShiftNo, ShiftName and EndTime, and asks the front service for one page. It then replaces
 * Page and YUShiftList with the result. IsBusy is true while the load runs.
 */
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class QueryShiftNoViewVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// Chosen once in the constructor. When true, Refresh leaves IsShift null in the query;
        /// when false, it sends IsShift = 1.
        /// </summary>
        private bool _isShift;
        public QueryShiftNoViewVM(bool isShift)
        {
            _isShift = isShift;
            // The first load runs with every search field still empty.
            Refresh(Constants.PageIndex);
        }

        #region 绑定属性

        private ICommand _SearchComm;
        /// <summary>
        /// 查询命令
        /// </summary>
        public ICommand SearchComm
        {
            get
            {
                // Created once on first read and reused afterwards.
                return _SearchComm ?? (_SearchComm =
                    new MELREVIO.Shared.BaseModel.RelayCommand(param => { SelectMethod(); }));
            }
        }

        /// <summary>
        /// 查询列表数据
        /// </summary>
        private void SelectMethod()
        {
            // Searching always restarts at the first page, since the filters may have changed.
            Refresh(Constants.PageIndex);
        }

        private bool _IsBusy;
        /// <summary>
        /// 是否忙碌
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    this.RaisePropertyChanged("IsBusy");
                }
            }
        }

        private ObservableCollection<YUShift> _YUShiftList = new ObservableCollection<YUShift>();
        public ObservableCollection<YUShift> YUShiftList
        {
            get
            {
                return _YUShiftList;
            }
            set
            {
                _YUShiftList = value;
                RaisePropertyChanged("YUShiftList");
            }
        }

        private YUShift _SelectedShiftItem = new YUShift();
        public YUShift SelectedShiftItem
        {
            get
            {
                return _SelectedShiftItem;
            }
            set
            {
                _SelectedShiftItem = value;
                RaisePropertyChanged("SelectedShiftItem");
            }
        }


        private DateTime? _EndTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

    

        private DataPage<YUShift> _page;
        /// <summary>
        /// 分页
        /// </summary>
        public DataPage<YUShift> Page
        {
            get { return _page ?? (_page = new DataPage<YUShift>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion

        #region 初始化
        /// <param name="pageIndex"></param>
        public void Refresh(int pageIndex)
        {
            // Emptied before the load, so old rows disappear while the new page is fetched.
            YUShiftList.Clear();
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // IsShift starts at 1 and is cleared just below only when the view model was built
                // with isShift true.
                YUShift model = new YUShift { ShiftNo = SearchShiftNo, IsShift=1, EndTime=EndTime,UserName=ShiftName };
                if (_isShift)
                {
                    model.IsShift = null;
                }
                Page = ServiceConnect.FrontConnect.SearchShiftForList(model, new PageUtil(pageIndex) { Pagesize = Constants.PageSize });
                // Replaces the whole collection with the page's list instead of adding to the
                // cleared one.
                YUShiftList = Page.List;
            }, () => { this.IsBusy = false; });
           
        }
        #endregion

        private string _searchShiftNo;
        public string SearchShiftNo
        {
            get { return _searchShiftNo; }
            set
            {
                _searchShiftNo = value;
                RaisePropertyChanged("SearchShiftNo");
            }
        }

        private string _shiftName;
        public string ShiftName
        {
            get { return _shiftName; }
            set
            {
                _shiftName = value;
                RaisePropertyChanged("ShiftName");
            }
        }

        private string _SelectShiftNo;
        public string SelectShiftNo
        {
            get { return _SelectShiftNo; }
            set
            {
                _SelectShiftNo = value;
                RaisePropertyChanged("SelectShiftNo");
            }
        }

    }
}
