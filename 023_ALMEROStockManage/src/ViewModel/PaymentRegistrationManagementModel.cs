/*
 * Drives a paged list of payment registrations. The filter properties (date range, supplier name,
 * search mode and pay mode) feed Query, which fetches one page from StockConnect on a background
 * task and replaces Items and the two totals. The constructor sets a default date range and loads
 * at once. Undo asks for a reason in a confirmation dialog, calls StockConnect.UndoPayAction and
 * reloads on success, while Add opens the payment registration dialog modally and reloads after it
 * closes. While IsUIBusy is set, Query returns without fetching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ViewModel
{
    public class PaymentRegistrationManagementModel : BaseViewModel
    {
        private DateTime _endTime;
        private DateTime _beginTime;
        private string _supplierName;
        private short _selectedSearchMode;
        private short _selectedPayMode;
        private int _payablesTotalMoney;
        private int _payTotalMoney;

        private ICommand _commandQuery;
        private ICommand _commandUndo;
        private ICommand _commandAdd;

        public PaymentRegistrationManagementModel()
        {
            // The default range runs from midnight on the first of the current month to midnight
            // at the start of tomorrow, so all of today falls inside it.
            _endTime = DateTime.Now.Date.AddDays(1);
            _beginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            _selectedSearchMode = (short)SearchModeEnum.PROVIDER;

            // Items is still null here, so this loads page 1.
            QueryFunc();
        }

        private DataPage<PaymentRegistrationModel> _items;
        private bool _isUIBusy;

        public bool IsUIBusy
        {
            get { return _isUIBusy; }
            set
            {
                _isUIBusy = value;
                RaisePropertyChanged("IsUIBusy");
            }
        }

        public DateTime BeginTime
        {
            get { return _beginTime; }
            set
            {
                _beginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public string SupplierName
        {
            get { return _supplierName; }
            set
            {
                _supplierName = value;
                RaisePropertyChanged("SupplierName");
            }
        }

        public int PayablesTotalMoney
        {
            get { return _payablesTotalMoney; }
            set
            {
                _payablesTotalMoney = value;
                RaisePropertyChanged("PayablesTotalMoney");
            }
        }

        public int PayTotalMoney
        {
            get { return _payTotalMoney; }
            set
            {
                _payTotalMoney = value;
                RaisePropertyChanged("PayTotalMoney");
            }
        }

        public Dictionary<string, short> SearchModes
        {
            get { return StockConstants.SearchModes; }
        }

        public Dictionary<string, short> PayModes
        {
            get { return StockConstants.PayModes; }
        }

        public short SelectedSearchMode
        {
            get { return _selectedSearchMode; }
            set
            {
                _selectedSearchMode = value;
                RaisePropertyChanged("SelectedSearchMode");
            }
        }

        public short SelectedPayMode
        {
            get { return _selectedPayMode; }
            set
            {
                _selectedPayMode = value;
                RaisePropertyChanged("SelectedPayMode");
            }
        }

        public DataPage<PaymentRegistrationModel> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                RaisePropertyChanged("Items");
            }
        }

        public ICommand CommandQuery
        {
            get { return _commandQuery ?? (_commandQuery = new RelayCommand(QueryFunc)); }
        }

        public ICommand CommandUndo
        {
            // The generic RelayCommand passes the row bound as the command parameter straight to
            // UndoFunc.
            get { return _commandUndo ?? (_commandUndo = new RelayCommand<PaymentRegistrationModel>(UndoFunc)); }
        }

        public ICommand CommandAdd
        {
            get { return _commandAdd ?? (_commandAdd = new RelayCommand(AddFunc)); }
        }

        private void QueryFunc()
        {
            // Re-runs the filters on the current page, falling back to page 1 before any data has
            // been loaded.
            Query(Items?.PageUtil?.PageIndex ?? 1);
        }

        public void Query(int page)
        {
            if (IsUIBusy)
            {
                return;
            }
            // The service call runs off the UI thread, and the properties are set from that
            // thread. A failure in the call is reported and IsUIBusy is cleared either way.
            Task task = new Task(() =>
            {
                IsUIBusy = true;
                try
                {
                var query = new PaymentRegistrationModel
                {
                    BeginTime = BeginTime,
                    EndTime = EndTime,
                    SupplierName = SupplierName,
                    SearchMode = SelectedSearchMode,
                    PayMode = SelectedPayMode,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                };
                // A pay mode of 0 is turned into null in the query instead of being sent as a mode
                // value.
                if (SelectedPayMode == 0)
                {
                    query.PayMode = null;
                }
                var data = StockConnect.SearchPaymentRegistrationForPage(query, new StockModels.PageSplit.PageUtil(1)
                {
                    PageIndex = page,
                    Pagesize = StockConstants.PageSize
                });
                // A new DataPage replaces the old one, so the current page index afterwards is
                // whatever the service returned in pageUtil.
                Items = new DataPage<PaymentRegistrationModel>();
                Items.List = data.List.ToObservableCollection();
                Items.PageUtil = data.pageUtil;
                // Both totals sum only the rows of the current page, with null amounts counted as
                // 0.
                PayablesTotalMoney = Items.List.Sum(x=>x.Payables ?? 0);
                PayTotalMoney = Items.List.Sum(x=>x.Payments ?? 0);
                }
                catch (Exception ex)
                {
                    // The catch runs on the task's thread, so the warning box is dispatched to the
                    // application's UI dispatcher.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => NotificationShow.ShowWarningBox(ex.Message)));
                }
                finally
                {
                    IsUIBusy = false;
                }
            });
            task.Start();
        }

        private void UndoFunc(PaymentRegistrationModel model)
        {
            // The dialog must leave Flag at 1 to continue; any other value returns quietly. A null
            // or empty reason returns with a warning, so the service is only called with a
            // non-empty remark.
            AgainComfirm agdg = new AgainComfirm();
            agdg.lblTitl.Content = "撤销原因：";
            agdg._vm.lblTitlStr = "撤销";
            agdg.ShowDialog();
            if (agdg._vm.Flag == 1)
            {
                if (agdg._vm.Remark == null || agdg._vm.Remark=="")
                {
                    NotificationShow.ShowWarningBox("撤销原因不能为空");
                    return;
                }
            }
            else
            {
                return ;
            }
            // Only the payment code is taken from the row; creator, time, hotel and site come from
            // the current stock user.
            var res = StockConnect.UndoPayAction(new PaymentRegistrationModel
                {
                    PaymentCode = model.PaymentCode,
                    Creator = StockUsers.GetStockUser().UserId,
                    CreateTime = DateTime.Now,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    SiteCode = StockUsers.GetStockUser().SiteCode,
                    Remark = agdg._vm.Remark
                });
            if (res == StockConstants.SUCCESS)
            {
                // On success the list reloads its current page before the success box appears.
                QueryFunc();
                NotificationShow.ShowSuccessBox(res);
            }
            else
            {
                NotificationShow.ShowWarningBox(res);
            }
        }

        private void AddFunc()
        {
            // The register dialog is opened with a null argument and owned by the main window. The
            // list reloads after it closes, whether or not a payment was saved.
            var ck = new PaymentRegisterView(null);
            ck.Owner = Application.Current.MainWindow;
            ck.ShowDialog();
            QueryFunc();
        }
    }
}
