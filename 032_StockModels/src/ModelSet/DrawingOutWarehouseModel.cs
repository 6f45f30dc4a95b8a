/*
 * Holds the header of one drawing-out document: order number, outgoing warehouse, receiving
 * department and user, operator, total money, state, audit and creation fields, plus time-range
 * and Where fields. Most setters OR into a shared changed flag whether the value differs. Several
 * string setters reject values over 32 characters, or over 512 for Remark, before storing. Only
 * AuditorName and DrawingOutTime raise property-change notifications. Id and WhereSiteCode are
 * stored without touching the flag, and MarkAsDeleted sets both the deleted and changed flags.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 领用出库单
    /// </summary>
    public class DrawingOutWarehouseModel : BaseViewModel
    {
        #region Raw Values
        /// <summary>
        /// Shared by all tracked setters and only ever set to true in this class; nothing here
        /// clears it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id = null;
        private string _drawing_out_order_no;
        //出库仓库编码
        private string _out_warehouse_code;
        //出库仓库名称
        private string _out_warehouse_name;
        private DateTime? _drawing_out_time;
        //领用部门编码
        private string _drawing_out_department_code;
        //领用部门名称
        private string _drawing_out_department_name;
        //领用人
        private string _drawing_out_user;
        //经手人
        private string _operator;
        /// <summary>
        /// TotalMoney starts at 0, so a new model reads 0 and writing 0 does not mark it changed;
        /// most other nullable fields start as null.
        /// </summary>
        private long? _total_money = new long?(0);
        private short? _state = null;
        private string _remark;
        private short? _business_source = null;
        private string _hotel_code = null;
        private string _site_code = null;
        private string _modifier;
        private DateTime? _modify_time = null;
        private DateTime? _create_time = null;
        private string _creater;
        private DateTime? _begin_time = null;
        public DateTime? _end_time = null;
        private string _auditor;
        private DateTime? _audit_time = null;
        private string _auditor_name;
        private string _drawing_out_site_code = null;
        private string _reason_remark = null;
        private string _site_name = null;
        private string _where_warehouse;
        private string _where_site_code = null;

        #endregion

        #region Prop
        /// <summary>
        /// Id is not change-tracked. Filling Id on a new model leaves IsChanged false, and changing
        /// it later does not set the flag either.
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Like Id, WhereSiteCode is stored without updating the changed flag or raising a
        /// notification.
        /// </summary>
        public string WhereSiteCode
        {
            get { return _where_site_code; }
            set { _where_site_code = value; }
        }

        /// <summary>
        /// Tracked for changes but not notified and not length-checked.
        /// </summary>
        public string WhereWarehouse
        {
            get { return _where_warehouse; }
            set
            {
                _isChanged |= (_where_warehouse != value);
                _where_warehouse = value;
            }
        }
        /// <summary>
        /// 领用部门名称
        /// </summary>
        public string SiteName
        {
            // Tracked for changes with no length limit and no notification.
            get { return _site_name; }
            set { _isChanged |= (_site_name != value); _site_name = value; }
        }
        /// <summary>
        /// 领用原因
        /// </summary>
        public string ReasonRemark
        {
            get { return _reason_remark; }
            set { _isChanged |= (_reason_remark != value); _reason_remark = value; }
        }

        /// <summary>
        /// 领用部门编码
        /// </summary>
        public string DrawingOutSiteCode
        {
            get { return _drawing_out_site_code; }
            set
            {
                // Strings over 32 characters throw before anything is written, so on a throw the
                // stored value and the changed flag are untouched. For example, 33 characters
                // throws while 32 is stored.
                if (value != null
                    && value.Length > 32)
                {
                    // The first argument becomes the exception's parameter name, and the rejected
                    // string is passed as both the actual value and the message.
                    throw new ArgumentOutOfRangeException("Invalid value for DrawingOutSiteCode", value, value == null ? "<null>" : value.ToString());
                }
                _isChanged |= (_drawing_out_site_code != value); _drawing_out_site_code = value;
            }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string Auditor
        {
            get { return _auditor; }
            set
            {
                if (value != null
                    && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Auditor", value, value == null ? "<null>" : value.ToString());
                }
                _isChanged |= (_auditor != value); _auditor = value;
            }
        }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime? AuditTime
        {
            get { return _audit_time; }
            set { _isChanged |= (_audit_time != value); _audit_time = value; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public String AuditorName
        {
            get { return _auditor_name; }
            // One of only two setters here that call RaisePropertyChanged, and it does so on every
            // assignment, even when the value is equal.
            set { _isChanged |= (_auditor_name != value); _auditor_name = value; this.RaisePropertyChanged("AuditorName"); }
        }
        /// <summary>
        /// 出库编号
        /// </summary>
        public String DrawingOutOrderNo
        {
            // No length check, unlike the 32-character code fields such as Auditor and Creater.
            get { return _drawing_out_order_no; }
            set { _isChanged |= (_drawing_out_order_no != value); _drawing_out_order_no = value; }
        }
        /// <summary>
        /// 出库仓库编码
        /// </summary>
        public String OutWarehouseCode
        {
            get { return _out_warehouse_code; }
            set { _isChanged |= (_out_warehouse_code != value); _out_warehouse_code = value; }
        }
        /// <summary>
        /// 出库仓库名称
        /// </summary>
        public String OutWarehouseName
        {
            get { return _out_warehouse_name; }
            set { _isChanged |= (_out_warehouse_name != value); _out_warehouse_name = value; }
        }
        public DateTime? DrawingOutTime
        {
            get { return _drawing_out_time; }
            // The other notifying setter; it raises the notification whether or not the time
            // changed, while the flag moves only on a real difference.
            set { _isChanged |= (_drawing_out_time != value); _drawing_out_time = value; this.RaisePropertyChanged("DrawingOutTime"); }
        }
        /// <summary>
        /// 领用部门编码
        /// </summary>
        public String DrawingOutDepartmentCode
        {
            get { return _drawing_out_department_code; }
            set { _isChanged |= (_drawing_out_department_code != value); _drawing_out_department_code = value; }
        }
        /// <summary>
        /// 领用部门名称
        /// </summary>
        public String DrawingOutDepartmentName
        {
            get { return _drawing_out_department_name; }
            set { _isChanged |= (_drawing_out_department_name != value); _drawing_out_department_name = value; }
        }
        /// <summary>
        /// 领用人
        /// </summary>
        public String DrawingOutUser
        {
            get { return _drawing_out_user; }
            set { _isChanged |= (_drawing_out_user != value); _drawing_out_user = value; }
        }
        /// <summary>
        /// 经手人
        /// </summary>
        public String Operator
        {
            get { return _operator; }
            set { _isChanged |= (_operator != value); _operator = value; }
        }
        /// <summary>
        /// 出库总金额
        /// </summary>
        public long? TotalMoney
        {
            // Stored as given; this class does not compute it from any other field.
            get { return _total_money; }
            set { _isChanged |= (_total_money != value); _total_money = value; }
        }

        public String Remark
        {
            get { return _remark; }
            set
            {
                // Remark allows up to 512 characters: a 513-character value throws, while 512
                // characters or null are accepted.
                if (value != null
                    && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value == null ? "<null>" : value.ToString());
                }
                _isChanged |= (_remark != value); _remark = value;
            }
        }

        /// <summary>
        /// No range check: any short value, or null, is accepted and tracked.
        /// </summary>
        public short? State
        {
            get { return _state; }
            set { _isChanged |= (_state != value); _state = value; }
        }

        public short? BusinessSource
        {
            get { return _business_source; }
            set { _isChanged |= (_business_source != value); _business_source = value; }
        }

        public string Creater
        {
            get { return _creater; }
            set
            {
                if (value != null
                    && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value == null ? "<null>" : value.ToString());
                }
                _isChanged |= (_creater != value); _creater = value;
            }
        }

        public DateTime? CreateTime
        {
            get { return _create_time; }
            set { _isChanged |= (_create_time != value); _create_time = value; }
        }

        public string Modifier
        {
            get { return _modifier; }
            set
            {
                if (value != null
                    && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Modifier", value, value == null ? "<null>" : value.ToString());
                }
                _isChanged |= (_modifier != value); _modifier = value;
            }
        }

        public DateTime? ModifyTime
        {
            get { return _modify_time; }
            set { _isChanged |= (_modify_time != value); _modify_time = value; }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null
                    && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value == null ? "<null>" : value.ToString());
                }
                _isChanged |= (_hotel_code != value); _hotel_code = value;
            }
        }

        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                if (value != null
                    && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value == null ? "<null>" : value.ToString());
                }
                _isChanged |= (_site_code != value); _site_code = value;
            }
        }

        /// <summary>
        /// BeginTime and EndTime are not compared with each other, so either may be null, and their
        /// order is left to callers.
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _begin_time; }
            set { _isChanged |= (_begin_time != value); _begin_time = value; }
        }

        public DateTime? EndTime
        {
            get { return _end_time; }
            set { _isChanged |= (_end_time != value); _end_time = value; }
        }

        #endregion

        #region Object Overrides

        #region IEditableObject Members

        /// <summary>
        /// Read-only; it becomes true through any tracked setter with a differing value, or through
        /// MarkAsDeleted.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Also sets the changed flag, so a deleted model reports IsChanged true even without
        /// edits. No notification is raised, and nothing here reverses the deletion.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion

        #endregion
    }
}
