/*
 * Holds one warehouse-entry record as a serializable view model whose fields are changed only
 * through property setters. Every setter records whether the new value differs from the stored one
 * in a shared dirty flag. Many string setters also enforce a length limit before they store
 * anything. Two setters also raise a property-change notification through the base class.
 * MarkAsDeleted and the read-only IsChanged and IsDeleted properties let a caller find out whether
 * the instance was edited or flagged for removal, and neither flag is ever reset here.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace StockModels.ModelSet
{
    /// <summary>
    /// Serializable puts every private field under the serializer, the two state flags included, so
    /// a copy made that way keeps its changed and deleted state.
    /// </summary>
    [Serializable]
    public sealed class YWEnterWarehouseModel : BaseViewModel
    {
        /// <summary>
        /// Shared dirty flag that every setter ORs into. Once it is true it stays true for the life
        /// of the instance, because nothing in this class sets it back to false.
        /// </summary>
        bool _isChanged;
        /// <summary>
        /// Written only by MarkAsDeleted. The setters never touch it, so editing a property does
        /// not undo a deletion.
        /// </summary>
        bool _isDeleted;
        #region 私域变量
        /// <summary>
        /// Every backing field is nullable. Null therefore means "no value" and is distinct from 0,
        /// false or an empty string, and the setters count a null-to-empty change as a real change.
        /// </summary>
        private long? _id ;
        private string _in_warehouse_no ;
        private short? _in_warehouse_state ;
        private string _supplier_code ;
        private string _in_warehouse_code ;
        private DateTime? _in_warehouse_time ;
        private string _creater ;
        private DateTime? _create_time ;
        private int? _total_items ;
        private long? _total_money ;
        private string _remark ;
        private string _auditor ;
        private DateTime? _audit_time ;
        private string _modifier ;
        private DateTime? _modify_time ;
        private string _hotel_code ;
        private string _site_code ;
        private string _purchase_no ;
        private short? _is_confirm ;
        private string _operator ;
        private Int64? _consult_money ;
        private string _supplier_title;
        private string _warehouse_name;
        private DateTime? _begin_time;
        private DateTime? _end_time;
        private string _reasonremark;
        private string _auditor_name;
        private string _creater_name;
        private short? _business_source;
        private string _sale_address;
        private DateTime? _audit_begin_time;
        private DateTime? _audit_end_time;
        private int? _is_new_data;
        private int? _is_reconfirm;
        private string _rela_id;
        private string _where_warehouse;
        #endregion
        /// <summary>
        /// Every field ends up null after construction. The two fields not assigned here,
        /// _supplier_title and _warehouse_name, get null from the runtime default. Both flags start
        /// false, so a freshly built instance reports IsChanged as false until a setter stores a
        /// different value.
        /// </summary>
        public YWEnterWarehouseModel()
        {
            this._id = default(long?);
            this._in_warehouse_no = default(string);
            this._in_warehouse_state = default(short?);
            this._supplier_code = default(string);
            this._in_warehouse_code = default(string);
            this._in_warehouse_time = default(DateTime?);
            this._creater = default(string);
            this._create_time = default(DateTime?);
            this._total_items = default(int?);
            this._total_money = default(long?);
            this._remark = default(string);
            this._auditor = default(string);
            this._audit_time = default(DateTime?);
            this._modifier = default(string);
            this._modify_time = default(DateTime?);
            this._hotel_code = default(string);
            this._site_code = default(string);
            this._purchase_no = default(string);
            this._is_confirm = default(short?);
            this._operator = default(string);
            this._consult_money = default(Int64?);
            this._begin_time = default(DateTime?);
            this._end_time = default(DateTime?);
            this._reasonremark = default(string);
            this._auditor_name = default(string);
            this._creater_name = default(string);
            this._business_source = default(short?);
            this._sale_address = default(string);
            this._audit_begin_time = default(DateTime?);
            this._audit_end_time = default(DateTime?);
            this._is_new_data = default(int?);
            this._is_reconfirm = default(int?);
            this._rela_id = default(string);
            this._where_warehouse = default(string);
        }
        #region 公域属性
        /// <summary>
        /// 仓库类别 01客房用品类 02素质教育类 03酒吧类 04.工程物料类 05.其他 06.客户档案明细 07.其他(支出物品不返回仓库) 08加工馆
        /// </summary>
        public string WhereWarehouse {
            get { return this._where_warehouse; }
            set 
            {
                // The compound OR makes the flag sticky. For example, setting "01" and then null
                // again leaves _isChanged true, because the first assignment already differed from
                // null and the second cannot clear it.
                this._isChanged |= this._where_warehouse != value;
                this._where_warehouse = value; 
            }
        }
        /// <summary>
        /// 是否为修改时对表的复制产生的数据
        /// </summary>
        public int? IsReconfirm {
            get { return this._is_reconfirm; }
            set 
            {
                // No range check is made, so any int or null is accepted and only the comparison
                // with the stored value affects the flag.
                this._isChanged |= this._is_reconfirm != value;
                this._is_reconfirm = value; 
            }
        }
        /// <summary>
        /// 关联的表的标志
        /// </summary>
        public string RelaId {
            get { return this._rela_id; }
            set 
            {
                this._isChanged |= this._rela_id != value;
                this._rela_id = value; 
            }
        }
        /// <summary>
        /// 是否为新模式下的数据  0:旧的  1：新的
        /// </summary>
        public int? IsNewData {
            get { return this._is_new_data; }
            set 
            {
                this._isChanged |= this._is_new_data != value;
                this._is_new_data = value; 
            }
        }
        /// <summary>
        /// 审核开始时间
        /// </summary>
        public DateTime? AuditBeginTime {
            get { return this._audit_begin_time; }
            set 
            {
                // For Nullable<DateTime>, != is lifted. Two nulls compare equal and leave the flag
                // alone, while null against any date counts as a change. Two dates are equal only
                // when their Ticks match, and DateTime equality does not compare Kind.
                this._isChanged |= this._audit_begin_time != value;
                this._audit_begin_time = value; 
            }
        }
        /// <summary>
        /// 审核结束时间
        /// </summary>
        public DateTime? AuditEndinTime {
            get { return this._audit_end_time; }
            set 
            {
                // The property name differs from the field name _audit_end_time, so any code that
                // maps properties to columns by name has to use AuditEndinTime as written.
                this._isChanged |= this._audit_end_time != value;
                this._audit_end_time = value; 
            }
        }
        /// <summary>
        /// 业务来源  1 采购  2 原料分拣
        /// </summary>
        public short? BusinessSource {
            get { return this._business_source; }
            set 
            {
                // Any short value is stored, including values outside the codes listed in the
                // summary. Nothing restricts the value to that list.
                this._isChanged |= this._business_source != value;
                this._business_source = value; 
            }
        }
        /// <summary>
        /// 库存地址
        /// </summary>
        public string SaleAddress
        {
            get { return this._sale_address; }
            set 
            {
                // This setter has no length limit, unlike most of the string setters below, so any
                // length is stored.
                this._isChanged |= this._sale_address != value;
                this._sale_address = value; 
            }
        }
        public string AuditorName
        {
            get { return this._auditor_name; }
            set
            {
                // The length check runs before the flag update and the assignment. A 33-character
                // value throws and leaves both the field and _isChanged as they were, while null
                // or an empty string passes. Length counts UTF-16 code units, not displayed
                // characters.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for AuditorName", value,
                        value.ToString());
                this._isChanged |= this._auditor_name != value;
                this._auditor_name = value;
                // Along with CreaterName, this is one of only two setters in the class that call
                // the inherited RaisePropertyChanged. The call runs even when the value did not
                // change, so bindings on other properties get no notice from their setters.
                this.RaisePropertyChanged("AuditorName");
            }
        }
        public string CreaterName
        {
            get { return this._creater_name; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for CreaterName", value,
                        value.ToString());
                this._isChanged |= this._creater_name != value;
                this._creater_name = value;
                this.RaisePropertyChanged("CreaterName");
            }
        }
        /// <summary>
        /// 审核时间起
        /// </summary>
        public DateTime? BeginTime
        {
            get { return this._begin_time; }
            set
            { 
                // BeginTime and EndTime are stored on their own and never compared, so an EndTime
                // earlier than BeginTime is accepted without error.
                this._isChanged |= this._begin_time != value; 
                this._begin_time = value; 
            }
        }
        /// <summary>
        /// 审核时间止
        /// </summary>
        public DateTime? EndTime
        {
            get { return this._end_time; }
            set
            { 
                this._isChanged |= this._end_time != value; 
                this._end_time = value; 
            }
        }
        public string ReasonRemark
        {
            get { return this._reasonremark; }
            set
            {
                // ReasonRemark has a 32-character limit, much lower than Remark's 512. A
                // 40-character reason therefore throws here even though Remark would accept it.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for ReasonRemark", value,
                        value.ToString());
                this._isChanged |= this._reasonremark != value; 
                this._reasonremark = value;
            }
        }
        /// <summary>
        /// 供应商抬头
        /// </summary>
        public string SupplierTitle
        {
            get { return this._supplier_title; }
            set 
            {
                // The 64-character limit here, and on WarehouseName, is the longest in the class
                // apart from Remark. The check is strictly greater-than, so exactly 64 characters
                // passes.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for SupplierTitle", value,
                        value.ToString());
                this._isChanged |= this._supplier_title != value;
                this._supplier_title = value; 
            }
        }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WarehouseName
        {
            get { return this._warehouse_name; }
            set
            {
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseName", value,
                        value.ToString());
                this._isChanged |= this._warehouse_name != value;
                this._warehouse_name = value;
            }
        }
        public long? Id
        {
            get { return this._id; }
            set
            { 
                // Id has no validation. Reassigning it, even from one non-null value to another,
                // only sets the dirty flag the way any other property does.
                this._isChanged |= this._id != value; 
                this._id = value; 
            }
        }
        public string InWarehouseNo
        {
            get { return this._in_warehouse_no; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for InWarehouseNo", value,
                        value.ToString());
                this._isChanged |= this._in_warehouse_no != value;
                this._in_warehouse_no = value;
            }
        }
        public short? InWarehouseState
        {
            get { return this._in_warehouse_state; }
            set
            { 
                this._isChanged |= this._in_warehouse_state != value; 
                this._in_warehouse_state = value; 
            }
        }
        public string SupplierCode
        {
            get { return this._supplier_code; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for SupplierCode", value,
                        value.ToString());
                this._isChanged |= this._supplier_code != value;
                this._supplier_code = value;
            }
        }
        public string InWarehouseCode
        {
            get { return this._in_warehouse_code; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for InWarehouseCode", value,
                        value.ToString());
                this._isChanged |= this._in_warehouse_code != value;
                this._in_warehouse_code = value;
            }
        }
        public DateTime? InWarehouseTime
        {
            get { return this._in_warehouse_time; }
            set
            { 
                this._isChanged |= this._in_warehouse_time != value; 
                this._in_warehouse_time = value; 
            }
        }
        public string Creater
        {
            get { return this._creater; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value,
                        value.ToString());
                this._isChanged |= this._creater != value;
                this._creater = value;
            }
        }
        public DateTime? CreateTime
        {
            get { return this._create_time; }
            set
            { 
                this._isChanged |= this._create_time != value; 
                this._create_time = value; 
            }
        }
        public int? TotalItems
        {
            get { return this._total_items; }
            set
            { 
                this._isChanged |= this._total_items != value; 
                this._total_items = value; 
            }
        }
        public long? TotalMoney
        {
            get { return this._total_money; }
            set
            { 
                // The setter accepts any long or null, negatives included. TotalItems and
                // TotalMoney are not checked against each other or against any other field.
                this._isChanged |= this._total_money != value; 
                this._total_money = value; 
            }
        }
        public string Remark
        {
            get { return this._remark; }
            set
            {
                // Remark allows up to 512 characters. A value of 513 or more throws before the
                // field or the dirty flag changes.
                if (value != null && value.Length > 512)
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value,
                        value.ToString());
                this._isChanged |= this._remark != value;
                this._remark = value;
            }
        }
        public string Auditor
        {
            get { return this._auditor; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Auditor", value,
                        value.ToString());
                this._isChanged |= this._auditor != value;
                this._auditor = value;
            }
        }
        public DateTime? AuditTime
        {
            get { return this._audit_time; }
            set
            { 
                this._isChanged |= this._audit_time != value; 
                this._audit_time = value; 
            }
        }
        public string Modifier
        {
            get { return this._modifier; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Modifier", value,
                        value.ToString());
                this._isChanged |= this._modifier != value;
                this._modifier = value;
            }
        }
        public DateTime? ModifyTime
        {
            get { return this._modify_time; }
            set
            { 
                this._isChanged |= this._modify_time != value; 
                this._modify_time = value; 
            }
        }
        public string HotelCode
        {
            get { return this._hotel_code; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value,
                        value.ToString());
                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
            }
        }
        public string SiteCode
        {
            get { return this._site_code; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value,
                        value.ToString());
                this._isChanged |= this._site_code != value;
                this._site_code = value;
            }
        }
        public string PurchaseNo
        {
            get { return this._purchase_no; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for PurchaseNo", value,
                        value.ToString());
                this._isChanged |= this._purchase_no != value;
                this._purchase_no = value;
            }
        }
        public short? IsConfirm
        {
            get { return this._is_confirm; }
            set
            { 
                this._isChanged |= this._is_confirm != value; 
                this._is_confirm = value; 
            }
        }
        public string Operator
        {
            get { return this._operator; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Operator", value,
                        value.ToString());
                this._isChanged |= this._operator != value;
                this._operator = value;
            }
        }
        public Int64? ConsultMoney
        {
            get { return this._consult_money; }
            set
            { 
                this._isChanged |= this._consult_money != value; 
                this._consult_money = value; 
            }
        }
        #endregion
        /// <summary>
        /// This property is read-only. Only the setters and MarkAsDeleted write _isChanged, so
        /// after any real change a caller will always see true until it discards the instance.
        /// </summary>
        public bool IsChanged { get { return this._isChanged; } }
        public bool IsDeleted { get { return this._isDeleted; } }
        /// <summary>
        /// Sets both flags, so a caller that checks only IsChanged still picks up a deleted record.
        /// There is no matching method to clear either flag.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
