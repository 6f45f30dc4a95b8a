// 补写：首次提交缺少此类（ALMERO.SvcModel.Marketing.PointExchangeItem），成员按调用方（022、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 积分兑换项
    /// </summary>
    [Serializable]
    public class PointExchangeItem : BaseViewModel
    {
        /// <summary>
        /// Amount is a non-nullable int, so a new item reads 0 until set. No check keeps it
        /// positive or within StockNum.
        /// </summary>
        private int _amount;
        public int Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        /// <summary>
        /// Available and IsChecked are bool?, so if (Available) does not compile. Test Available ==
        /// true, which is false for both null and false.
        /// </summary>
        private bool? _available;
        public bool? Available
        {
            get { return _available; }
            set { _available = value; RaisePropertyChanged("Available"); }
        }

        /// <summary>
        /// ExchangeType is a short? whose values this class does not restrict.
        /// </summary>
        private short? _exchangeType;
        public short? ExchangeType
        {
            get { return _exchangeType; }
            set { _exchangeType = value; RaisePropertyChanged("ExchangeType"); }
        }

        /// <summary>
        /// ExecuteTime is a non-nullable DateTime, so an unset item reads DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime _executeTime;
        public DateTime ExecuteTime
        {
            get { return _executeTime; }
            set { _executeTime = value; RaisePropertyChanged("ExecuteTime"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private bool? _isChecked;
        public bool? IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }

        private string _itemCode;
        public string ItemCode
        {
            get { return _itemCode; }
            set { _itemCode = value; RaisePropertyChanged("ItemCode"); }
        }

        private string _itemName;
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; RaisePropertyChanged("ItemName"); }
        }

        /// <summary>
        /// MemberID, HotelCode and SiteCode repeat fields of PointExchangeActionModel. Nothing here
        /// keeps them in step with the action that holds the item.
        /// </summary>
        private long? _memberID;
        public long? MemberID
        {
            get { return _memberID; }
            set { _memberID = value; RaisePropertyChanged("MemberID"); }
        }

        /// <summary>
        /// NeedPoint is int? while Amount is int, so NeedPoint * Amount is lifted. NeedPoint 30
        /// with Amount 2 gives 60, but a null NeedPoint gives null rather than 0.
        /// </summary>
        private int? _needPoint;
        public int? NeedPoint
        {
            get { return _needPoint; }
            set { _needPoint = value; RaisePropertyChanged("NeedPoint"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// StockNum is an int?, and this class does not reduce it when Amount changes.
        /// </summary>
        private int? _stockNum;
        public int? StockNum
        {
            get { return _stockNum; }
            set { _stockNum = value; RaisePropertyChanged("StockNum"); }
        }
    }
}
