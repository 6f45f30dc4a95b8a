// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.THInvoiceRecords，开票记录），按调用方（022 IHInvoiceRecordsService、041 HotelConnect、
// 016 BeInvoiced/InvoiceManagement、050 DetailBillRendererNew、051 QueryInvoiceVm）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 开票记录: one invoice issued against an order (OrderNo/RelaCode), a unit account or a member
    /// recharge. InvoiceBeginDateTime/InvoiceEndDateTime bound a search. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class THInvoiceRecords : BaseViewModel
    {
        /// <summary>
        /// Carries one invoice record, or the criteria for searching invoices, as a bindable model
        /// with change tracking. Each setter compares the incoming value with the stored one, ORs
        /// the inequality into _isChanged, stores the value and then passes its own property name
        /// to the inherited RaisePropertyChanged, in that order. The flag is exposed through the
        /// read-only IsChanged and is never cleared. It tells whether any property was ever
        /// assigned a different value since construction.
        /// </summary>
        private bool _isChanged;
        private string _order_no;
        private string _rela_code;
        private string _room_no;
        private string _name;
        private string _guest_name;
        private string _invoice_type;
        private string _invoice_no;
        private decimal? _consume_amount;
        private decimal? _invoice_amount;
        private decimal? _invoice_tax;
        private string _invoice_operator;
        private DateTime? _invoice_date_time;
        private string _invoice_remark;
        private DateTime? _invoice_begin_date_time;
        private DateTime? _invoice_end_date_time;

        /// <summary>
        /// Assigns the fields directly instead of through the setters, so no notification is raised
        /// and IsChanged starts false. Each field would already be null by default.
        /// </summary>
        public THInvoiceRecords()
        {
            _order_no = null;
            _rela_code = null;
            _room_no = null;
            _name = null;
            _guest_name = null;
            _invoice_type = null;
            _invoice_no = null;
            _consume_amount = null;
            _invoice_amount = null;
            _invoice_tax = null;
            _invoice_operator = null;
            _invoice_date_time = null;
            _invoice_remark = null;
            _invoice_begin_date_time = null;
            _invoice_end_date_time = null;
        }

        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                // Assigning the same value records nothing but still raises the notification. A
                // different value marks the object changed even if a later assignment restores the
                // original.
                _isChanged |= _order_no != value;
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        public string RelaCode
        {
            get { return _rela_code; }
            set
            {
                _isChanged |= _rela_code != value;
                _rela_code = value;
                RaisePropertyChanged("RelaCode");
            }
        }

        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                // The string != compares characters ordinally, so a difference only in case or in
                // surrounding spaces counts as a change.
                _isChanged |= _room_no != value;
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _isChanged |= _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string GuestName
        {
            get { return _guest_name; }
            set
            {
                _isChanged |= _guest_name != value;
                _guest_name = value;
                RaisePropertyChanged("GuestName");
            }
        }

        public string InvoiceType
        {
            get { return _invoice_type; }
            set
            {
                _isChanged |= _invoice_type != value;
                _invoice_type = value;
                RaisePropertyChanged("InvoiceType");
            }
        }

        public string InvoiceNo
        {
            get { return _invoice_no; }
            set
            {
                _isChanged |= _invoice_no != value;
                _invoice_no = value;
                RaisePropertyChanged("InvoiceNo");
            }
        }

        public decimal? ConsumeAmount
        {
            get { return _consume_amount; }
            set
            {
                // With the lifted decimal? comparison, null versus 0 counts as a change, while
                // 10.0 versus 10.00 does not because decimal equality ignores scale.
                _isChanged |= _consume_amount != value;
                _consume_amount = value;
                RaisePropertyChanged("ConsumeAmount");
            }
        }

        public decimal? InvoiceAmount
        {
            get { return _invoice_amount; }
            set
            {
                _isChanged |= _invoice_amount != value;
                _invoice_amount = value;
                RaisePropertyChanged("InvoiceAmount");
            }
        }

        /// <summary>
        /// Held separately from InvoiceAmount and ConsumeAmount. No setter here derives one amount
        /// from another.
        /// </summary>
        public decimal? InvoiceTax
        {
            get { return _invoice_tax; }
            set
            {
                _isChanged |= _invoice_tax != value;
                _invoice_tax = value;
                RaisePropertyChanged("InvoiceTax");
            }
        }

        public string InvoiceOperator
        {
            get { return _invoice_operator; }
            set
            {
                _isChanged |= _invoice_operator != value;
                _invoice_operator = value;
                RaisePropertyChanged("InvoiceOperator");
            }
        }

        public DateTime? InvoiceDateTime
        {
            get { return _invoice_date_time; }
            set
            {
                // DateTime equality compares ticks and ignores Kind, so a value with the same
                // ticks but a different DateTimeKind is not counted as a change.
                _isChanged |= _invoice_date_time != value;
                _invoice_date_time = value;
                RaisePropertyChanged("InvoiceDateTime");
            }
        }

        public string InvoiceRemark
        {
            get { return _invoice_remark; }
            set
            {
                _isChanged |= _invoice_remark != value;
                _invoice_remark = value;
                RaisePropertyChanged("InvoiceRemark");
            }
        }

        /// <summary>
        /// The begin and end bounds are stored as given. Nothing here requires the begin to precede
        /// the end, or both to be set.
        /// </summary>
        public DateTime? InvoiceBeginDateTime
        {
            get { return _invoice_begin_date_time; }
            set
            {
                _isChanged |= _invoice_begin_date_time != value;
                _invoice_begin_date_time = value;
                RaisePropertyChanged("InvoiceBeginDateTime");
            }
        }

        public DateTime? InvoiceEndDateTime
        {
            get { return _invoice_end_date_time; }
            set
            {
                _isChanged |= _invoice_end_date_time != value;
                _invoice_end_date_time = value;
                RaisePropertyChanged("InvoiceEndDateTime");
            }
        }

        /// <summary>
        /// Read-only, and no member resets _isChanged, so a caller wanting a fresh baseline has to
        /// create a new instance.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
