// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.ParamModel2MultBatches，多批次入住/预订：查询可加入的订单），按调用方（022 IUOrderService.SearchSourceByMultBatches、
// 041 UserConnect、003 CheckInNewVM、008 DestineBussinessViewModel、019 SelectLivingRoomOrTeam）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// Query of the living orders or teams a new booking can join: Mode (short, as the callers pass it), the
    /// hotel, an order to start from (OrderNo) and one to leave out (ExcludeSelf).
    /// </summary>
    [Serializable]
    public class ParamModel2MultBatches : BaseViewModel
    {
        private short _mode;
        private string _hotel_code;
        private string _order_no;
        private string _exclude_self;

        public ParamModel2MultBatches()
        {
            _mode = default(short);
            _hotel_code = null;
            _order_no = null;
            _exclude_self = null;
        }

        public short Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                RaisePropertyChanged("Mode");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        public string ExcludeSelf
        {
            get { return _exclude_self; }
            set
            {
                _exclude_self = value;
                RaisePropertyChanged("ExcludeSelf");
            }
        }
    }
}
