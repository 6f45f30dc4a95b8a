// 补写：首次提交缺少 AddAndEditGiftViewModel，按调用方（AddAndEditGiftView 的构造与 ViewModel 属性、收到 "CLOSE" 即关窗，
// GiftManageViewModel 读 Result 后刷新列表）与首次提交里无人调用的 MarketingConnect.AddYMGift / UpdateYMGift 写出：
// 编辑时按礼品编码取本酒店未删除的礼品；保存新增或修改，服务回 MarketingConstants.SUCCESS 时 Result 为 true 并发 "CLOSE"，否则提示服务的回话。
// 礼品出库（IsOutwarehouse 与仓库、商品、单位、数量）经 MarketingConnect 里无人调用的仓库、商品、单位与库存查询选取；单位存单位名（猜测）。
// 无从得知：新礼品的编码由谁生成（此处不填，交服务端）。
namespace MELREVIO.MarketingManagement.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using StockModels.ModelSet;
    using ALMERO.SvcModel.Marketing;
    using GalaSoft.MvvmLight.Command;
    using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
    using GalaSoft.MvvmLight.Messaging;
    using MELREVIO.Controls.NotificationShowMessage;
    using MELREVIO.MarketingManagement.ServiceConnect;
    using MELREVIO.Shared.BaseModel;
    using MELREVIO.Shared.UserCommon;

    /// <summary>
    /// Dialog view model for adding or editing one gift. The constructor loads the gift and the
    /// warehouse, goods and unit choices. SaveCommand sends the gift to the add or update call and
    /// reports the outcome through Result and a "CLOSE" message.
    /// </summary>
    public class AddAndEditGiftViewModel : BaseViewModel
    {
        private RelayCommand _saveCommand;

        /// <param name="giftCode">礼品编码；为 null 时为新增</param>
        public AddAndEditGiftViewModel(string giftCode)
        {
            GiftCode = giftCode;
            // A new gift starts with outbound stock off and not deleted. An edit takes the first
            // match from a paged search by gift code, not deleted, in the current hotel, with no
            // page settings passed.
            Gift = giftCode == null
                ? new YMGift { IsOutwarehouse = 0, IsDelete = 0 }
                : MarketingConnect.SearchYMGiftForPage(new YMGift
                {
                    GiftCode = giftCode,
                    IsDelete = 0,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                }, null).List.FirstOrDefault();
            var hotelCode = StockUsers.GetStockUser().HotelCode;
            // Warehouses in state 1 and goods in state 1 that are not deleted are offered, both
            // for the current hotel. Units are fetched with an empty filter.
            Warehouses = MarketingConnect.SearchWarehouseForList(new WarehouseModel { WarehouseState = 1, HotelCode = hotelCode });
            GoodsList = MarketingConnect.SearchGoodsForList(new GoodsModel { GoodsState = 1, IsDelete = 0, HotelCode = hotelCode }, null);
            Units = MarketingConnect.SearchGoodsUnitForList(new GoodsUnitModel());
            // Must run after Gift is assigned, because LoadStock reads its warehouse and goods
            // codes. A new gift has neither, so StockNum starts as null.
            LoadStock();
        }

        /// <summary>出库的仓库、商品与单位</summary>
        public ObservableCollection<WarehouseModel> Warehouses { get; private set; }
        public IEnumerable<GoodsModel> GoodsList { get; private set; }
        public ObservableCollection<GoodsUnitModel> Units { get; private set; }

        /// <summary>是否出库（IsOutwarehouse：0 不出库，1 出库）</summary>
        public bool OutWarehouse
        {
            get { return Gift.IsOutwarehouse == 1; }
            // Stored on the gift as the short 1 or 0. Any stored value other than 1 reads as
            // false.
            set { Gift.IsOutwarehouse = (short)(value ? 1 : 0); RaisePropertyChanged("OutWarehouse"); }
        }

        public string WarehouseCode
        {
            get { return Gift.WarehouseCode; }
            // Each change to the warehouse or the goods re-queries stock, so StockNum follows the
            // current pair.
            set { Gift.WarehouseCode = value; LoadStock(); }
        }

        public string GoodsCode
        {
            get { return Gift.GoodsCode; }
            set { Gift.GoodsCode = value; LoadStock(); }
        }

        private decimal? _stockNum;

        /// <summary>所选商品在所选仓库的库存</summary>
        public decimal? StockNum
        {
            get { return _stockNum; }
            // Raising the notification here lets the displayed stock update whenever LoadStock
            // runs.
            private set { _stockNum = value; RaisePropertyChanged("StockNum"); }
        }

        private void LoadStock()
        {
            // Stays null until both codes are chosen. After that, the warehouse code is wrapped in
            // single quotes as a one-item list and the matching rows' stock is summed. For
            // example, rows of 3 and 5 give 8, and no rows give 0.
            StockNum = Gift.WarehouseCode == null || Gift.GoodsCode == null ? null
                : MarketingConnect.SearchGoodsStoreDatailForList(new StoreModel
                {
                    WarehouseCodeList = "'" + Gift.WarehouseCode + "'",
                    GoodsCode = Gift.GoodsCode,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                }).Sum(x => x.StockNum);
        }

        /// <summary>
        /// 编辑的礼品编码（新增时为 null）
        /// </summary>
        public string GiftCode { get; private set; }

        /// <summary>
        /// 新增或编辑的礼品
        /// </summary>
        public YMGift Gift { get; private set; }

        /// <summary>
        /// 对话框结果：保存成功为 true
        /// </summary>
        public bool? Result { get; set; }

        /// <summary>
        /// 保存
        /// </summary>
        public RelayCommand SaveCommand
        {
            // Created on first access and cached, so bindings always get the same command.
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(ExecuteSaveCommand)); }
        }

        private void ExecuteSaveCommand()
        {
            string result;
            // GiftCode is fixed at construction, so a null code always takes the add path. Hotel,
            // creator and creation time are stamped only for new gifts.
            if (GiftCode == null)
            {
                Gift.HotelCode = StockUsers.GetStockUser().HotelCode;
                Gift.Creator = StockUsers.GetStockUser().UserId;
                Gift.CreateTime = DateTime.Now;
                result = MarketingConnect.AddYMGift(Gift);
            }
            else
            {
                // An edit stamps only the modifier and update time and leaves the other loaded
                // fields as they came from the server.
                Gift.Modifier = StockUsers.GetStockUser().UserId;
                Gift.UpdateTime = DateTime.Now;
                result = MarketingConnect.UpdateYMGift(Gift);
            }
            // Only the exact success string counts. Any other reply, including an error text, is
            // shown as a warning and the dialog stays open.
            if (result == MarketingConstants.SUCCESS)
            {
                // Result is set before the close message is sent, so it already holds true when
                // the dialog closes in response.
                Result = true;
                Messenger.Default.Send("CLOSE");
            }
            else
            {
                NotificationShow.ShowWarningBox(result);
            }
        }
    }
}
