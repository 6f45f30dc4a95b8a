// 补写：首次提交缺少此类（ALMERO.SvcModel.Marketing.PointExchangeActionModel），成员按调用方（022、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 积分兑换操作（一次兑换的会员与兑换项）
    /// </summary>
    [Serializable]
    public class PointExchangeActionModel : BaseViewModel
    {
        /// <summary>
        /// AccNo and CardNo are separate strings, and setting one does not fill in the other.
        /// </summary>
        private string _accNo;
        public string AccNo
        {
            get { return _accNo; }
            set { _accNo = value; RaisePropertyChanged("AccNo"); }
        }

        private short? _businessSource;
        public short? BusinessSource
        {
            get { return _businessSource; }
            set { _businessSource = value; RaisePropertyChanged("BusinessSource"); }
        }

        private string _cardNo;
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; RaisePropertyChanged("CardNo"); }
        }

        /// <summary>
        /// ExchangePoint is a non-nullable int that reads 0 until set. It is stored as given, not
        /// summed from Items, so nothing here keeps it equal to the items' totals, such as
        /// NeedPoint 50 times Amount 2 = 100.
        /// </summary>
        private int _exchangePoint;
        public int ExchangePoint
        {
            get { return _exchangePoint; }
            set { _exchangePoint = value; RaisePropertyChanged("ExchangePoint"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// Items reads null until assigned. Adding items to the list raises nothing; only assigning
        /// a new list calls RaisePropertyChanged("Items").
        /// </summary>
        private List<PointExchangeItem> _items;
        public List<PointExchangeItem> Items
        {
            get { return _items; }
            set { _items = value; RaisePropertyChanged("Items"); }
        }

        /// <summary>
        /// MemberID, HotelCode and SiteCode also exist on each PointExchangeItem. This class does
        /// not copy its values into Items, so the two can differ.
        /// </summary>
        private long? _memberID;
        public long? MemberID
        {
            get { return _memberID; }
            set { _memberID = value; RaisePropertyChanged("MemberID"); }
        }

        /// <summary>
        /// MemberName and MemberTel are stored as given, with no format check.
        /// </summary>
        private string _memberName;
        public string MemberName
        {
            get { return _memberName; }
            set { _memberName = value; RaisePropertyChanged("MemberName"); }
        }

        private string _memberTel;
        public string MemberTel
        {
            get { return _memberTel; }
            set { _memberTel = value; RaisePropertyChanged("MemberTel"); }
        }

        /// <summary>
        /// Operator is a plain string set by the caller, and nothing in this class fills it in.
        /// </summary>
        private string _operator;
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; RaisePropertyChanged("Operator"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }
    }
}
