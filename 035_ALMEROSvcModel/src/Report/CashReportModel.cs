// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.CashReportModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 收银报表查询条件与结果
    /// </summary>
    [Serializable]
    public class CashReportModel : BaseViewModel
    {
        /// <summary>
        /// Acccount and Money are int?, so each holds a whole number or null. A fractional amount
        /// such as 12.5 cannot be stored here.
        /// </summary>
        private int? _acccount;
        public int? Acccount
        {
            get { return _acccount; }
            set { _acccount = value; RaisePropertyChanged("Acccount"); }
        }

        private int? _money;
        public int? Money
        {
            get { return _money; }
            set { _money = value; RaisePropertyChanged("Money"); }
        }

        /// <summary>
        /// PayCode and PayName are independent strings, and setting one never updates the other, so
        /// keeping them consistent falls to the code that fills this object.
        /// </summary>
        private string _payCode;
        public string PayCode
        {
            get { return _payCode; }
            set { _payCode = value; RaisePropertyChanged("PayCode"); }
        }

        private string _payName;
        public string PayName
        {
            get { return _payName; }
            set { _payName = value; RaisePropertyChanged("PayName"); }
        }
    }
}
