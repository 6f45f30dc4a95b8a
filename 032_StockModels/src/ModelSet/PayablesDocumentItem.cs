/*
 * Holds one payable document row as auto-properties. Only IsChecked raises a property-changed
 * notification through BaseViewModel.
 */
using System;
using MELREVIO.Shared.BaseModel;


namespace StockModels.ModelSet
{
    /// <summary>
    /// 供应商应付款单据
    /// </summary>
    public sealed class PayablesDocumentItem : BaseViewModel
    {

        private bool? _isChecked;
        
        public string PayablesCode { get; set; }

        public DateTime? ConfirmTime { get; set; }

        public string SupplierName { get; set; }

        public int? Total { get; set; }

        public int? Discounts { get; set; }
        public int? Payables { get; set; }

        public int? Payments { get; set; }

        public int? Balance { get; set; }

        public bool? IsChecked
        {
            set
            {
                // Raised on every set, even when the value is unchanged. Null is a third state
                // besides true and false.
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
            get { return _isChecked; }
        }

        public short? Type { get; set; }

        public DateTime? BeginTime { get; set; }

        public DateTime? EndTime { get; set; }

        public string HotelCode { get; set; }
    }
}
