// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUReserveTable），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 预订餐台
    /// </summary>
    [Serializable]
    public class YUReserveTable : BaseViewModel
    {
        /// <summary>
        /// PeopleNum is a plain int that defaults to 0 and cannot be null. Nothing here rejects
        /// negative values.
        /// </summary>
        private int _peopleNum;
        public int PeopleNum
        {
            get { return _peopleNum; }
            set { _peopleNum = value; RaisePropertyChanged("PeopleNum"); }
        }

        private string _reserveOrderNo;
        /// <summary>
        /// ReserveOrderNo is a plain string; this class does not check it against any reserve, so
        /// the caller sets it.
        /// </summary>
        public string ReserveOrderNo
        {
            get { return _reserveOrderNo; }
            set { _reserveOrderNo = value; RaisePropertyChanged("ReserveOrderNo"); }
        }

        private string _tableAreaCode;
        public string TableAreaCode
        {
            get { return _tableAreaCode; }
            set { _tableAreaCode = value; RaisePropertyChanged("TableAreaCode"); }
        }

        private string _tableCode;
        public string TableCode
        {
            get { return _tableCode; }
            set { _tableCode = value; RaisePropertyChanged("TableCode"); }
        }

        private string _tableName;
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; RaisePropertyChanged("TableName"); }
        }

        private string _tableNumber;
        /// <summary>
        /// TableNumber is a string rather than a number, so a value like "007" keeps its leading
        /// zeros, and comparisons are textual: "10" sorts before "9".
        /// </summary>
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }
    }
}
