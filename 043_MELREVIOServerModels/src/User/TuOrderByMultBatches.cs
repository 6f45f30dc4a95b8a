// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TuOrderByMultBatches，多批次：新的入住可以加入的订单、团队或预订），
// 按调用方（022 IUOrderService 与 ICheckInService、041 UserConnect、003 CheckInNewVM、008 DestineBussinessViewModel、019 SelectLivingRoomOrTeam）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// One row of SelectLivingRoomOrTeam. DataType says what it is (1 living order, 2 team, 3 and 4
    /// booking) and which of OrderInfor, TeamInfor or ReserveInfor it carries; CustomerInfor is the
    /// customer the joined order was booked for.
    /// </summary>
    [Serializable]
    public class TuOrderByMultBatches : BaseViewModel
    {
        private int _data_type;
        private TuOrderInfor _order_infor;
        private TuTeamInfor _team_infor;
        private TuReserveInfor _reserve_infor;
        private TuCustomerInfor _customer_infor;

        public TuOrderByMultBatches()
        {
            _data_type = default(int);
            _order_infor = null;
            _team_infor = null;
            _reserve_infor = null;
            _customer_infor = null;
        }

        public int DataType
        {
            get { return _data_type; }
            set
            {
                _data_type = value;
                RaisePropertyChanged("DataType");
            }
        }

        /// <summary>在住订单</summary>
        public TuOrderInfor OrderInfor
        {
            get { return _order_infor; }
            set
            {
                _order_infor = value;
                RaisePropertyChanged("OrderInfor");
            }
        }

        /// <summary>在住团队</summary>
        public TuTeamInfor TeamInfor
        {
            get { return _team_infor; }
            set
            {
                _team_infor = value;
                RaisePropertyChanged("TeamInfor");
            }
        }

        /// <summary>预订订单</summary>
        public TuReserveInfor ReserveInfor
        {
            get { return _reserve_infor; }
            set
            {
                _reserve_infor = value;
                RaisePropertyChanged("ReserveInfor");
            }
        }

        /// <summary>客户</summary>
        public TuCustomerInfor CustomerInfor
        {
            get { return _customer_infor; }
            set
            {
                _customer_infor = value;
                RaisePropertyChanged("CustomerInfor");
            }
        }
    }
}
