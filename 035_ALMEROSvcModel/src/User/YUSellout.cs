// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUSellout），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 沽清（菜品限量）
    /// </summary>
    [Serializable]
    public class YUSellout : BaseViewModel
    {
        /// <summary>
        /// CreateTime is nullable, so a record that was built but never stamped reports null.
        /// </summary>
        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; RaisePropertyChanged("CreateTime"); }
        }

        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private int? _selloutNum;
        /// <summary>
        /// SelloutNum is a nullable int. Null and 0 are separate states, and nothing here rejects
        /// negative values.
        /// </summary>
        public int? SelloutNum
        {
            get { return _selloutNum; }
            set { _selloutNum = value; RaisePropertyChanged("SelloutNum"); }
        }

        private string _siteCode;
        /// <summary>
        /// SiteCode, HotelCode and DishCode are plain strings with no validation in this class.
        /// </summary>
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }
    }
}
