// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.NormalTUOrderModel，订单及其合计费用），按调用方（022 IUOrderRelaService.GetNormalTUOrderModelList、
// 015 OrderAccountsModel（派生自它）、019 CommonSummaryBill 与 PrintAccounts2Common、039、041 UserConnect）用到的成员写出：
// 它是一个 TUOrder（Price、Remark 等来自那里），加上 UserConnect 按查询结果填入的房费、
// 其他费用与离店时间。
using System;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// A TUOrder with the totals the order queries add: room charge, other charges and the time the
    /// guest left. These do not mark the order changed.
    /// </summary>
    [Serializable]
    public class NormalTUOrderModel : TUOrder
    {
        private decimal? _roomcharge;
        private decimal? _other;
        private DateTime? _out_time;

        public NormalTUOrderModel()
        {
            _roomcharge = null;
            _other = null;
            _out_time = null;
        }

        /// <summary>房费</summary>
        public decimal? Roomcharge
        {
            get { return _roomcharge; }
            set
            {
                _roomcharge = value;
                RaisePropertyChanged("Roomcharge");
            }
        }

        /// <summary>其它消费</summary>
        public decimal? Other
        {
            get { return _other; }
            set
            {
                _other = value;
                RaisePropertyChanged("Other");
            }
        }

        /// <summary>离店时间</summary>
        public DateTime? OutTime
        {
            get { return _out_time; }
            set
            {
                _out_time = value;
                RaisePropertyChanged("OutTime");
            }
        }
    }
}
