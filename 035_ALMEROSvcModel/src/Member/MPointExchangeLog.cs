// 补写：首次提交缺少此类（ALMERO.SvcModel.Member.MPointExchangeLog），成员按调用方（022、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 积分兑换记录
    /// </summary>
    [Serializable]
    public class MPointExchangeLog : BaseViewModel
    {
        /// <summary>
        /// Both members are nullable, so a new log reads null for the member and for the points
        /// used. Code that adds UsePoint values needs to handle null, for example with
        /// GetValueOrDefault().
        /// </summary>
        private long? _memberID;
        public long? MemberID
        {
            get { return _memberID; }
            set { _memberID = value; RaisePropertyChanged("MemberID"); }
        }

        private int? _usePoint;
        public int? UsePoint
        {
            get { return _usePoint; }
            set { _usePoint = value; RaisePropertyChanged("UsePoint"); }
        }
    }
}
