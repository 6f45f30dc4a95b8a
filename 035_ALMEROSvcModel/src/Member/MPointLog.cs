// 补写：首次提交缺少此类（ALMERO.SvcModel.Member.MPointLog），成员按调用方（022、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 积分变动记录
    /// </summary>
    [Serializable]
    public class MPointLog : BaseViewModel
    {
        /// <summary>
        /// ArchivesNo is plain text with no format check, and Point is int?, so a new record reads
        /// null for both. Summing Point values needs null handled, for example with
        /// GetValueOrDefault().
        /// </summary>
        private string _archivesNo;
        public string ArchivesNo
        {
            get { return _archivesNo; }
            set { _archivesNo = value; RaisePropertyChanged("ArchivesNo"); }
        }

        private int? _point;
        public int? Point
        {
            get { return _point; }
            set { _point = value; RaisePropertyChanged("Point"); }
        }
    }
}
