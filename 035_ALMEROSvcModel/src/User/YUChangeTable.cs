// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUChangeTable），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 换台记录
    /// </summary>
    [Serializable]
    public class YUChangeTable : BaseViewModel
    {
        /// <summary>
        /// DinerNum is int?, so null stays distinct from 0, and the value is stored as given with
        /// no range check.
        /// </summary>
        private int? _dinerNum;
        public int? DinerNum
        {
            get { return _dinerNum; }
            set { _dinerNum = value; RaisePropertyChanged("DinerNum"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// IsPrint is a string, not a bool, so any text including null or empty is accepted; code
        /// testing it must compare strings.
        /// </summary>
        private string _isPrint;
        public string IsPrint
        {
            get { return _isPrint; }
            set { _isPrint = value; RaisePropertyChanged("IsPrint"); }
        }

        /// <summary>
        /// Modifier is a plain string, and the class records no time alongside it.
        /// </summary>
        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        /// <summary>
        /// OrderNo isn't checked against the table fields, so one record can carry any combination
        /// of them.
        /// </summary>
        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        /// <summary>
        /// OriginaltableCode, OriginaltableName and OriginaltableNumber are three independent
        /// strings, and the Targettable fields mirror them. No setter fills one from another, and
        /// nothing rejects a target equal to the original.
        /// </summary>
        private string _originaltableCode;
        public string OriginaltableCode
        {
            get { return _originaltableCode; }
            set { _originaltableCode = value; RaisePropertyChanged("OriginaltableCode"); }
        }

        private string _originaltableName;
        public string OriginaltableName
        {
            get { return _originaltableName; }
            set { _originaltableName = value; RaisePropertyChanged("OriginaltableName"); }
        }

        private string _originaltableNumber;
        public string OriginaltableNumber
        {
            get { return _originaltableNumber; }
            set { _originaltableNumber = value; RaisePropertyChanged("OriginaltableNumber"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// StrMsg has no link to the other members; setting it raises a notification for StrMsg
        /// alone.
        /// </summary>
        private string _strMsg;
        public string StrMsg
        {
            get { return _strMsg; }
            set { _strMsg = value; RaisePropertyChanged("StrMsg"); }
        }

        /// <summary>
        /// The Targettable triple is set apart from the Originaltable triple, so copying only a
        /// table's code leaves TargettableName null.
        /// </summary>
        private string _targettableCode;
        public string TargettableCode
        {
            get { return _targettableCode; }
            set { _targettableCode = value; RaisePropertyChanged("TargettableCode"); }
        }

        private string _targettableName;
        public string TargettableName
        {
            get { return _targettableName; }
            set { _targettableName = value; RaisePropertyChanged("TargettableName"); }
        }

        private string _targettableNumber;
        public string TargettableNumber
        {
            get { return _targettableNumber; }
            set { _targettableNumber = value; RaisePropertyChanged("TargettableNumber"); }
        }
    }
}
