// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.MemberChangeCardDetailRptModel），成员按调用方（022、025）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 会员换卡明细报表查询条件与结果
    /// </summary>
    [Serializable]
    public class MemberChangeCardDetailRptModel : BaseViewModel
    {
        /// <summary>
        /// Both nullable range bounds start null, and this class does not check that BeginTime
        /// precedes EndTime.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// Only the old card number is held here, and OldCardNo is a free string with no format
        /// check.
        /// </summary>
        private string _oldCardNo;
        public string OldCardNo
        {
            get { return _oldCardNo; }
            set { _oldCardNo = value; RaisePropertyChanged("OldCardNo"); }
        }

        /// <summary>
        /// Operator and Name are both plain strings defaulting to null, and neither is filled from
        /// the other.
        /// </summary>
        private string _operator;
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; RaisePropertyChanged("Operator"); }
        }

        /// <summary>
        /// Each setter stores and then raises its own name literal, so a rename must update both
        /// the property and its string to keep notifications aligned.
        /// </summary>
        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }
    }
}
