/*
 * Loads the payment records for one payable document number when built with that number and
 * exposes them as a list for a details view; the parameterless constructor leaves ItemsSource
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 付款详细对话框views
    /// </summary>
    public class PaymentDetailsModel : BaseViewModel
    {
        private List<PaymentDetail> _itemsSource;

        public PaymentDetailsModel()
        {
        }

        public PaymentDetailsModel(string itemDocumentNo)
        {
            // A null, empty or whitespace number throws before any service call is made.
            if (string.IsNullOrWhiteSpace(itemDocumentNo))
            {
                throw new ArgumentNullException(itemDocumentNo);
            }

            var result = StockConnect.SearchPaymentDetailForList(new PaymentDetail()
            {
                PayablesCode = itemDocumentNo
            });
            // ToList puts the service result into a List so it fits the ItemsSource type and
            // raises one change notification.
            ItemsSource = result.ToList();
        }

        public List<PaymentDetail> ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                _itemsSource = value;
                this.RaisePropertyChanged("ItemsSource");
            }
        }
    }
}
