/*
 * Extends TWLossOverflowDetail with goods name, purchase price and total, each notifying on set.
 * It implements IDataErrorInfo with one rule: GoodsName must not be null, empty or whitespace.
 * Other property names return null.
 */
using System;
using MELREVIO.Server.Models.Depot;
using Model;
using System.ComponentModel;

namespace Model
{
    public class LossOverDetailClient : TWLossOverflowDetail, IDataErrorInfo
    {
        private string _goodsName;

        private decimal? in_price;

        /// <summary>
        /// Notifies under _in_price, the property name, which bindings must use.
        /// </summary>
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
        
        /// <summary>
        /// Assigned by callers; it is not derived from price and quantity here.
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
        /// Never assigned here, so it stays null.
        /// </summary>
        public string Error { get; private set; }

        public string this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        private string error;

        /// <summary>
        /// Clears the shared error field first, then sets it only for GoodsName.
        /// </summary>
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
        /// Example: "  " trims to empty, so it counts as missing.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return
            String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }  
    }
}
