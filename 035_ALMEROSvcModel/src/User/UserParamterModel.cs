// 补写：首次提交缺少此类（ALMERO.SvcModel.User.UserParamterModel），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 用户参数（清台等操作的查询条件）
    /// </summary>
    [Serializable]
    public class UserParamterModel : BaseViewModel
    {
        /// <summary>
        /// HotelCode, SiteCode and UserId are independent strings, each null until set and stored
        /// without checks; an empty string stays empty rather than becoming null.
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

        /// <summary>
        /// Unlike UserRoleModel.UserId, this setter keeps no change flag and notifies on every
        /// assignment, whether or not the value is the same.
        /// </summary>
        private string _userId;
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; RaisePropertyChanged("UserId"); }
        }
    }
}
