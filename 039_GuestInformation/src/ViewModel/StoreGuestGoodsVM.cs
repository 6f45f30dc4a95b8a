// 补写：首次提交缺少此类（GuestInformation.ViewModel.StoreGuestGoodsVM，物品存储窗口 StoreGuestGoods 的视图模型）。
// 成员按 StoreGuestGoods.xaml.cs 用到的写出：Init 建一条待存物品记录，GetGuestInfo 把选客窗口返回的
// 住客行（SearchInAndOutUGuestPage 的 name / mobile / order_no / room_no 四列）填入，SaveGoodsInfo 经
// UserConnect.SaveGuestsGoodsInfo 保存；物品类型取 GuestGoodsManagementVM 查询用的 "WPLX-GZ"（贵重物品）/"WPLX-YL"（遗留物品），
// 窗口的“遗留物品”选项（rb_ylwp）经 IsLeftGoods 切换。
using System;
using System.Collections;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;

namespace GuestInformation.ViewModel
{
    /// <summary>
    /// 物品存储VM
    /// </summary>
    public class StoreGuestGoodsVM : BaseViewModel
    {
        /// <summary>
        /// The getter creates this on first read, so Goods is never null, even before Init runs.
        /// </summary>
        private TUGuestsGoodsManagement _goods;
        /// <summary>
        /// 待存储的物品
        /// </summary>
        public TUGuestsGoodsManagement Goods
        {
            // The lazy creation assigns the field directly and raises no change notification.
            get { return _goods ?? (_goods = new TUGuestsGoodsManagement()); }
            set
            {
                _goods = value;
                RaisePropertyChanged("Goods");
            }
        }

        private bool _isLive;
        /// <summary>
        /// 选择客人时是否只查在住客人
        /// </summary>
        public bool IsLive
        {
            get { return _isLive; }
            set
            {
                _isLive = value;
                RaisePropertyChanged("IsLive");
            }
        }

        /// <summary>
        /// 是否遗留物品（窗口的“遗留物品”选项）：是则类型为 "WPLX-YL"，否则为贵重物品 "WPLX-GZ"
        /// </summary>
        public bool IsLeftGoods
        {
            // There is no field behind this. Any type other than "WPLX-YL", including null, reads
            // as false.
            get { return Goods.GoogsType == "WPLX-YL"; }
            set
            {
                // Writes through to the current Goods: true gives "WPLX-YL" and false gives
                // "WPLX-GZ".
                Goods.GoogsType = value ? "WPLX-YL" : "WPLX-GZ";
                RaisePropertyChanged("IsLeftGoods");
            }
        }

        public StoreGuestGoodsVM()
        {
            DisPlayName = "物品存储";
        }

        /// <summary>
        /// 新建一条物品记录：当前酒店、当前时间、当前操作员，类型默认为贵重物品
        /// </summary>
        public void Init()
        {
            // Replaces the whole record, so guest details filled in earlier are dropped. The cast
            // throws InvalidCastException if the current user isn't a THUser.
            Goods = new TUGuestsGoodsManagement
            {
                HotelCode = ((THUser)User.GetUser()).HotelCode,
                StorageTime = DateTime.Now,
                StoreOperator = User.GetUser().UserId,
                GoogsType = "WPLX-GZ",
                IsReceive = 0
            };
        }

        /// <summary>
        /// 填入选中的客人信息
        /// </summary>
        public void GetGuestInfo(Hashtable ht)
        {
            // A null table leaves Goods untouched. Missing keys or non-string values become null
            // through the as casts.
            if (ht == null)
            {
                return;
            }
            Goods.GuestName = ht["name"] as string;
            Goods.Mobile = ht["mobile"] as string;
            Goods.OrderNo = ht["order_no"] as string;
            Goods.RoomNo = ht["room_no"] as string;
        }

        /// <summary>
        /// 保存物品信息
        /// </summary>
        public bool SaveGoodsInfo()
        {
            // The result is both shown to the user, as Constants.SUCCESS or Constants.ERROR0, and
            // returned so the caller can decide whether to close.
            bool res = ServiceConnect.UserConnect.SaveGuestsGoodsInfo(Goods);
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = res ? Constants.SUCCESS : Constants.ERROR0 });
            return res;
        }
    }
}
