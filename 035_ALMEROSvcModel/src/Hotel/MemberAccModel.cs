// 补写：首次提交缺少此类（ALMERO.SvcModel.Hotel.MemberAccModel），成员按调用方（009、020、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Hotel
{
    /// <summary>
    /// 会员账务汇总查询条件
    /// </summary>
    [Serializable]
    public class MemberAccModel : BaseViewModel
    {
        /// <summary>
        /// Bgtime and Endtime are both nullable and independent. The class neither requires both to
        /// be set nor checks that Bgtime is not later than Endtime.
        /// </summary>
        private DateTime? _bgtime;
        public DateTime? Bgtime
        {
            get { return _bgtime; }
            set { _bgtime = value; RaisePropertyChanged("Bgtime"); }
        }

        private DateTime? _endtime;
        public DateTime? Endtime
        {
            get { return _endtime; }
            set { _endtime = value; RaisePropertyChanged("Endtime"); }
        }

        /// <summary>
        /// HotelCode and SiteCode are plain strings with no validation. Each setter passes its own
        /// property name to RaisePropertyChanged as a literal.
        /// </summary>
        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }
    }
}
