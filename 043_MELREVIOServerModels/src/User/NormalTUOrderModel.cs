// Stand-in: NormalTUOrderModel (订单 with its summed charges) was missing from the first commit.
// Written from its callers (022 IUOrderRelaService.GetNormalTUOrderModelList, 015 OrderAccountsModel,
// which derives from it, 019 CommonSummaryBill and PrintAccounts2Common, 039, 041 UserConnect) with
// the members they use: it is a TUOrder (Price, Remark ... come from there) plus the room charge,
// other charges and departure time that UserConnect fills from the query.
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
