// 补写：首次提交缺少此类（ALMERO.SvcModel.Hotel.HotelModel），按调用方（035 LinkModel.Hotels、036 LinkUtils）写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Hotel
{
    /// <summary>
    /// 酒店实体Model（补写：原工程缺此类，LinkModel.Hotels 与 ALMERO.Common 的 LinkUtils 用它；
    /// 成员照酒店端 Model.HotelModels.HotelModel，只取调用方用到的）
    /// </summary>
    [Serializable]
    public class HotelModel : BaseViewModel
    {
        /// <summary>
        /// _hotel_logoField starts null. The setter stores the array reference it is given, so
        /// later changes a caller makes to that array show through this property.
        /// </summary>
        private Byte[] _hotel_logoField = null;
        public Byte[] Hotel_logoField { get { return _hotel_logoField; } set { _hotel_logoField = value; } }
        /// <summary>
        /// Property names are lowercase with underscores, such as link_code and hotel_code; only
        /// Hotel_logoField is capitalized. Callers must use the names exactly as spelled.
        /// </summary>
        private string _link_code;
        public string link_code { get { return _link_code; } set { _link_code = value; } }
        private string _hotel_code;
        public string hotel_code { get { return _hotel_code; } set { _hotel_code = value; } }
        /// <summary>
        /// name is the only property in this class whose setter calls RaisePropertyChanged, passing
        /// the literal "name". Assigning any other property here raises nothing.
        /// </summary>
        private string _name;
        public string name { get { return _name; } set { _name = value; RaisePropertyChanged("name"); } }
        private string _linkman;
        public string linkman { get { return _linkman; } set { _linkman = value; } }
        private string _tel;
        public string tel { get { return _tel; } set { _tel = value; } }
        private string _fax;
        public string fax { get { return _fax; } set { _fax = value; } }
        private string _address;
        public string address { get { return _address; } set { _address = value; } }
        private string _web_addr;
        public string web_addr { get { return _web_addr; } set { _web_addr = value; } }
        private string _reserve_tel;
        public string reserve_tel { get { return _reserve_tel; } set { _reserve_tel = value; } }
        /// <summary>
        /// create_time, service_date and use_date are nullable, so each reads null until assigned;
        /// the class derives none of them from another.
        /// </summary>
        private DateTime? _create_time;
        public DateTime? create_time { get { return _create_time; } set { _create_time = value; } }
        private string _remark;
        public string remark { get { return _remark; } set { _remark = value; } }
        private DateTime? _service_date;
        public DateTime? service_date { get { return _service_date; } set { _service_date = value; } }
        private string _qly_hotel_code;
        public string qly_hotel_code { get { return _qly_hotel_code; } set { _qly_hotel_code = value; } }
        /// <summary>
        /// regcode is stored exactly as given, and nothing here checks or formats it.
        /// </summary>
        private string _regcode;
        public string regcode { get { return _regcode; } set { _regcode = value; } }
        private string _version_type;
        public string version_type { get { return _version_type; } set { _version_type = value; } }
        private DateTime? _use_date;
        public DateTime? use_date { get { return _use_date; } set { _use_date = value; } }
        /// <summary>
        /// version and version_type are separate strings, and setting one leaves the other
        /// unchanged.
        /// </summary>
        private string _version;
        /// <summary>
        /// 酒店系统版本
        /// </summary>
        public string version { get { return _version; } set { _version = value; } }
        /// <summary>
        /// regestierState keeps this spelling in both the field and the property, so callers must
        /// use the name exactly as written.
        /// </summary>
        private string _regestierState;
        /// <summary>
        /// 酒店注册状态
        /// </summary>
        public string regestierState { get { return _regestierState; } set { _regestierState = value; } }
    }
}
