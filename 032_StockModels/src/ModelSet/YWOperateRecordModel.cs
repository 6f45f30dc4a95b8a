/*
 * Holds one operation-log entry as a serializable view model and follows the same change-tracking
 * scheme as the warehouse-entry model. Each setter ORs an inequality test into a sticky _isChanged
 * flag, RecordNo, Operator and Remark reject overlong strings before storing, and MarkAsDeleted
 * sets both the deleted and changed flags.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace StockModels.ModelSet
{
    [Serializable]
    public sealed class YWOperateRecordModel : BaseViewModel
    {
        bool _isChanged;
        bool _isDeleted;
        /// <summary>
        /// This property sits above the field region, yet it behaves like the others. Unlike
        /// Operator, it has no length limit and accepts a string of any length.
        /// </summary>
        public string OperatorName
        {
            get { return this._operator_name; }
            set
            {
                this._isChanged |= this._operator_name != value; 
                this._operator_name = value;
            }
        }
        #region 私域变量
        private long? _id ;
        private string _record_no ;
        private string _operator ;
        private DateTime? _operate_time ;
        private int? _operate_type ;
        private string _remark ;
        private string _operator_name;
        #endregion
        /// <summary>
        /// After construction every field is null and both flags are false, so IsChanged stays
        /// false until a setter stores a differing value.
        /// </summary>
        public YWOperateRecordModel()
        {
            this._id = default(long?);
            this._record_no = default(string);
            this._operator = default(string);
            this._operate_time = default(DateTime?);
            this._operate_type = default(int?);
            this._remark = default(string); 
            this._operator_name = default(string);
        }
        #region 公域属性
        public long? Id
        {
            get { return this._id; }
            set
            { 
                this._isChanged |= this._id != value; 
                this._id = value; 
            }
        }
        public string RecordNo
        {
            get { return this._record_no; }
            set
            {
                // The 32-character check happens before the assignment. Null and empty strings
                // pass, and a rejected value leaves the record and its dirty flag unchanged.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for RecordNo", value,
                        value.ToString());
                this._isChanged |= this._record_no != value;
                this._record_no = value;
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
        public DateTime? OperateTime
        {
            get { return this._operate_time; }
            set
            { 
                this._isChanged |= this._operate_time != value; 
                this._operate_time = value; 
            }
        }
        /// <summary>
        /// 操作类型  0  入库   1 取消入库  2 业务操作人员修改入库单
        /// </summary>
        public int? OperateType
        {
            get { return this._operate_type; }
            set
            { 
                // Any int is stored, including values not listed in the summary, because nothing
                // restricts OperateType to those codes.
                this._isChanged |= this._operate_type != value; 
                this._operate_type = value; 
            }
        }
        public string Remark
        {
            get { return this._remark; }
            set
            {
                if (value != null && value.Length > 512)
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value,
                        value.ToString());
                this._isChanged |= this._remark != value;
                this._remark = value;
            }
        }
        #endregion
        public bool IsChanged { get { return this._isChanged; } }
        public bool IsDeleted { get { return this._isDeleted; } }
        /// <summary>
        /// The deletion mark cannot be reversed, and setting _isChanged as well means a caller that
        /// checks only IsChanged also sees the deleted entry.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
