// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUSubjectionBusiness），按调用方（001 AddUserVM，009 UserConnect，018、020、025、027、031 各视图与视图模型，022 IUSubjectionBusinessService，041、045 UserConnect 等）写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 隶属营业点（补写：原工程缺此类；把一个对象（用户、优惠券、营销活动等，按 BusinessType 分）
    /// 挂到酒店下的营业点，只含调用方用到的成员）
    /// </summary>
    [Serializable]
    public class YUSubjectionBusiness : BaseViewModel
    {
        /// <summary>
        /// The backing fields use underscore names such as _business_code, while the notifications
        /// use the property names such as "BusinessCode". The notification string must follow the
        /// property name, not the field name. Under [Serializable], the field names are what binary
        /// serialization writes.
        /// </summary>
        private String _business_code;
        /// <summary>
        /// BusinessType is a nullable short, so it holds -32768..32767 or null.
        /// </summary>
        private Nullable<Int16> _business_type;
        private String _site_code;
        private String _site_name;
        private String _hotel_code;
        /// <summary>
        /// State here is a nullable int, unlike the nullable short used for State in YUReserve.
        /// Values copied from there fit here, but not the other way round.
        /// </summary>
        private Nullable<Int32> _state;
        private String _creater;

        /// <summary>
        /// 隶属对象编码（如用户Id、优惠券批次号、活动编码）
        /// </summary>
        public String BusinessCode
        {
            get { return _business_code; }
            set { _business_code = value; RaisePropertyChanged("BusinessCode"); }
        }

        /// <summary>
        /// 隶属对象类型（1 用户/店家 …）
        /// </summary>
        public Nullable<Int16> BusinessType
        {
            get { return _business_type; }
            set { _business_type = value; RaisePropertyChanged("BusinessType"); }
        }

        /// <summary>
        /// 营业点编码
        /// </summary>
        public String SiteCode
        {
            get { return _site_code; }
            set { _site_code = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// 营业点名称
        /// </summary>
        public String SiteName
        {
            get { return _site_name; }
            set { _site_name = value; RaisePropertyChanged("SiteName"); }
        }

        /// <summary>
        /// HotelCode and SiteCode are independent strings; this class does not check that the site
        /// belongs to the hotel.
        /// </summary>
        public String HotelCode
        {
            get { return _hotel_code; }
            set { _hotel_code = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public Nullable<Int32> State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }

        /// <summary>
        /// Creater is a plain string. Like each setter in this class, its setter stores the value
        /// and then passes the property name to RaisePropertyChanged.
        /// </summary>
        public String Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }
    }
}
