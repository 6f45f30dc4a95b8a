/*
 * Extends TWGoodsOutDetail with bound fields for goods name, creator, quantity, purchase price and
 * total, each notifying on set. It implements IDataErrorInfo with a single rule: GoodsName must
 * not be blank. Any other property name passed to the indexer yields null.
 */
using System;
using MELREVIO.Server.Models.Depot;
using Model;
using System.ComponentModel;

namespace Model
{
    public class CheckStoreDetailClient : TWGoodsOutDetail, IDataErrorInfo
    {
        private string _goodsName;

        private string _creater;

        /// <summary>
        /// Quantity is a nullable double, unlike the decimal price, so whoever multiplies the two
        /// needs a conversion.
        /// </summary>
        private double? num;

        public double? _num
        {
            get { return num; }
            set
            {
                num = value;
                RaisePropertyChanged("_num");
            }
        }

        private decimal? in_price;

        public decimal? _in_price
        {
            get { return in_price; }
            set
            {
                in_price = value;
                RaisePropertyChanged("_in_price");
            }
        }

        private decimal? _totalMoney;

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

        public string Creater
        {
            get
            {
                return this._creater;
            }
            set
            {
                this._creater = value;
                this.RaisePropertyChanged("Creater");
            }
        }

        /// <summary>
        /// Not computed from _num and _in_price here; callers assign it.
        /// </summary>
        public decimal? TotalMoney
        {
            get
            {
                return this._totalMoney;
            }
            set
            {
                this._totalMoney = value;
                this.RaisePropertyChanged("TotalMoney");
            }
        }

        /// <summary>
        /// Left null because nothing in this class assigns it.
        /// </summary>
        public string Error { get; private set; }

        public string this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        /// <summary>
        /// Shared by indexer calls and reset to null at the start of each, so one property's
        /// message can't carry over to another.
        /// </summary>
        private string error;

        private string GetValidationError(string propertyName)
        {
            error = null;

            if (propertyName == "GoodsName")
            {
                error = ValidateFirstName();
            }

            return error;
        }


        private string ValidateFirstName()
        {
            if (IsStringMissing(GoodsName))
            {
                return "货品名称不能为空";
            }

            return null;
        }

        /// <summary>
        /// For example, null, "" and "   " all count as missing.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return
            String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }
    }
}
