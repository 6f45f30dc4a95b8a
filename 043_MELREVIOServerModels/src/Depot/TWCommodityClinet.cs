// Stand-in: TWCommodityClinet (物品, client side) was missing from the first commit. Written from its
// callers (041 WareHouseConnect.SearchWCommodityClinet, which copies every TWCommodity property onto
// it by reflection, so it derives from TWCommodity; 019 CommodityCache; 051 MinibarsNewVM and
// CustomGoodsNewVm) with the members they add: the custom quantity, price and memo of a sale.
using System;

namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 物品 as the front desk sells it: a TWCommodity plus the quantity, price and memo the clerk
    /// enters for a custom sale. These client-side fields do not mark the commodity changed.
    /// </summary>
    [Serializable]
    public class TWCommodityClinet : TWCommodity
    {
        private int? _custom_num;
        private decimal? _custom_price;
        private string _custom_memo;

        public TWCommodityClinet()
        {
            _custom_num = null;
            _custom_price = null;
            _custom_memo = null;
        }

        /// <summary>自定义数量</summary>
        public int? CustomNum
        {
            get { return _custom_num; }
            set
            {
                _custom_num = value;
                RaisePropertyChanged("CustomNum");
            }
        }

        /// <summary>自定义单价</summary>
        public decimal? CustomPrice
        {
            get { return _custom_price; }
            set
            {
                _custom_price = value;
                RaisePropertyChanged("CustomPrice");
            }
        }

        /// <summary>自定义备注</summary>
        public string CustomMemo
        {
            get { return _custom_memo; }
            set
            {
                _custom_memo = value;
                RaisePropertyChanged("CustomMemo");
            }
        }
    }
}
