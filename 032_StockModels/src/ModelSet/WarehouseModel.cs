/*
 * Holds one warehouse record as a mutable, serializable object with dirty tracking. Each property
 * setter compares the incoming value with the stored field and ORs the result into a shared change
 * flag, so the flag only moves from false to true. Several string setters enforce a length cap and
 * throw ArgumentOutOfRangeException before storing anything. MarkAsDeleted sets a separate
 * in-memory deletion flag and forces the change flag on. No member here ever clears either flag.
 */
using System;
using System.Collections.Generic;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 仓库信息
    /// </summary>
    [Serializable]
    public sealed class WarehouseModel
    {
        /// <summary>
        /// Shared dirty flag for the whole record; it is written only through `|=` in setters and
        /// by MarkAsDeleted, so once true it stays true for the life of the object.
        /// </summary>
        private bool _isChanged = false;
        /// <summary>
        /// In-memory deletion marker, set only by MarkAsDeleted; it is independent of the persisted
        /// `_is_delete` value below.
        /// </summary>
        private bool _isDeleted = false;

        /// <summary>
        /// 仓库信息Id
        /// </summary>
        private Int64? _id;

        /// <summary>
        /// 仓库代码（表头编码）
        /// </summary>
        private System.String _warehouse_code;

        /// <summary>
        /// 仓库名称
        /// </summary>
        private System.String _warehouse_name;

        /// <summary>
        /// 仓库负责人
        /// </summary>
        private System.String _responsible_by;

        /// <summary>
        /// 创建人
        /// </summary>
        private System.String _creater;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime? _create_time;

        /// <summary>
        /// 修改人
        /// </summary>
        private System.String _modifier;

        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime? _modify_time;

        /// <summary>
        /// 备注信息
        /// </summary>
        private System.String _remark;

        /// <summary>
        /// 是否删除
        /// </summary>
        private System.Int16 _is_delete;

        /// <summary>
        /// 酒店代码(对应CPOS系统的酒店代码)
        /// </summary>
        private System.String _hotel_code;

        /// <summary>
        /// 仓库状态
        /// </summary>
        private Int16? _warehouse_state;

        /// <summary>
        /// Backing field for CreaterName, whose setter caps it at 32 characters like Creater.
        /// </summary>
        private string _creatername;

        /// <summary>
        /// 门店编码
        /// </summary>
        private string _site_code;

        /// <summary>
        /// 业务类型
        /// </summary>
        private short? _business_source;

        /// <summary>
        /// 销售地址
        /// </summary>
        private string _sale_address;

        /// <summary>
        /// 仓库电话
        /// </summary>
        private string _warehouse_tel;

        /// <summary>
        /// 仓库地址
        /// </summary>
        private string _warehouse_address;

        /// <summary>
        /// 仓库管理员信息
        /// </summary>
        private List<WarehouseManagerModel> _warehouse_managers;


        //true -- 可调换状态
        private bool _is_can_changed_state;

        /// <summary>
        /// 构造函数
        /// </summary>
        public WarehouseModel()
        {
        
            // The constructor writes the backing fields directly rather than going through the
            // setters, so a freshly built object reports IsChanged as false.
            _id = null;
            _warehouse_code = null;
            _warehouse_name = null;
            _responsible_by = null;
            _creater = null;
            _create_time = null;
            _modifier = null;
            _modify_time = null;
            _remark = null;
            // Non-nullable Int16, so the record starts with a zero delete value rather than null.
            _is_delete = 0;
            _hotel_code = null;
            _warehouse_state = null;
            _creatername = null;
            _site_code = null;
            _business_source = null;
            _sale_address = null;
            _warehouse_tel = null;
            _warehouse_address = null;
            _warehouse_managers = null;

            // The only field given a non-default starting value: a new warehouse starts out as
            // changeable.
            _is_can_changed_state = true;
        }

        /// <summary>
        /// 仓库状态  true--可调换 false--不可调换
        /// </summary>
        public bool IsCanChangedState
        {
            get
            {
                return _is_can_changed_state;
            }
            set
            {
                // Marks the record dirty only when the value actually flips; for example, setting
                // true on a new object leaves IsChanged false, while setting false turns it true.
                _isChanged |= !(_is_can_changed_state == value);
                _is_can_changed_state = value;
            }
        }

        /// <summary>
        /// 仓库管理员
        /// </summary>
        public List<WarehouseManagerModel> WarehouseManagers
        {
            get
            {
                return _warehouse_managers;
            }
            // Unlike the other setters, this one neither validates the list nor touches the change
            // flag, and adding or removing items in the returned list is not tracked either.
            set
            {
                _warehouse_managers = value;
            }
        }

        /// <summary>
        /// 仓库电话
        /// 允许的最大值:32
        /// </summary>
        public System.String WarehouseTel
        {
            get
            {
                return _warehouse_tel;
            }
            set
            {
                // A null value skips the length check and is stored, which clears the field; a
                // 33-character value throws and leaves both the field and the change flag
                // untouched.
                if (!(null == value) && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseTel", value, value.ToString());
                }

                // String `!=` compares contents, so assigning an equal string from a different
                // instance does not mark the record dirty.
                _isChanged |= (_warehouse_tel != value);
                _warehouse_tel = value;
            }
        }

        /// <summary>
        /// 仓库地址
        /// 允许的最大值:64
        /// </summary>
        public System.String WarehouseAddress
        {
            get
            {
                return _warehouse_address;
            }
            set
            {
                if (!(null == value) && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseAddress", value, value.ToString());
                }

                _isChanged |= (_warehouse_address != value);
                _warehouse_address = value;
            }
        }

        /// <summary>
        /// 销售地址
        /// </summary>
        public System.String SaleAddress
        {
            get
            {
                return _sale_address;
            }
            set
            {
                // SaleAddress has no length cap, so any string or null is accepted here.
                _isChanged |= (_sale_address != value);
                _sale_address = value;
            }
        }

        /// <summary>
        /// 仓库信息Id
        /// </summary>    
        public Int64? Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Lifted nullable equality: with `_id` null, setting Id to 5 gives `null == 5`
                // false, so the flag is set; setting null again over null gives true and leaves
                // the flag alone.
                _isChanged |= !(_id == value);
                _id = value;
            }
        }

        /// <summary>
        /// 仓库代码（表头编码）
        /// 允许的最大值:32
        /// </summary>
        public System.String WarehouseCode
        {
            get
            {
                return _warehouse_code;
            }
            set
            {
                // The cap is inclusive: a 32-character code is accepted, and 33 or more throws
                // before any state changes.
                if (!(null == value) && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString());
                }

                _isChanged |= (_warehouse_code != value);
                _warehouse_code = value;
            }
        }

        public string CreaterName
        {
            get
            {
                return _creatername;
            }
            set
            {
                // Same 32-character rule as Creater, applied to the display name field that has no
                // summary of its own.
                if (!(null == value) && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CreaterName", value, value.ToString());
                }

                _isChanged |= (_creatername != value);
                _creatername = value;
            }
        }

        /// <summary>
        /// 仓库名称
        /// 允许的最大值:64
        /// </summary>
        public System.String WarehouseName
        {
            get
            {
                return _warehouse_name;
            }
            set
            {
                if (!(null == value) && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseName", value, value.ToString());
                }

                _isChanged |= (_warehouse_name != value);
                _warehouse_name = value;
            }
        }

        /// <summary>
        /// 仓库负责人
        /// 允许的最大值:512
        /// </summary>
        public System.String ResponsibleBy
        {
            get
            {
                return _responsible_by;
            }
            set
            {
                // ResponsibleBy allows up to 512 characters, far more than the 32-character name
                // fields.
                if (!(null == value) && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ResponsibleBy", value, value.ToString());
                }

                _isChanged |= (_responsible_by != value);
                _responsible_by = value;
            }
        }

        /// <summary>
        /// 创建人
        /// 允许的最大值:32
        /// </summary>
        public System.String Creater
        {
            get
            {
                return _creater;
            }
            set
            {
                if (!(null == value) && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }

                _isChanged |= (_creater != value);
                _creater = value;
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>    
        public DateTime? CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                // For DateTime? the comparison checks the full value including ticks, so even a
                // sub-second difference counts as a change.
                _isChanged |= !(_create_time == value);
                _create_time = value;
            }
        }

        /// <summary>
        /// 修改人
        /// 允许的最大值:32
        /// </summary>
        public System.String Modifier
        {
            get
            {
                return _modifier;
            }
            set
            {
                if (!(null == value) && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Modifier", value, value.ToString());
                }

                _isChanged |= (_modifier != value);
                _modifier = value;
            }
        }

        /// <summary>
        /// 修改时间
        /// </summary>    
        public DateTime? ModifyTime
        {
            get
            {
                return _modify_time;
            }
            set
            {
                _isChanged |= !(_modify_time == value);
                _modify_time = value;
            }
        }

        /// <summary>
        /// 备注信息
        /// 允许的最大值:512
        /// </summary>
        public System.String Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                if (!(null == value) && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }

                _isChanged |= (_remark != value);
                _remark = value;
            }
        }

        /// <summary>
        /// 是否删除
        /// </summary>    
        public System.Int16 IsDelete
        {
            get
            {
                return _is_delete;
            }
            set
            {
                // Changing this persisted Int16 value does not affect IsDeleted, and MarkAsDeleted
                // does not change it; callers must keep the two in step themselves.
                _isChanged |= !(_is_delete == value);
                _is_delete = value;
            }
        }

        public Int16? BusinessSource
        {
            get
            {
                return _business_source;
            }
            set
            {
                // Any change between null and a number, or between two numbers, marks the record
                // dirty.
                _isChanged |= !(_business_source == value);
                _business_source = value;
            }
        }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string SiteCode
        {
            get
            {
                return _site_code;
            }
            set
            {
                // SiteCode and HotelCode share the 32-character cap used for the other code
                // fields.
                if (!(null == value) && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }

                _isChanged |= (_site_code != value);
                _site_code = value;
            }
        }

        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                if (!(null == value) && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                _isChanged |= (_hotel_code != value);
                _hotel_code = value;
            }
        }

        public Int16? WarehouseState
        {
            get
            {
                return _warehouse_state;
            }
            set
            {
                // No range is enforced here, so any Int16 value or null is stored as given.
                _isChanged |= !(_warehouse_state == value);
                _warehouse_state = value;
            }
        }

        /// <summary>
        /// 是否发生变化
        /// </summary>
        public bool IsChanged
        {
            // Read-only; there is no public way to reset it, so a loaded-then-edited record stays
            // dirty until a new instance replaces it.
            get
            {
                return _isChanged;
            }
        }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted
        {
            // Reflects only calls to MarkAsDeleted, not the IsDelete property.
            get
            {
                return _isDeleted;
            }
        }

        /// <summary>
        /// Records a pending deletion on this object; both flags become true even if nothing else
        /// was edited, so change-tracking callers will treat the record as needing work.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
