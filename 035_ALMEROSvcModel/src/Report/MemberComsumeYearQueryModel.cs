// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.MemberComsumeYearQueryModel），成员按调用方（009、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 会员年度消费报表查询条件
    /// </summary>
    [Serializable]
    public class MemberComsumeYearQueryModel : BaseViewModel
    {
        /// <summary>
        /// Carries a card number, a user ID and a year as three strings, each behind a property
        /// whose setter stores the value and then calls the inherited RaisePropertyChanged with the
        /// property's own name. Year is held as text, so no range or format is checked here.
        /// </summary>
        private string _cardNo;
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; RaisePropertyChanged("CardNo"); }
        }

        private string _userID;
        public string UserID
        {
            get { return _userID; }
            set { _userID = value; RaisePropertyChanged("UserID"); }
        }

        private string _year;
        public string Year
        {
            get { return _year; }
            set { _year = value; RaisePropertyChanged("Year"); }
        }
    }
}
