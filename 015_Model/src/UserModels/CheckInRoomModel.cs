/*
 * Groups a room's plain auto-properties (number, type, price, guest name, status, ids) with
 * notifying properties for selection, the price-plan flag, and the bound order, guest, standards,
 * plans and companions. The auto-properties and the public DestineManagementBusModel field raise
 * no notification. Each property with a backing field calls the inherited RaisePropertyChanged
 * after storing its value. Only TuTogetherItem creates its own collection;
 * BottomCheckInStandardObc and BottomHousePlanObc stay null until assigned.
 */
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;

namespace Model.UserModels
{
    public class CheckInRoomModel : ModelsBase
    {
        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo { get; set; }

        /// <summary>
        /// 房间类型
        /// </summary>
        public string RoomType { get; set; }

        /// <summary>
        /// 入住豪华程度标准名称
        /// </summary>
        public string InStandard { get; set; }

       /// <summary>
       /// 优惠
       /// </summary>
        public string Pro { get; set; }

        /// <summary>
        /// 折扣后房费
        /// </summary>
        public float? Price { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 身份证号码
        /// </summary>
        public string IdCard { get; set; }

        /// <summary>
        /// 房间状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 房间类型编码
        /// </summary>
        public string RoomTypeCode { get; set; }

        /// <summary>
        /// 房间编码
        /// </summary>
        public string RoomCode { get; set; }

        /// <summary>
        /// 房间显示状态等同于room.id属性(由后台自动填充，客户端应保存此值)
        /// </summary>
        public long? Id { get; set; }

        /// <summary>
        /// Starts false, so a new row is unchecked.
        /// </summary>
        private bool _isCheck = false;

        public bool IsCheck
        {
            get
            {
                return _isCheck;
            }
            set
            {
                _isCheck = value;
                RaisePropertyChanged("IsCheck");
            }
        }

        /// <summary>
        /// Starts true, unlike IsCheck, so PricePlans reads true on a new row before anything is
        /// assigned.
        /// </summary>
        private bool _pricePlans=true;

        public bool PricePlans
        {
            get
            {
                return _pricePlans;
            }
            set
            {
                _pricePlans = value;
                RaisePropertyChanged("PricePlans");
            }
        }

        /// <summary>
        /// A public field, not a property, so assigning it raises no notification. It starts null.
        /// </summary>
        public DestineManagementBusModel DestineManagementBusModel;

        /// <summary>
        /// 订单
        /// </summary>
        private MELREVIO.Server.Models.User.TUOrder _bottomTuOrder;
        /// <summary>
        /// Replacing the TUOrder reference raises a notification, but changes made inside the
        /// referenced object do not pass through this setter.
        /// </summary>
        public MELREVIO.Server.Models.User.TUOrder BottomTuOrder
        {
            get { return _bottomTuOrder; }
            set
            {
                _bottomTuOrder = value;
                RaisePropertyChanged("BottomTuOrder");
            }
        }


        /// <summary>
        /// 客人
        /// </summary>
        private MELREVIO.Server.Models.User.TUGuest _bottomTuGuest;
        public MELREVIO.Server.Models.User.TUGuest BottomTuGuest
        {
            get { return _bottomTuGuest; }
            set
            {
                _bottomTuGuest = value;
                RaisePropertyChanged("BottomTuGuest");
            }
        }

        /// <summary>
        /// 标准数据集
        /// </summary>
        private ObservableCollection<CheckInStandard> _bottomcheckInStandardObc;
        /// <summary>
        /// Null until assigned, so readers must check for null before enumerating, unlike
        /// TuTogetherItem.
        /// </summary>
        public ObservableCollection<CheckInStandard> BottomCheckInStandardObc
        {
            get { return _bottomcheckInStandardObc; }
            set
            {
                _bottomcheckInStandardObc = value;
                RaisePropertyChanged("BottomCheckInStandardObc");
            }
        }

        /// <summary>
        /// 选中标准
        /// </summary>
        private CheckInStandard _bottomselectCheckInStandard;
        /// <summary>
        /// Nothing here checks that the selected standard is one of BottomCheckInStandardObc's
        /// items.
        /// </summary>
        public CheckInStandard BottomSelectCheckInStandard
        {
            get { return _bottomselectCheckInStandard; }
            set
            {
                _bottomselectCheckInStandard = value;
                RaisePropertyChanged("BottomSelectCheckInStandard");
            }
        }

        /// <summary>
        /// 房价方案集
        /// </summary>
        private ObservableCollection<string> _bottomhousePlanObc;
        public ObservableCollection<string> BottomHousePlanObc
        {
            get { return _bottomhousePlanObc; }
            set
            {
                _bottomhousePlanObc = value;
                RaisePropertyChanged("BottomHousePlanObc");
            }
        }
        /// <summary>
        /// 选中房价方案
        /// </summary>
        private string _bottomselectHousePlan;
        /// <summary>
        /// Not checked against BottomHousePlanObc here.
        /// </summary>
        public string BottomSelectHousePlan
        {
            get { return _bottomselectHousePlan; }
            set
            {
                _bottomselectHousePlan = value;
                RaisePropertyChanged("BottomSelectHousePlan");
            }
        }
        private ObservableCollection<MELREVIO.Server.Models.User.TUTogether> _tuTogetherItem;

        public ObservableCollection<MELREVIO.Server.Models.User.TUTogether> TuTogetherItem
        {
            // Creates an empty collection on first read without raising a notification, so the
            // getter never returns null. After TuTogetherItem = null, the next read returns a
            // fresh empty collection, and the earlier items are gone from this model.
            get { return _tuTogetherItem ?? (_tuTogetherItem = new ObservableCollection<MELREVIO.Server.Models.User.TUTogether>()); }
            set { _tuTogetherItem = value; RaisePropertyChanged("TuTogetherItem"); }
        }

       
    }
}
