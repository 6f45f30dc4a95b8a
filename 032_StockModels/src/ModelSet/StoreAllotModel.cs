/*
 * Holds a stock transfer order as two mutable records: a header with warehouse codes, totals,
 * state, audit and creator fields, and a line record for each item with goods, unit and quantity
 * fields. Every setter compares the incoming value with the stored one and ORs the result into a
 * private _isChanged flag, so a record knows whether anything was written since construction.
 * String setters that carry a length limit reject longer values before storing anything.
 * MarkAsDeleted sets both the deleted and changed flags. The line record derives from
 * BaseViewModel and, for five of its properties, calls the inherited RaisePropertyChanged after
 * each write, while the header has no such calls.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary> 库存调拨单单头表
    /// </summary>
    [Serializable]
    public sealed class AllotModel
    {
        /// <summary> 构造函数
        /// </summary>
        public AllotModel()
        {
            // The constructor writes the fields directly instead of going through the setters, so
            // _isChanged and _isDeleted keep their default false. A freshly built header reports
            // IsChanged false even though several fields hold non-null starting values.
            _id  = null;
            _allot_no  = null;
            _allot_time  = null;
            // AllotState starts at 0 rather than null, so a new header reads as state 0 until
            // someone assigns another value; AllotState != null is therefore true for any fresh
            // instance.
            _allot_state  = ((short)0);
            _out_warehouse_code  = null;
            _in_warehouse_code  = null;
            _total_items  = 0;
            // TotalMoney and TotalItems also start at zero, not null, so totals on a new header
            // read as 0 before any line has been summed into them.
            _total_money  =  ((long)0);
            _remark  = null;
            _auditor  = null;
            _audit_time  = null;
            _creater  = null;
            _create_time  = null;
            _modifier  = null;
            _modify_time  = null;
            _site_code  = null;
            _hotel_code  = null;
            // IsConfirm is a plain short, so it cannot be null and starts at 0.
            _is_confirm  = ((short)0);
            _operator  = null;
            _betime = null;
            _endtime = null;
            _in_warehouse_name  = null;
            _out_warehouse_name  = null;
            _creater_name = null;
            _auditor_name = null;
            _business_source  = null;
            _source_name  = null;
            _is_new_data  = null;
            _is_reconfirm = null;
            _rela_id  = null;          
        }

        /// <summary>
        /// This flag is sticky: setters only ever OR true into it and nothing shown resets it, so
        /// once any property changes value the record stays changed for its whole lifetime, even if
        /// the value is later set back.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Only MarkAsDeleted writes this flag, and there is no shown way to clear it again.
        /// </summary>
        private bool _isDeleted;
        private System.Nullable<System.DateTime> _allot_time;
        private string _allot_no;
        private System.Nullable<long> _id;
        private string _in_warehouse_code;
        private string _out_warehouse_code;
        private string _remark;

        /// <summary> 修改一致性检查，判断数据是否被修改过
        /// </summary>
        public bool IsChanged
        {
            // Read-only to callers; the flag can only move from false to true through a setter
            // that sees a different value, or through MarkAsDeleted.
            get
            {
                return this._isChanged;
            }
        }

        /// <summary> 删除标记，判断数据是否被删除
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
        }

        /// <summary> 标记数据为已删除
        /// </summary>
        public void MarkAsDeleted()
        {
            // Deleting also counts as a change, so code that selects changed records for saving
            // picks up deleted ones too, and IsDeleted true always implies IsChanged true.
            this._isDeleted = true;
            this._isChanged = true;
        }

        /// <summary> 自增列，唯一表示该条数据ID
        /// </summary>MaxLength: None
        public System.Nullable<long> Id
        {
            get
            {
                return _id;
            }
            set
            {
                    // Nullable<long> uses lifted !=, so null to null leaves the flag untouched,
                    // while null to 5 or 5 to null sets it. Example: Id is null, assigning 7 sets
                    // _isChanged; assigning 7 again ORs in false and leaves it true.
                    this._isChanged |= this._id != value; this._id = value;
            }
        }

        /// <summary> 调拨单号，末位+1
        /// </summary>
        //MaxLength: 32
        public string AllotNo
        {
            get
            {
                return _allot_no;
            }
            set
            {
                // A null value skips the check and is stored. Length counts UTF-16 chars, so a 32
                // char code passes and a 33 char code throws.
                if (value != null && value.Length > 32)
                {
                    // The throw comes before the assignment, so a rejected value leaves both the
                    // stored field and the _isChanged flag exactly as they were.
                    throw new System.ArgumentOutOfRangeException("Invalid value for AllotNo", value, value.ToString());
                }
                // String != compares content, not instances, so assigning an equal string built
                // elsewhere does not mark the record changed. Example: "A001" to "A002" sets the
                // flag; going back to "A001" leaves it set.
                this._isChanged |= this._allot_no != value; this._allot_no = value;
            }
        }

        /// <summary> 录入时间
        /// </summary>MaxLength: None
        public System.Nullable<System.DateTime> AllotTime
        {
            get
            {
                return _allot_time;
            }
            set
            {
                    // The same lifted comparison applies to DateTime?, so re-assigning an
                    // identical timestamp does not count as a change, while one tick of difference
                    // does.
                    this._isChanged |= this._allot_time != value; this._allot_time = value;
            }
        }

        /// <summary> 0保存;1提交;2已审核
        /// </summary>MaxLength: None
        public System.Nullable<short> AllotState
        {
            get
            {
                return _allot_state;
            }
            set
            {
                // Because the field starts at 0, assigning 0 right after construction is not a
                // change, but assigning null is.
                this._isChanged |= this._allot_state != value; this._allot_state = value;
            }
        }private System.Nullable<short> _allot_state;

        /// <summary> 调出仓库编码
        /// </summary>
        //MaxLength: 32
        public string OutWarehouseCode
        {
            get
            {
                return _out_warehouse_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for OutWarehouseCode", value, value.ToString());
                }
                this._isChanged |= this._out_warehouse_code != value; this._out_warehouse_code = value;
            }
        }

        /// <summary> 调入仓库编码
        /// </summary>
        //MaxLength: 32
        public string InWarehouseCode
        {
            get
            {
                return _in_warehouse_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for InWarehouseCode", value, value.ToString());
                }
                this._isChanged |= this._in_warehouse_code != value; this._in_warehouse_code = value;
            }
        }

        /// <summary> 包含商品行数
        /// </summary>MaxLength: None
        public int TotalItems
        {
            get
            {
                return _total_items;
            }
            set
            {
                // TotalItems is a plain int, so here the comparison is ordinary integer inequality
                // with no null case.
                this._isChanged |= this._total_items != value; this._total_items = value;
            }
        }private int _total_items;

        /// <summary> 调拨总额
        /// </summary>MaxLength: None
        public System.Nullable<long> TotalMoney
        {
            get
            {
                return _total_money;
            }
            set
            {
                // Assigning 0 to a new header leaves IsChanged false, since the constructor
                // already stored 0.
                this._isChanged |= this._total_money != value; this._total_money = value;
            }
        }private System.Nullable<long> _total_money;

        /// <summary> 备注
        /// </summary>
        //MaxLength: 512
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // Remark is the one header field with a 512 character limit; 512 chars are
                // accepted and 513 throw.
                if (value != null && value.Length > 512)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                this._isChanged |= this._remark != value; this._remark = value;
            }
        }

        /// <summary> 审核人
        /// </summary>
        //MaxLength: 32
        public string Auditor
        {
            get
            {
                return _auditor;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Auditor", value, value.ToString());
                }
                this._isChanged |= this._auditor != value; this._auditor = value;
            }
        }private string _auditor;

        /// <summary> 审核时间
        /// </summary>MaxLength: None
        public System.Nullable<System.DateTime> AuditTime
        {
            get
            {
                return _audit_time;
            }
            set
            {
                this._isChanged |= this._audit_time != value; this._audit_time = value;
            }
        }private System.Nullable<System.DateTime> _audit_time;

        /// <summary> 创建人
        /// </summary>
        //MaxLength: 32
        public string Creater
        {
            get
            {
                return _creater;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                this._isChanged |= this._creater != value; this._creater = value;
            }
        }private string _creater;

        /// <summary> 创建时间
        /// </summary>MaxLength: None
        public System.Nullable<System.DateTime> CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                this._isChanged |= this._create_time != value; this._create_time = value;
            }
        }private System.Nullable<System.DateTime> _create_time;

        /// <summary> 修改人
        /// </summary>
        //MaxLength: 32
        public string Modifier
        {
            get
            {
                return _modifier;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Modifier", value, value.ToString());
                }
                this._isChanged |= this._modifier != value; this._modifier = value;
            }
        }private string _modifier;

        /// <summary> 修改时间
        /// </summary>
        public System.Nullable<System.DateTime> ModifyTime
        {
            get
            {
                return _modify_time;
            }
            set
            {
                this._isChanged |= this._modify_time != value; this._modify_time = value;
            }
        }private System.Nullable<System.DateTime> _modify_time;

        /// <summary> 门店编码
        /// </summary>MaxLength: 32
        public string SiteCode
        {
            get
            {
                return _site_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }
                this._isChanged |= this._site_code != value; this._site_code = value;
            }
        }private string _site_code;

        /// <summary> 领发货OC编码
        /// </summary>MaxLength: 32
        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                this._isChanged |= this._hotel_code != value; this._hotel_code = value;
            }
        }private string _hotel_code;

        /// <summary> 是否已经审
        /// </summary>MaxLength: None
        public short IsConfirm
        {
            get
            {
                return _is_confirm;
            }
            set
            {
                // Comparing two shorts here cannot involve null, unlike AllotState.
                this._isChanged |= this._is_confirm != value; this._is_confirm = value;
            }
        }private short _is_confirm;

        /// <summary> 操作人
        /// </summary>
        //MaxLength: 32
        public string Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                }
                this._isChanged |= this._operator != value; this._operator = value;
            }
        }private string _operator;

        /// <summary> 开始时间
        /// </summary>	
        public System.Nullable<System.DateTime> BeTime
        {
            get
            {
                return _betime;
            }
            set
            {
                // BeTime and EndTime follow the same change rule; nothing in these setters
                // compares one with the other.
                this._isChanged |= this._betime != value; this._betime = value;
            }
        }private System.Nullable<System.DateTime> _betime;

        /// <summary> 结束时间
        /// </summary>	
        public System.Nullable<System.DateTime> EndTime
        {
            get
            {
                return _endtime;
            }
            set
            {
                this._isChanged |= this._endtime != value; this._endtime = value;
            }
        }private System.Nullable<System.DateTime> _endtime;

        /// <summary> 调入仓库名称
        /// </summary>	
        public string InWarehouseName
        {
            get
            {
                return _in_warehouse_name;
            }
            set
            {
                // The name fields, from InWarehouseName through SourceName, RelaId and
                // WhereOutWarehouse, have no length check, so any string, including an empty one,
                // is stored and only the change comparison applies.
                this._isChanged |= this._in_warehouse_name != value; this._in_warehouse_name = value;
            }
        }private string _in_warehouse_name;

        /// <summary> 调出仓库名称
        /// </summary>	
        public string OutWarehouseName
        {
            get
            {
                return _out_warehouse_name;
            }
            set
            {
                this._isChanged |= this._out_warehouse_name != value; this._out_warehouse_name = value;
            }
        }private string _out_warehouse_name;

        /// <summary> 制单人名称
        /// </summary>	
        public string CreaterName
        {
            get
            {
                return _creater_name;
            }
            set
            {
                this._isChanged |= this._creater_name != value; this._creater_name = value;
            }
        }private string _creater_name;

        /// <summary> 审核人名称
        /// </summary>	
        public string AuditorName
        {
            get
            {
                return _auditor_name;
            }
            set
            {
                this._isChanged |= this._auditor_name != value; this._auditor_name = value;
            }
        }private string _auditor_name;

        /// <summary> 业务来源：0-系统录入,1-IDS调入,2-领货消耗,3-发货消耗
        /// </summary>
        public System.Nullable<short> BusinessSource
        {
            get
            {
                return _business_source;
            }
            set
            {
                // BusinessSource is stored as given; the setter does not check it against the
                // codes listed in its doc comment, and it keeps SourceName in step only if the
                // caller sets both.
                this._isChanged |= this._business_source != value; this._business_source = value;
            }
        }private System.Nullable<short> _business_source;

        /// <summary> 业务来源名称
        /// </summary>
        public string SourceName
        {
            get
            {
                return _source_name;
            }
            set
            {
                this._isChanged |= this._source_name != value; this._source_name = value;
            }
        }private string _source_name;

        /// <summary> 是否是兼容数据
        /// </summary>
        public System.Nullable<int> IsNewData
        {
            get
            {
                return _is_new_data;
            }
            set
            {
                // IsNewData and IsReconfirm are nullable ints whose null counts as different from
                // 0, so null to 0 marks the record changed.
                this._isChanged |= this._is_new_data != value; this._is_new_data = value;
            }
        }private System.Nullable<int> _is_new_data;

        /// <summary> 是否重审：0：正常，1:被反审
        /// </summary>
        public System.Nullable<int> IsReconfirm
        {
            get
            {
                return _is_reconfirm;
            }
            set
            {
                this._isChanged |= this._is_reconfirm != value; this._is_reconfirm = value;
            }
        }private System.Nullable<int> _is_reconfirm;

        /// <summary> 关联调拨单ID
        /// </summary>
        public string RelaId
        {
            get
            {
                return _rela_id;
            }
            set
            {
                // RelaId is a string here even though the header Id is a long, so any link between
                // them has to be converted by the caller.
                this._isChanged |= this._rela_id != value; this._rela_id = value;
            }
        }private string _rela_id;

        /// <summary>出库仓库，查询用
        /// </summary>
        public string  WhereOutWarehouse
        {
            get
            {
                return _where_out_warehouse;
            }
            set
            {
                // _where_out_warehouse is not assigned in the constructor and keeps the default
                // null; setting it still marks the header changed like any other field.
                this._isChanged |= this._where_out_warehouse != value; this._where_out_warehouse = value;
            }
        }private string _where_out_warehouse;
    }

	/// <summary> 库存调拨单单身表
    /// </summary>
    [Serializable]
    public sealed class AllotDetailModel : BaseViewModel
    {
        /// <summary> 构造函数
        /// </summary>
        public AllotDetailModel()
        {
            // As in the header, the constructor bypasses the setters, so no RaisePropertyChanged
            // calls happen during construction and the line starts unchanged.
            _id = null;
            _allot_no = null;
            _goods_code = null;
            _goods_name = null;
            _unit_code = null;
            _amount = null;
            _total_money = null;
            _ave_price = null;
            // UnitList and SelectUnit start null, so code reading them on a new line must handle
            // the null case before indexing or reading members.
            _unit_List = null;
            _select_unit = null;
            _main_unit_name = null;
            // MainUnitAmount is a plain int and starts at 0, unlike Amount, which starts null.
            _main_unit_amount = 0;
            _remark = null;
            _amount_decimal = null;
        }

        /// <summary>
        /// These two flags behave as in the header: setters only ever set _isChanged to true, and
        /// only MarkAsDeleted sets _isDeleted.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private System.Nullable<long> _id;
        private string _allot_no;
        private string _goods_code;
        private string _goods_name;
        private string _unit_code;
        private System.Nullable<int> _amount;
        private System.Nullable<long> _total_money;
        private System.Nullable<int> _ave_price;
        /// <summary>
        /// Only the list reference is tracked; adding or removing items in the same List&lt;T&gt;
        /// instance goes through no setter and does not mark the line changed.
        /// </summary>
        private System.Collections.Generic.List<GoodsUnitRelaModel> _unit_List;
        private GoodsUnitRelaModel _select_unit;
        private string _main_unit_name;
        private int _main_unit_amount;
        private string _remark;
        private System.Nullable<int> _amount_decimal;

        /// <summary> 数量小数位
        /// </summary>
        public System.Nullable<int> AmountDecimal
        {
            get
            {
                return _amount_decimal;
            }
            set
            {
                // The flag is updated before the notification, so a listener that reads IsChanged
                // from its handler already sees the result of this write.
                this._isChanged |= this._amount_decimal != value; this._amount_decimal = value;
                // The notification fires after the field is stored, on every set, even when the
                // value equals the old one, so listeners can be called with nothing changed.
                this.RaisePropertyChanged("AmountDecimal");
            }
        }

        /// <summary>
        /// Remark on the line has no length limit, unlike the header's 512 character Remark.
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                this._isChanged |= this._remark != value; this._remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }


        /// <summary> 门店单位数量
        /// </summary>	
        public int MainUnitAmount
        {
            get
            {
                return _main_unit_amount;
            }
            set
            {
                // MainUnitAmount is a plain int, so 0 and "not set" look the same to this
                // comparison.
                this._isChanged |= this._main_unit_amount != value; this._main_unit_amount = value;
                this.RaisePropertyChanged("MainUnitAmount");
            }
        }

        /// <summary> 门店单位名称
        /// </summary>	
        public string MainUnitName
        {
            get
            {
                return _main_unit_name;
            }
            set
            {
                this._isChanged |= this._main_unit_name != value; this._main_unit_name = value;
                this.RaisePropertyChanged("MainUnitName");
            }
        }

        /// <summary> 当前单位
        /// </summary>	
        public GoodsUnitRelaModel SelectUnit
        {
            get
            {
                return _select_unit;
            }
            set
            {
                // The unit is compared with the != operator available for GoodsUnitRelaModel, the
                // flag is set on a difference, and the name "SelectUnit" is then passed to
                // RaisePropertyChanged.
                this._isChanged |= this._select_unit != value; this._select_unit = value;
                this.RaisePropertyChanged("SelectUnit");
            }
        }

        /// <summary> 单位列表
        /// </summary>	
        public List<GoodsUnitRelaModel> UnitList
        {
            get
            {
                return _unit_List;
            }
            set
            {
                // List<T> does not overload !=, so this is a reference comparison: a new list with
                // the same items still marks the line changed, and this setter raises no
                // notification, unlike SelectUnit.
                this._isChanged |= this._unit_List != value; this._unit_List = value;
            }
        }

        /// <summary> 修改一致性检查，判断数据是否被修改过
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return this._isChanged;
            }
        }

        /// <summary> 删除标记，判断数据是否被删除
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
        }

        /// <summary> 标记数据为已删除
        /// </summary>
        public void MarkAsDeleted()
        {
            // Deleting a line sets both flags, so a line marked deleted is also reported as
            // changed.
            this._isDeleted = true;
            this._isChanged = true;
        }

        /// <summary> 自增列，唯一表示该条数据ID
        /// </summary>MaxLength: None
        public System.Nullable<long> Id
        {
            get
            {
                return _id;
            }
            set
            {
                    // Id, AvePrice, Amount and TotalMoney on the line follow the same null aware
                    // change rule as the header and raise no notification.
                    this._isChanged |= this._id != value; this._id = value;
            }
        }

        /// <summary> 平均单价
        /// </summary>MaxLength: None
        public System.Nullable<int> AvePrice
        {
            get
            {
                return _ave_price;
            }
            set
            {
                    // AvePrice is an int? while TotalMoney is a long?; the setter does not derive
                    // either from Amount, so callers keep the three values consistent themselves.
                    this._isChanged |= this._ave_price != value; this._ave_price = value;
            }
        }

        /// <summary> 调拨单号，末位+1
        /// </summary>
        //MaxLength: 32
        public string AllotNo
        {
            get
            {
                return _allot_no;
            }
            set
            {
                // Same 32 character rule as the header AllotNo: null passes, 33 chars throw before
                // the field or flag is touched.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for AdjustNo", value, value.ToString());
                }
                this._isChanged |= this._allot_no != value; this._allot_no = value;
            }
        }

        /// <summary> 商品编码
        /// </summary>
        //MaxLength: 32
        public string GoodsCode
        {
            get
            {
                return _goods_code;
            }
            set
            {
                // GoodsCode and UnitCode are limited to 32 chars, the same rule and order of
                // checks as the other codes.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                }
                this._isChanged |= this._goods_code != value; this._goods_code = value;
            }
        }

        /// <summary> 商品名
        /// </summary>
        //MaxLength: 64
        public string GoodsName
        {
            get
            {
                return _goods_name;
            }
            set
            {
                // GoodsName has a 64 character limit, longer than the code fields; a 64 char name
                // is stored and a 65 char one throws.
                if (value != null && value.Length > 64)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString());
                }
                this._isChanged |= this._goods_name != value; this._goods_name = value;
            }
        }

        /// <summary> 单位编码
        /// </summary>
        //MaxLength: 32
        public string UnitCode
        {
            get
            {
                return _unit_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString());
                }
                this._isChanged |= this._unit_code != value; this._unit_code = value;
            }
        }

        /// <summary> 调拨数量
        /// </summary>MaxLength: None
        public System.Nullable<int> Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                    // Amount is an int?, so setting null clears the quantity and, if the line had
                    // a number, counts as a change.
                    this._isChanged |= this._amount != value; this._amount = value;
            }
        }

        /// <summary> 调拨金额 
        /// </summary>MaxLength: None
        public System.Nullable<long> TotalMoney
        {
            get
            {
                return _total_money;
            }
            set
            {
                    // The line total is stored as given and is not summed into the header
                    // TotalMoney by this class; the header total changes only when its own setter
                    // is called.
                    this._isChanged |= this._total_money != value; this._total_money = value;
            }
        }
    }
}
