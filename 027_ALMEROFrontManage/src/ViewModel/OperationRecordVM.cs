/*
 * Loads the operation records of the given order into a bindable list, filtered also by the
 * current site, and keeps IsBusy true while the load runs.
 */
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.User;
using System.Collections.ObjectModel;
using SV = ALMERO.Services.ServiceConnect;
using ALMERO.Common;
using MELREVIO.Shared.Thread;
using System.Windows;
using MELREVIO.Shared.Utils;


namespace ALMERO.FrontManage.ViewModel
{
    public class OperationRecordVM:BaseViewModel
    {
        public OperationRecordVM(string order_no=null)
        {
            InitList(order_no);
        }
        private void InitList(string order_no = null)
        {
            // Set before LoadData starts; the second callback clears it once loading completes.
            IsBusy = true;
            YUOperation operation = new YUOperation();
            new AsyncLoadData().LoadData(() =>
            {
                operation.OrderNo = order_no;
                operation.SideCode = User.GetSiteCode().SiteCode;

                #region 查询操作记录
                // Replaced through the setter so bindings are notified of the new list.
                OperationList = SV.FrontConnect.SearchOperationForList(operation).ToObservableCollection();
                #endregion
            }, () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// 操作记录集合
        /// </summary>
        private ObservableCollection<YUOperation> _OperationList;
        public ObservableCollection<YUOperation> OperationList
        {
            get
            {
                // Created on first read, so bindings see an empty list rather than null before the
                // load finishes.
                return _OperationList ?? (_OperationList = new ObservableCollection<YUOperation>());
            }
            set
            {
                _OperationList = value;
                RaisePropertyChanged("OperationList");
            }
        }

        private YUOperation _SelectOperation;

        public YUOperation SelectOperation
        {
            get { return _SelectOperation ?? (_SelectOperation = new YUOperation()); }
            set { _SelectOperation = value; RaisePropertyChanged("SelectOperation"); }
        }
        private bool _IsBusy;

        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises the change notification only when the value actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }


    }
}
