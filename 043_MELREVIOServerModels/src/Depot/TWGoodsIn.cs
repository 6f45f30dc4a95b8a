namespace MELREVIO.Server.Models.Depot
{
    using System;
    using MELREVIO.Shared.BaseModel;

    /// <summary>
    /// There are no comments for TWGoodsIn.
    /// </summary>
    [Serializable]
    public class TWGoodsIn : BaseViewModel
    {
        /// <summary>
        /// Determines whether model is changed and needs to be persisted or not.
        /// </summary>
        private bool _isChanged;

        /// <summary>
        /// Determines whether model is deleted and needs to be persisted or not.
        /// </summary>
        private bool _isDeleted;

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        private long? _id;
        /// <summary>
        /// There are no comments for InCode in the schema.
        /// </summary>
        private string _in_code;
        /// <summary>
        /// There are no comments for SupplierCode in the schema.
        /// </summary>
        private string _supplier_code;
        /// <summary>
        /// There are no comments for WarehouseCode in the schema.
        /// </summary>
        private string _warehouse_code;
        /// <summary>
        /// There are no comments for InTime in the schema.
        /// </summary>
        private DateTime? _in_time;
        /// <summary>
        /// There are no comments for InType in the schema.
        /// </summary>
        private string _in_type;
        /// <summary>
        /// There are no comments for InMoney in the schema.
        /// </summary>
        private decimal? _in_money;
        /// <summary>
        /// There are no comments for Operator in the schema.
        /// </summary>
        private string _operator;
        /// <summary>
        /// There are no comments for PurcDeptCode in the schema.
        /// </summary>
        private string _purc_dept_code;
        /// <summary>
        /// There are no comments for Remark in the schema.
        /// </summary>
        private string _remark;
        /// <summary>
        /// There are no comments for HotelCode in the schema.
        /// </summary>
        private string _hotel_code;
        /// <summary>
        /// There are no comments for Rebate in the schema.
        /// </summary>
        private decimal? _rebate;
        /// <summary>
        /// There are no comments for WhereBeginTime in the schema.
        /// </summary>
        private DateTime? _where_begintime;
        /// <summary>
        /// There are no comments for WhereEndTime in the schema.
        /// </summary>
        private DateTime? _where_endtime;
        /// <summary>
        /// There are no comments for Creater in the schema.
        /// </summary>
        private string _creater;

        /// <summary>
        /// Initializes a new instance of the TWGoodsIn class.
        /// </summary>
        public TWGoodsIn()
        {
             // Every field starts null, including the query range WhereBeginTime and WhereEndTime.
             _id = null;
             _in_code = null;
             _supplier_code = null;
             _warehouse_code = null;
             _in_time = null;
             _in_type = null;
             _in_money = null;
             _operator = null;
             _purc_dept_code = null;
             _remark = null;
             _hotel_code = null;
             _rebate = null;
             _where_begintime = null;
             _where_endtime = null;
             _creater = null;
        }

        /// <summary>
        /// There are no comments for Creater in the schema.
        /// </summary>
        public string Creater
        {
            get
            { 
                return _creater;
            }
            set
            {
                // Creater and Operator allow 64 characters, double the 32 allowed for the code
                // fields.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                // The flag only accumulates, so reassigning an equal value leaves it as it was.
                _isChanged |= _creater != value;
                _creater = value;
                // The notification is raised on every assignment, even when the value is equal. It
                // comes after validation, so a value that throws raises nothing.
                RaisePropertyChanged("Creater");
            }
        }

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        public long? Id
        {
            get
            { 
                return _id;
            }
            set
            {
                // Setting Id marks the change like any other field. Because equality and hashing
                // use Id, changing it while the instance sits in a hash-based collection strands
                // it there.
                _isChanged |= _id != value;
                _id = value;
                // Every setter in this class ends with a notification named after its property, so
                // renaming a property also means updating its string.
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// There are no comments for InCode in the schema.
        /// </summary>
        public string InCode
        {
            get
            { 
                return _in_code;
            }
            set
            {
                // The receipt code is limited to 32 characters, the same as
                // TWGoodsInDetail.InCode, so every accepted code fits in its line items.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for InCode", value, value.ToString());
                }
                _isChanged |= _in_code != value;
                _in_code = value;
                RaisePropertyChanged("InCode");
            }
        }

        /// <summary>
        /// There are no comments for SupplierCode in the schema.
        /// </summary>
        public string SupplierCode
        {
            get
            { 
                return _supplier_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SupplierCode", value, value.ToString());
                }
                _isChanged |= _supplier_code != value;
                _supplier_code = value;
                RaisePropertyChanged("SupplierCode");
            }
        }

        /// <summary>
        /// There are no comments for WarehouseCode in the schema.
        /// </summary>
        public string WarehouseCode
        {
            get
            { 
                return _warehouse_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString());
                }
                _isChanged |= _warehouse_code != value;
                _warehouse_code = value;
                RaisePropertyChanged("WarehouseCode");
            }
        }

        /// <summary>
        /// There are no comments for InTime in the schema.
        /// </summary>
        public DateTime? InTime
        {
            get
            { 
                return _in_time;
            }
            set
            {
                // DateTime comparison is by ticks, so a value with a different Kind but the same
                // ticks is not a change.
                _isChanged |= _in_time != value;
                _in_time = value;
                RaisePropertyChanged("InTime");
            }
        }

        /// <summary>
        /// There are no comments for InType in the schema.
        /// </summary>
        public string InType
        {
            get
            { 
                return _in_type;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for InType", value, value.ToString());
                }
                _isChanged |= _in_type != value;
                _in_type = value;
                RaisePropertyChanged("InType");
            }
        }

        /// <summary>
        /// There are no comments for InMoney in the schema.
        /// </summary>
        public decimal? InMoney
        {
            get
            { 
                return _in_money;
            }
            set
            {
                // InMoney is stored as given and is not computed from the line items.
                _isChanged |= _in_money != value;
                // Decimal equality ignores scale, so replacing 10.0 with 10.00 does not mark a
                // change.
                _in_money = value;
                RaisePropertyChanged("InMoney");
            }
        }

        /// <summary>
        /// There are no comments for Operator in the schema.
        /// </summary>
        public string Operator
        {
            get
            { 
                return _operator;
            }
            set
            {
                // Operator allows up to 64 characters.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                }
                _isChanged |= _operator != value;
                _operator = value;
                RaisePropertyChanged("Operator");
            }
        }

        /// <summary>
        /// There are no comments for PurcDeptCode in the schema.
        /// </summary>
        public string PurcDeptCode
        {
            get
            { 
                return _purc_dept_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for PurcDeptCode", value, value.ToString());
                }
                _isChanged |= _purc_dept_code != value;
                _purc_dept_code = value;
                RaisePropertyChanged("PurcDeptCode");
            }
        }

        /// <summary>
        /// There are no comments for Remark in the schema.
        /// </summary>
        public string Remark
        {
            get
            { 
                return _remark;
            }
            set
            {
                // Remark allows up to 512 characters.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// There are no comments for HotelCode in the schema.
        /// </summary>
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
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>
        /// There are no comments for Rebate in the schema.
        /// </summary>
        public decimal? Rebate
        {
            get
            { 
                return _rebate;
            }
            set
            {
                // Rebate has no range check, so null, zero and negative values are all stored.
                _isChanged |= _rebate != value;
                _rebate = value;
                RaisePropertyChanged("Rebate");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object's properties have changed.
        /// </summary>
        public bool IsChanged
        {
            // Read-only, and nothing here clears it, so the flag stays set once any property
            // changes.
            get
            {
                return _isChanged;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object is marked for deletion.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
        }

        /// <summary>
        /// There are no comments for WhereBeginTime in the schema.
        /// </summary>
        public DateTime? WhereBeginTime
        {
            get
            { 
                return _where_begintime;
            }
            set
            {
                // WhereBeginTime and WhereEndTime are tracked and notified like stored fields. No
                // rule keeps the begin time at or before the end time.
                _isChanged |= _where_begintime != value;
                _where_begintime = value;
                RaisePropertyChanged("WhereBeginTime");
            }
        }

        /// <summary>
        /// There are no comments for WhereEndTime in the schema.
        /// </summary>
        public DateTime? WhereEndTime
        {
            get
            { 
                return _where_endtime;
            }
            set
            {
                _isChanged |= _where_endtime != value;
                _where_endtime = value;
                RaisePropertyChanged("WhereEndTime");
            }
        }

        /// <summary>
        /// Marks the instance for deletion.
        /// </summary>
        public void MarkAsDeleted()
        {
            // MarkAsDeleted raises no property-change notification, unlike the setters.
            _isDeleted = true;
            // IsChanged is set as well, so a pass over changed instances includes deletions.
            _isChanged = true;
        }
        
        /// <summary>
        /// Returns boolean indicating whether the target object is equal to the current object.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <returns>Boolean indicating equality.</returns>
        public override bool Equals(object obj)
        {
            // Without an == overload this compares references, so only the same instance returns
            // early.
            if (this == obj)
            {
                return true;
            }

            // Equal Ids on different runtime types are not equal.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            var p = (TWGoodsIn)obj;
            if (p != null)
            {
                // Only Id decides equality. Two unsaved receipts with null Ids compare equal.
                return Id == p.Id;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the current object.
        /// </summary>
        /// <returns>Integer hash code.</returns>
        public override int GetHashCode()
        {
            int hash = 57;
            // This is 1539 times the Id's hash; a null Id gives 0. For example, Id 3 gives 4617.
            // Overflow wraps in the default unchecked context.
            hash = 27 * hash * Id.GetHashCode();
            return hash;
        }

    }

}
