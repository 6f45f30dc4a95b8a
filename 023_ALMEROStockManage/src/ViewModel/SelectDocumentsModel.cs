/*
 * Lets the user pick payables documents of one type in a window. The constructor sets a default
 * date range, starts a background search, and then re-checks any documents passed in by matching
 * their PayablesCode. Query builds a filter from the date range, supplier text, stored type and
 * the current user's hotel code, unchecks every returned row and replaces Documents. Confirm
 * copies the checked rows into Result and closes the host window, while Cancel only closes it.
 * IsUIBusy is raised around each search so the view can show progress.
 */
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared.Utils;
using System.Threading.Tasks;
using MELREVIO.Shared.UserCommon;
using System.Collections.ObjectModel;

namespace ALMERO.StockManage.ViewModel
{
    public class SelectDocumentsModel:BaseViewModel
    {
        readonly Window _host;
        /// <summary>
        /// Sent to every search as Type and fixed for the life of the window.
        /// </summary>
        readonly short _type;

        private ObservableCollection<PayablesDocumentItem> _documents;

        private bool _isUIBusy;

        public SelectDocumentsModel()
        {

        }

        public SelectDocumentsModel(Window hostWindow, short type, IEnumerable<PayablesDocumentItem> docList = null)
        {
            _host = hostWindow;
            _type = type;

            // The default range runs from the first day of the current month to midnight starting
            // tomorrow, so documents from today fall inside it. For example, on the 15th it runs
            // from the 1st at midnight to the 16th at midnight.
            BeginDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            EndDate = DateTime.Now.Date.AddDays(1);

            // The pre-check runs as a continuation so it sees the freshly loaded Documents, and it
            // has to wait because Query unchecks every row. If docList is null, or the search
            // failed and left Documents null, nothing is marked.
            var t= Query().ContinueWith(tk =>
            {
               var codes= docList?.Select(x => x.PayablesCode).ToList();
                if(codes!=null && Documents!=null)
                {
                    foreach (var item in Documents)
                    {
                        // Matching is by PayablesCode only, so passed-in documents that are not in
                        // the new result are simply not shown.
                        item.IsChecked = codes.Any(x=>x==item.PayablesCode);
                    }
                }
            });
        }

     public bool IsUIBusy
        {
            get { return _isUIBusy; }
            set { _isUIBusy = value;
                RaisePropertyChanged("IsUIBusy");
            }
        }

        private ICommand _commandQuery;

        public ICommand CommandQuery => _commandQuery ?? (_commandQuery = new RelayCommand(QueryFunc));
        
        private ICommand _commandConfirm;

        public ICommand CommandConfirm => _commandConfirm ?? (_commandConfirm = new RelayCommand(ConfirmFunc));

        private ICommand _commandCancel;

        public ICommand CommandCancel => _commandCancel ?? (_commandCancel = new RelayCommand(CancelFunc));

        string _supplier;
        public string Suppliers
        {
            get { return _supplier; }
            set { _supplier = value; RaisePropertyChanged("Suppliers"); }
        }

        DateTime? _beginDate;
        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; RaisePropertyChanged("BeginDate"); }
        }

        DateTime? _endDate;
        public DateTime? EndDate
        {
            get { return _endDate; }
            set { _endDate = value; RaisePropertyChanged("EndDate"); }
        }     

        /// <summary>
        /// Handler for a manual re-search; the returned task is not awaited, so the command returns
        /// before the new list arrives.
        /// </summary>
        private void QueryFunc()
        {
            Query();
        }

        /// <summary>
        /// Runs the search on a task started here and returns that task, so callers can chain work
        /// after Documents is replaced. Errors are shown in a message box instead of being thrown,
        /// so the task still completes normally and Documents keeps its previous value.
        /// </summary>
        private Task Query()
        {
            Task tk = new Task(() =>
            {
                IsUIBusy = true;
                try
                {
               var  list = StockConnect.SearchPayablesDocuments(new PayablesDocumentItem
                {      
                    BeginTime = BeginDate,
                    EndTime = EndDate,
                    SupplierName = Suppliers,
                    Type = _type,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                });

                // Every fresh result starts unchecked, so selections made before a re-search are
                // not carried over.
                list.ForEach(x => x.IsChecked = false);

                Documents = list.ToObservableCollection();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    IsUIBusy = false;
                }
            });
            tk.Start();
            return tk;
        }

        private void ConfirmFunc()
        {          
            // Only rows checked in the current result are returned; Result stays null when the
            // window is cancelled or no result has loaded yet.
            Result = Documents?.Where(x => x.IsChecked == true).ToList();
            _host.Close();
        }

        private void CancelFunc()
        {          
            _host.Close();
        }

        public ObservableCollection<PayablesDocumentItem> Documents { get => _documents; set { _documents = value; RaisePropertyChanged("Documents"); } }
        /// <summary>
        /// Set only by Confirm.
        /// </summary>
        public IList<PayablesDocumentItem> Result { get; private set; }
    }
}
