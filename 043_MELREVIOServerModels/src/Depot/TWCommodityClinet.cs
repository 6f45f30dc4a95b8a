// 补写：首次提交缺少此类（MELREVIO.Server.Models.Depot.TWCommodityClinet，物品，客户端用），按调用方（041 WareHouseConnect.SearchWCommodityClinet、
// 019 CommodityCache、051 MinibarsNewVM 与 CustomGoodsNewVm）写出，只加调用方用到的成员：销售时的自定义数量、价格与备注。
// WareHouseConnect.SearchWCommodityClinet 以反射把 TWCommodity 的每个属性复制到它上面，所以它派生自 TWCommodity。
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
