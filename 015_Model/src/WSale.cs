/*
 * Extends the TWSale entity with goods details and summary amounts, and validates one field
 * through IDataErrorInfo. Properties with backing fields raise the inherited RaisePropertyChanged
 * on every set, while the auto-properties in the middle raise none. The indexer checks only
 * "_warehouse_code", reading the inherited WarehouseCode, and Error always returns null.
 */
using System;
using System.Data.Entity;
using System.ComponentModel;
using MELREVIO.Server.Models.Depot;
using System.Linq.Expressions;

namespace Model
{
    public class WSale : TWSale, IDataErrorInfo
    {
        #region 变量

        private int _id;
        private string _goods_code;
        private string _goods_title;
        private string _salesize;
        private decimal _avgprice;
        private decimal _cost;
        private decimal _goodsTotalAmount;
        private decimal _goodsCbTotalAmount;
        private decimal _goodsLrTotalAmount;
        private decimal _goodsLrl;

        #endregion

        #region 属性
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        public String GoodsCode
        {
            get
            {
                return _goods_code;
            }
            set
            {
                _goods_code = value;
                this.RaisePropertyChanged("GoodsCode");
            }
        }

        public String GoodsTitle
        {
            get
            {
                return _goods_title;
            }
            set
            {
                _goods_title = value;
                this.RaisePropertyChanged("GoodsTitle");
            }
        }

        /// <summary>
        /// SaleSize is free text; no format check is made.
        /// </summary>
        public String SaleSize
        {
            get
            {
                return _salesize;
            }
            set
            {
                _salesize = value;
                this.RaisePropertyChanged("SaleSize");
            }
        }
        /// <summary>
        /// These auto-properties call no RaisePropertyChanged, so changing one after creation sends
        /// no notice to listeners.
        /// </summary>
        public string Catetitle { get; set; }

        public decimal Money { get; set; }

        public string Roomno { get; set; }

        public string Creater { get; set; }

        public string No { get; set; }

        /// <summary>
        /// Saletime is a non-nullable DateTime and reads DateTime.MinValue until set.
        /// </summary>
        public DateTime Saletime { get; set; }

        public decimal TotalPrice { get; set; }

        /// <summary>
        /// TotalNum is a float while the money values are decimal, so it follows binary
        /// floating-point rounding: 0.1 is not held exactly.
        /// </summary>
        public float TotalNum { get; set; }

        /// <summary>
        /// Avgprice and Cost are plain decimals with no range check.
        /// </summary>
        public decimal Avgprice
        {
            get
            {
                return _avgprice;
            }
            set
            {
                _avgprice = value;
                this.RaisePropertyChanged("Avgprice");
            }
        }

        public decimal Cost
        {
            get
            {
                return _cost;
            }
            set
            {
                _cost = value;
                this.RaisePropertyChanged("Cost");
            }
        }

        /// <summary>
        /// The four summary amounts are stored as given; nothing here computes one from another or
        /// from Avgprice and Cost.
        /// </summary>
        public decimal GoodsTotalAmount
        {
            get
            {
                return _goodsTotalAmount;
            }
            set
            {
                _goodsTotalAmount = value;
                this.RaisePropertyChanged("GoodsTotalAmount");
            }
        }
        public decimal GoodsCbTotalAmount
        {
            get
            {
                return _goodsCbTotalAmount;
            }
            set
            {
                _goodsCbTotalAmount = value;
                this.RaisePropertyChanged("GoodsCbTotalAmount");
            }
        }
        public decimal GoodsLrTotalAmount
        {
            get
            {
                return _goodsLrTotalAmount;
            }
            set
            {
                _goodsLrTotalAmount = value;
                this.RaisePropertyChanged("GoodsLrTotalAmount");
            }
        }

        public decimal GoodsLrl
        {
            get
            {
                return _goodsLrl;
            }
            set
            {
                _goodsLrl = value;
                this.RaisePropertyChanged("GoodsLrl");
            }
        }
        #endregion

        /// <summary>
        /// Reset to null at the start of each lookup so no earlier result leaks into the next.
        /// </summary>
        string error = null;
        public string Error
        {
            get { return null; }
        }
        public string this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }
        private string GetValidationError(string propertyName)
        {
            error = null;

            // Only the column name "_warehouse_code" is checked; a lookup for "WarehouseCode"
            // returns null.
            if (propertyName == "_warehouse_code")
            {
                error = ValidateFirstName();
            }

            return error;
        }
        /// <summary>
        /// Reads the inherited WarehouseCode; a null, empty or whitespace-only code returns the
        /// fixed message, anything else null.
        /// </summary>
        private string ValidateFirstName()
        {
            if (IsStringMissing(WarehouseCode))
            {
                return "供应商名称不能为空";
            }

            return null;
        }
        /// <summary>
        /// Example: " " trims to "", so it counts as missing just like null.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }
    }
}
