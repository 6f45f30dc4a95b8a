/*
 * Holds one record made of a code, a name, a string state, a creation time, a creator, a remark
 * and a hotel code, plus a nullable Id, as a data-contract model. Each string setter rejects
 * values over its limit with ArgumentOutOfRangeException: 32 characters, or 512 for Remark. Every
 * setter then ORs _isChanged with whether the value differs, stores the value and passes its
 * property name to RaisePropertyChanged. MarkAsDeleted raises the deleted and changed flags
 * together, and no code in the class lowers either flag.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [DataContract]   
    
    [Serializable]
    public class TUMaleModel : BaseViewModel
    {
        /// <summary>
        /// Assigns null to all eight data fields. IsChanged and IsDeleted keep their default of
        /// false.
        /// </summary>
        public TUMaleModel()
        {
            _id = null;
            _code = null;
            _name = null;
            _state = null;
            _create_time = null;
            _creater = null;
            _remark = null;
            _hotelcode = null;
        }
        private bool _isChanged;
        [DataMember]
        public bool IsChanged 
        { 
            get { return _isChanged; } 
            private set { _isChanged = value; }
        }
        
        private bool _isDeleted;

        [DataMember]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            private set { _isDeleted = value; }
        }

        /// <summary>
        /// Marks deletion without clearing any field, so the record's values stay readable and
        /// serializable alongside IsDeleted being true.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        
        private Int64? _id;
        /// <summary>
        /// 模型ID
        /// </summary>
        [DataMember]
        public Int64? Id
        {
            get { return _id; }
            set
            {
                // With nullable comparison, null to null counts as unchanged, while null to 7 or 7
                // to null counts as changed. Once true, the flag stays true.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }


        private String _code;
        /// <summary>
        /// 客户模型训码
        /// </summary>
		[DataMember]
        public String Code
        {
            get { return _code; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Code", value, value.ToString());
                }
                _isChanged |= _code != value;
                _code = value;
                RaisePropertyChanged("Code");
            }
        }


        private String _name;
        /// <summary>
        /// 模型名称
        /// </summary>
		[DataMember]
        public String Name
        {
            get { return _name; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }
                _isChanged |= _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }


        private String _state;
        /// <summary>
        /// 状态(-1删除，1有效，2暂停)   1：新建  2：审核  3：取消审核  4：作废  5：取消作废  6：保存  7：取消保存  8：修改  9：复制  10：付款  11：结算  12：还原  13：免审
        /// </summary>
		[DataMember]
        public String State
        {
            get { return _state; }
            set
            {
                 // Only length is checked, so any string of up to 32 characters is stored. Nothing
                 // here restricts State to the numbered codes listed above.
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for State", value, value.ToString());
                }
                _isChanged |= _state != value;
                _state = value;
                RaisePropertyChanged("State");
            }
        }


        private DateTime? _create_time;
        /// <summary>
        /// 制单时间
        /// </summary>
        [DataMember]
        public DateTime? CreateTime
        {
            get { return _create_time; }
            set
            {
                // DateTime equality compares ticks and ignores Kind. Assigning the same tick count
                // labelled Utc instead of Local therefore does not set the changed flag.
                _isChanged |= _create_time != value;
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }


        private String _creater;
        /// <summary>
        /// 制单人ID
        /// </summary>
		[DataMember]
        public String Creater
        {
            get { return _creater; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged |= _creater != value;
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }


        private String _remark;
        /// <summary>
        /// 备注
        /// </summary>
		[DataMember]
        public String Remark
        {
            get { return _remark; }
            set
            {
                 // Remark is the one field here allowed up to 512 characters. A 513-character
                 // value throws and leaves the old remark and the flag untouched.
                 if (value != null && value.Length > 512)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }


        private String _hotelcode;
        /// <summary>
        /// 酒店代码
        /// </summary>
		[DataMember]
        public String Hotelcode
        {
            get { return _hotelcode; }
            set
            {
                 // Null is accepted and skips the check. A 33-character code throws before the
                 // comparison, so a rejected value never sets IsChanged.
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Hotelcode", value, value.ToString());
                }
                _isChanged |= _hotelcode != value;
                _hotelcode = value;
                RaisePropertyChanged("Hotelcode");
            }
        }


    }
}
