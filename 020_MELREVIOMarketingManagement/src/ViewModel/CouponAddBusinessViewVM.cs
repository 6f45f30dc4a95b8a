/*
 * Sets up the data behind a coupon form whose layout depends on the coupon type. The constructor
 * stores the type and the coupon, then Init picks which panels are visible and a default
 * room-usage choice, and Refresh fills CouponRelateList from the marketing service. The three
 * room-usage flags behave as one exclusive choice: whichever setter receives true clears the other
 * two, so at most one of them stays true.
 */
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Enums;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.CustomControls;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using System.Collections.ObjectModel;
using System.Windows;
namespace MELREVIO.MarketingManagement.ViewModel
{
    public class CouponAddBusinessViewVM : BaseViewModel
    {
        private YMCouponManagement CouponModel;
        private YMCouponRelate CouponRelateModel;
        /// <summary>
        /// The initial 0 is always replaced by the constructor argument, which may be null.
        /// </summary>
        private short? _couponType = 0;

        public CouponAddBusinessViewVM(YMCouponManagement couponModel, short? couponType)
        {
            _couponType = couponType;
            CouponModel = couponModel;
            Init();
            Refresh();
        }

        public void Refresh()
        {

            // A null type compares unequal to VIP through lifted comparison, so it still reaches
            // the query; VIP coupons never load related records here and keep the empty lazily
            // created list.
            if (_couponType != (int)EmGAS.CouponType.VIP)
            {
                // Without a batch number there is nothing to match on, so the list is left as it
                // is.
                if (CouponModel.CouponBatchNo!=null)
                {
                    // The query matches on the coupon's batch number, passes the hotel code as the
                    // site code, and fixes CouponType to EmGAS.CouponDisances.Distinct instead of
                    // the form's coupon type.
                    CouponRelateList = MarketingConnect.SearchCouponRelateForList(new YMCouponRelate() { CouponBatchNo = CouponModel.CouponBatchNo, CouponType = (short?)EmGAS.CouponDisances.Distinct, SiteCode=CouponModel.HotelCode }).ToObservableCollection();
                }
            }
        }
        /// <summary>
        /// 结构初始化
        /// </summary>
        private void Init()
        {
            // VIP shows only the voucher panel; Room shows only the room panel, preselects
            // all-rooms-usable and hides the room button. Any other or null type matches neither
            // branch, so both panels keep their Collapsed default.
            if (_couponType == (int)EmGAS.CouponType.VIP)
            {
                RoomCouponModeVisibility = Visibility.Collapsed;
                VoucherCouponModeVisibility = Visibility.Visible;
            }
            else if (_couponType == (int)EmGAS.CouponType.Room)
            {
                RoomCouponModeVisibility = Visibility.Visible;
                VoucherCouponModeVisibility = Visibility.Collapsed;
                // Going through the property makes the exclusive-choice rule clear the two
                // appointed flags as well.
                IsRoomAllUse = true;
                RoomVisibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// 房间数可见性控制
        /// </summary>
        private Visibility _RoomCouponModeVisibility = Visibility.Collapsed;
        public Visibility RoomCouponModeVisibility
        {
            get { return _RoomCouponModeVisibility; }
            set
            {
                _RoomCouponModeVisibility = value;
                RaisePropertyChanged("RoomCouponModeVisibility");
            }
        }

        /// <summary>
        /// 消费券可见性控制
        /// </summary>
        private Visibility _VoucherCouponModeVisibility = Visibility.Collapsed;
        public Visibility VoucherCouponModeVisibility
        {
            get { return _VoucherCouponModeVisibility; }
            set
            {
                _VoucherCouponModeVisibility = value;
                RaisePropertyChanged("VoucherCouponModeVisibility");
            }
        }

        /// <summary>
        /// 房间按钮展示与否
        /// </summary>
        private Visibility _RoomVisibility = Visibility.Collapsed;
        public Visibility RoomVisibility
        {
            get { return _RoomVisibility; }
            set
            {
                _RoomVisibility = value;
                RaisePropertyChanged("RoomVisibility");
            }
        }


        /// <summary>
        /// 房间可用-全部可用
        /// </summary>
        private bool _IsRoomAllUse;
        public bool IsRoomAllUse
        {
            get
            {
                return _IsRoomAllUse;
            }
            set
            {
                _IsRoomAllUse = value;
                RaisePropertyChanged("IsRoomAllUse");
                // Only a true value clears the siblings, and it writes their backing fields
                // directly, so no change notification is raised for them; setting false leaves the
                // others untouched, so all three can be false.
                if (_IsRoomAllUse)
                {
                    _IsRoomAppointUse = false;
                    _IsRoomAppointNotUse = false;
                }
            }
        }
        /// <summary>
        /// 房间可用-指定可用
        /// </summary>
        private bool _IsRoomAppointUse;
        public bool IsRoomAppointUse
        {
            get
            {
                return _IsRoomAppointUse;
            }
            set
            {
                _IsRoomAppointUse = value;
                RaisePropertyChanged("IsRoomAppointUse");
                if (_IsRoomAppointUse)
                {
                    _IsRoomAllUse = false;
                    _IsRoomAppointNotUse = false;
                }
            }
        }
        /// <summary>
        /// 房间可用-指定不可用
        /// </summary>
        private bool _IsRoomAppointNotUse;
        public bool IsRoomAppointNotUse
        {
            get
            {
                return _IsRoomAppointNotUse;
            }
            set
            {
                _IsRoomAppointNotUse = value;
                RaisePropertyChanged("IsRoomAppointNotUse");
                if (_IsRoomAppointNotUse)
                {
                    // IsRoomAllUse is cleared through its property, which raises its notification,
                    // while _IsRoomAppointUse is cleared through the field, which does not.
                    IsRoomAllUse = false;
                    _IsRoomAppointUse = false;
                }
            }
        }
        private ObservableCollection<YMCouponRelate> _CouponRelateList;
        public ObservableCollection<YMCouponRelate> CouponRelateList
        {
            // Reading before Refresh assigns a list yields an empty collection, so bindings never
            // see null.
            get { return _CouponRelateList ?? (_CouponRelateList = new ObservableCollection<YMCouponRelate>()); }
            set
            {
                _CouponRelateList = value;
                RaisePropertyChanged("CouponRelateList");
            }
        }
    }
}
