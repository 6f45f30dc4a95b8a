// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TuReserveInfor，TuOrderByMultBatches 中的预订订单），
// 按调用方（022 IUOrderService 与 ICheckInService、041 UserConnect、003 CheckInNewVM、008 DestineBussinessViewModel、019 SelectLivingRoomOrTeam）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// The booking a new booking joins: its order number and main related number, the booker (Name,
    /// Mobile) or team (TeamName, IsGroup).
    /// </summary>
    [Serializable]
    public class TuReserveInfor : BaseViewModel
    {
        private string _order_no;
        private string _main_related_no;
        private string _name;
        private string _mobile;
        private string _team_name;
        /// <summary>
        /// Three states: null when not set, then true or false; callers testing it must handle
        /// null, for example by comparing with == true.
        /// </summary>
        private bool? _is_group;

        /// <summary>
        /// Starts every member at null, so a fresh instance holds no order, booker or team.
        /// </summary>
        public TuReserveInfor()
        {
            _order_no = null;
            _main_related_no = null;
            _name = null;
            _mobile = null;
            _team_name = null;
            _is_group = null;
        }

        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                // Plain store and notify, with no change flag or equality check; each assignment
                // raises OrderNo even when the value is unchanged.
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        public string MainRelatedNo
        {
            get { return _main_related_no; }
            set
            {
                _main_related_no = value;
                RaisePropertyChanged("MainRelatedNo");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string Mobile
        {
            get { return _mobile; }
            set
            {
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }

        public string TeamName
        {
            get { return _team_name; }
            set
            {
                _team_name = value;
                RaisePropertyChanged("TeamName");
            }
        }

        public bool? IsGroup
        {
            get { return _is_group; }
            set
            {
                // Assigning null returns the flag to its unset state and still raises the
                // notification.
                _is_group = value;
                RaisePropertyChanged("IsGroup");
            }
        }
    }
}
