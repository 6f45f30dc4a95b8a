/*
 * Backs a payment registration dialog in which the user picks payable documents. It sums their
 * totals, payments and discounts, works out what is still owed and submits one payment covering
 * every selected document. Setting DocList is the single recalculation path. It fills Docs, Total
 * and Payments, then writes DiscountsStr, whose setter turns the text into an integer discount and
 * recomputes Payables and Balance. Money is then seeded from Balance. Picking documents, clearing
 * and changing SelectedMode all reassign DocList, so each of them re-runs that chain, and
 * ConfirmFunc sends the result to StockConnect.PayAction and closes the host window on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ViewModel
{
    public class PaymentRegisterModel : BaseViewModel, IValidationExceptionHandler
    {
        private ICommand _commandCancel;
        private ICommand _commandConfirm;
        private ICommand _commandSelectDocuments;
        private ICommand _clearComm;
        /// <summary>
        /// Dialog window that owns this view model; the cancel and confirm handlers close it, and
        /// it becomes the owner of the document picker. The parameterless constructor leaves it
        /// null.
        /// </summary>
        private Window _host;

        private string docs;

        private int _total;
        private int _discounts;
        private int _payables;
        private int _payments;
        private int _balance;
        private int _money;
        private string remark;

        private IList<PayablesDocumentItem> docList;

        private string _discountsStr;
        private bool _isEnableType;

        public PaymentRegisterModel()
        {
        }

        /// <summary>
        /// Without a payables code the selection starts empty and IsEnableType is true. With a
        /// code, the PAY-type documents matching that code for the current user's hotel are loaded
        /// and IsEnableType is false.
        /// </summary>
        public PaymentRegisterModel(Window hostWindow, string payablesCode = null)
        {
            _host = hostWindow;
            if (string.IsNullOrWhiteSpace(payablesCode))
            {
                DocList = new List<PayablesDocumentItem>();
                IsEnableType = true;
            }
            else
            {
                DocList = StockConnect.SearchPayablesDocuments(new PayablesDocumentItem
                    {
                        Type = (short) PayModeEnum.PAY,
                        PayablesCode = payablesCode,
                        HotelCode = StockUsers.GetStockUser().HotelCode
                    });

                IsEnableType = false;
            }
        }

        public IList<PayablesDocumentItem> DocList
        {
            get { return docList; }
            set
            {
                docList = value;
                // Docs is the comma-joined list of document codes; a null or empty list gives an
                // empty string.
                Docs = docList != null && docList.Any()
                    ? string.Join(",", docList.Select(x => x.PayablesCode))
                    : string.Empty;
                // Total and Payments must be assigned before DiscountsStr, because the
                // DiscountsStr setter reads both to compute Payables and Balance.
                Total = docList?.Sum(x => x.Total ?? 0) ?? 0;
                Payments = docList?.Sum(x => x.Payments ?? 0) ?? 0;
                // The text form of the discount is the integer sum divided by 100, and the
                // DiscountsStr setter multiplies it back. Example: Total 10000, Payments 3000 and
                // a discount sum of 500 give DiscountsStr "5", Discounts 500, Payables 9500 and
                // Balance 6500. A null list shows "0".
                var totalDiscount = docList?.Sum(x => x.Discounts ?? 0);
                var discounts = totalDiscount != null
                    ? totalDiscount / 100d
                    : (double?) null;
                DiscountsStr = (discounts ?? 0).ToString();
                // Only a selection of exactly one document is modifiable; a null list yields false
                // because null == 1 is false.
                CanModify = docList?.Count == 1;
                // Money starts at Balance, which the DiscountsStr assignment above has just
                // recomputed; later edits to Money are kept until DocList is set again.
                Money = Balance;
            }
        }

        private DateTime date = DateTime.Now;

        public DateTime Date
        {
            get { return date; }
            set
            {
                date = value;
                RaisePropertyChanged("Date");
            }
        }

        public string Docs
        {
            get { return docs; }
            set
            {
                docs = value;
                RaisePropertyChanged("Docs");
            }
        }

        public int Total
        {
            get { return _total; }
            set
            {
                _total = value;
                RaisePropertyChanged("Total");
            }
        }

        public int Discounts
        {
            get { return _discounts; }
            set
            {
                _discounts = value;
                RaisePropertyChanged("Discounts");
            }
        }

        public int Payables
        {
            get { return _payables; }
            set
            {
                _payables = value;
                RaisePropertyChanged("Payables");
            }
        }

        public int Payments
        {
            get { return _payments; }
            set
            {
                _payments = value;
                RaisePropertyChanged("Payments");
            }
        }

        public int Balance
        {
            get { return _balance; }
            set
            {
                _balance = value;
                RaisePropertyChanged("Balance");
            }
        }

        public int Money
        {
            get { return _money; }
            set
            {
                _money = value;
                RaisePropertyChanged("Money");
            }
        }

        public string Remark
        {
            get { return remark; }
            set
            {
                remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        private bool _canModify = true;

        public bool CanModify
        {
            get { return _canModify; }
            set
            {
                _canModify = value;
                RaisePropertyChanged("CanModify");
            }
        }

        public string DiscountsStr
        {
            get { return _discountsStr; }
            set
            {
                _discountsStr = value;
                RaisePropertyChanged("DiscountsStr");
                decimal dis;
                // Unparsable text, including an empty string, sets Discounts to 0. Otherwise the
                // value is scaled by 100 and truncated toward zero, so "1.239" becomes 123.
                if (decimal.TryParse(_discountsStr, out dis))
                {
                    Discounts = (int)(dis * 100);
                }
                else
                {
                    Discounts = 0;
                }
                // Payables ignores earlier payments while Balance subtracts them. Editing the
                // discount here recomputes both but does not change Money.
                Payables = Total - Discounts;
                Balance = Total - Payments - Discounts;
            }
        }

        public bool IsEnableType
        {
            get { return _isEnableType; }
            set
            {
                _isEnableType = value;
                RaisePropertyChanged("IsEnableType");
            }
        }

        public ICommand CommandSelectDocuments
        {
            get { return _commandSelectDocuments ?? (_commandSelectDocuments = new RelayCommand(SelectDocumentsFunc)); }
        }

        public ICommand CommandConfirm
        {
            get { return _commandConfirm ?? (_commandConfirm = new RelayCommand(ConfirmFunc)); }
        }

        public ICommand CommandCancel
        {
            get { return _commandCancel ?? (_commandCancel = new RelayCommand(CancelFunc)); }
        }

        public ICommand ClearComm
        {
            get { return _clearComm ?? (_clearComm = new RelayCommand(ClearCommFunc)); }
        }

        private void SelectDocumentsFunc()
        {
            // The picker receives the current mode and selection; a null Result leaves the
            // selection and totals unchanged.
            var ck = new SelectDocumentsView(SelectedMode, DocList);
            ck.Owner = _host;
            ck.ShowDialog();
            if (ck.Result != null)
            {
                DocList = ck.Result;
            }
        }

        private void ConfirmFunc()
        {
            // IsValid is not computed in this class; it is checked first, then a non-empty
            // selection, then a non-zero Money, and each failed check returns before the service
            // is called.
            if (!IsValid)
            {
                return;
            }
            if (DocList.Count() == 0)
            {
                NotificationShow.ShowWarningBox("请选择付款单据！");
                return;
            }
            if (Money == 0)
            {
                NotificationShow.ShowWarningBox("请输入正确应付金额，应付金额不能为0！");
                return;
            }
            // Blank document codes are dropped from DocumentNos. Discount and Money are sent in
            // the same integer units that the setters produce, and creator, hotel and site come
            // from the current stock user.
            var res = StockConnect.PayAction(new PayActionModel
                {
                    Type = SelectedMode,
                    DocumentNos = DocList.Select(x => x.PayablesCode).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray(),
                    Discount = Discounts,
                    Money = Money,
                    PayTime = Date,
                    Remark = Remark,
                    Creator = StockUsers.GetStockUser().UserId,
                    CreateTime = DateTime.Now,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    SiteCode = StockUsers.GetStockUser().SiteCode
                });
            // The service returns a message string. Only an exact match with SUCCESS shows success
            // and closes the dialog; any other string is shown as a warning and the dialog stays
            // open.
            if (res == StockConstants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox(res);
                _host.Close();
            }
            else
            {
                NotificationShow.ShowWarningBox(res);
            }
        }

        private void CancelFunc()
        {
            _host.Close();
        }

        private void ClearCommFunc()
        {
            DocList = new List<PayablesDocumentItem>();
        }

        public Dictionary<string, short> PayModes
        {
            get
            {
                return StockConstants.PayModes2;
            }
        }

        private short _selectedMode = (short) PayModeEnum.PAY;

        public short SelectedMode
        {
            get
            {
                return _selectedMode;
            }
            set
            {
                _selectedMode = value;
                RaisePropertyChanged("SelectedMode");
                // Changing the mode replaces the selection with an empty list, which through the
                // DocList setter also resets Docs, all totals and Money.
                DocList = new List<PayablesDocumentItem>();
            }
        }

        public bool IsValid { get; set; }
    }
}
