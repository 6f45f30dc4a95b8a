/*
 * Extends TWGoods with display fields for a stock listing (name, type, unit, warehouse, stock
 * count, total amount, reference price and remark), plus nullable Custom fields for values entered
 * separately. Every setter stores the value and raises PropertyChanged with the property name,
 * even when the value is unchanged. No field is computed from another: for example, setting
 * GoodsStoreNum to 3 and GoodsRefPrice to 10 leaves GoodsTotalAmount at whatever was last
 * assigned.
 */
using MELREVIO.Server.Models.Depot;
using Model;

namespace Model
{
    public class GoodsStoreClient : TWGoods
    {
        private string _goodsName;

        private string _goodsType;

        private string _goodsUnit;

        private string _goodsWarehouse;

        /// <summary>
        /// Stock count is an int and the money fields are decimal, so a caller multiplying them
        /// gets a decimal through implicit conversion.
        /// </summary>
        private int _goodsStoreNum;

        private decimal _goodsTotalAmount;

        /// <summary>
        /// Non-nullable, so an unset price reads as zero.
        /// </summary>
        private decimal _goodsRefPrice;

        private string _goodsRemark;

        /// <summary>
        /// Nullable, unlike the stock fields, so unentered values stay null instead of zero and can
        /// be told apart from an entered 0.
        /// </summary>
        private int? _customnum;

        private decimal? _customprice;

        private string _custommemo;

        public string GoodsName
        {
            get
            {
                return this._goodsName;
            }
            set
            {
                this._goodsName = value;
                this.RaisePropertyChanged("GoodsName");
            }
        }

        public string GoodsType
        {
            get
            {
                return this._goodsType;
            }
            set
            {
                this._goodsType = value;
                this.RaisePropertyChanged("GoodsType");
            }
        }

        public string GoodsUnit
        {
            get
            {
                return this._goodsUnit;
            }
            set
            {
                this._goodsUnit = value;
                this.RaisePropertyChanged("GoodsUnit");
            }
        }

        /// <summary>
        /// The notification name is GoodsWareHouse, matching the property's casing rather than the
        /// field's.
        /// </summary>
        public string GoodsWareHouse
        {
            get
            {
                return this._goodsWarehouse;
            }
            set
            {
                this._goodsWarehouse = value;
                this.RaisePropertyChanged("GoodsWareHouse");
            }
        }

        /// <summary>
        /// Any int is accepted, including negative values; no range is enforced.
        /// </summary>
        public int GoodsStoreNum
        {
            get
            {
                return this._goodsStoreNum;
            }
            set
            {
                this._goodsStoreNum = value;
                this.RaisePropertyChanged("GoodsStoreNum");
            }
        }

        public decimal GoodsTotalAmount
        {
            get
            {
                return this._goodsTotalAmount;
            }
            set
            {
                this._goodsTotalAmount = value;
                this.RaisePropertyChanged("GoodsTotalAmount");
            }
        }
        public decimal GoodsRefPrice
        {
            get
            {
                return this._goodsRefPrice;
            }
            set
            {
                this._goodsRefPrice = value;
                this.RaisePropertyChanged("GoodsRefPrice");
            }
        }

        public string GoodsRemark
        {
            get
            {
                return this._goodsRemark;
            }
            set
            {
                this._goodsRemark = value;
                this.RaisePropertyChanged("GoodsRemark");
            }
        }

        /// <summary>
        /// Stored as given; no bound against GoodsStoreNum is checked.
        /// </summary>
        public int? CustomNum
        {
            get
            {
                return this._customnum;
            }
            set
            {
                this._customnum = value;
                this.RaisePropertyChanged("CustomNum");
            }
        }

        /// <summary>
        /// Kept separate from GoodsRefPrice; neither setter updates the other.
        /// </summary>
        public decimal? CustomPrice
        {
            get
            {
                return this._customprice;
            }
            set
            {
                this._customprice = value;
                this.RaisePropertyChanged("CustomPrice");
            }
        }

        public string CustomMemo
        {
            get
            {
                return this._custommemo;
            }
            set
            {
                this._custommemo = value;
                this.RaisePropertyChanged("CustomMemo");
            }
        }
    }
}
