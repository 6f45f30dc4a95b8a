/*
 * Holds one gift stock row with plain auto-properties, plus Amount and IsChecked, whose setters
 * notify through the base class.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    public class YMStockGift : BaseViewModel
    {
        private bool _isChecked;
        private int? _amount;

        public string BatchNo { get; set; }
        public string GiftCode { get; set; }
        public string GiftName { get; set; }
        public int GiftValue { get; set; }
        public int? StockNum { get; set; }
        public string WarehouseCode { get; set; }
        public bool? Available { get; set; }
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// These two are the only members that notify; setting the auto-properties above raises
        /// nothing, and this class has no dirty or length checks.
        /// </summary>
        public int? Amount
        {
            set { _amount = value; RaisePropertyChanged("Amount"); }
            get { return _amount; }
        }

        public bool IsChecked
        {
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
            get { return _isChecked; }
        }

    }

}
