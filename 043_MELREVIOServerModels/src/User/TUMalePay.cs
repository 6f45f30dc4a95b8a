/*
 * Holds three short code strings and a nullable Id as a data-contract model. Each of the three
 * string setters caps length at 32 characters with ArgumentOutOfRangeException. Every setter ORs
 * _isChanged with whether the value differs before storing it and passing the property name to
 * RaisePropertyChanged. MarkAsDeleted raises both flags.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [DataContract]   
    
    [Serializable]
    public class TUMalePay : BaseViewModel
    {
        /// <summary>
        /// The four data fields start null and both flags start false.
        /// </summary>
        public TUMalePay()
        {
            _id = null;
            _groupcode = null;
            _male_model_code = null;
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
        /// Deletion is recorded only as flags, so the codes stay set. Nothing in the class lowers
        /// either flag afterwards.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        
        private Int64? _id;
        /// <summary>
        /// 主键
        /// </summary>
        [DataMember]
        public Int64? Id
        {
            get { return _id; }
            set
            {
                // Two null Ids compare equal, so assigning null on a new instance leaves IsChanged
                // false.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }


        private String _groupcode;
        /// <summary>
        /// 客户群码
        /// </summary>
		[DataMember]
        public String Groupcode
        {
            get { return _groupcode; }
            set
            {
                 // A 32-character code is stored, while 33 characters throws before _isChanged or
                 // the field is touched.
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Groupcode", value, value.ToString());
                }
                _isChanged |= _groupcode != value;
                _groupcode = value;
                RaisePropertyChanged("Groupcode");
            }
        }


        private String _male_model_code;
        /// <summary>
        /// 模型训码
        /// </summary>
		[DataMember]
        public String MaleModelCode
        {
            get { return _male_model_code; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for MaleModelCode", value, value.ToString());
                }
                // The flag is sticky: changing 'A' to 'B' and back to 'A' still leaves IsChanged
                // true.
                _isChanged |= _male_model_code != value;
                _male_model_code = value;
                RaisePropertyChanged("MaleModelCode");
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
