/*
 * Extends TWAllotDetail with display fields for goods name, unit, purchase price and total. Each
 * setter stores its value and raises a change notification. The class implements IDataErrorInfo so
 * a binding can ask for errors per property. The indexer routes to GetValidationError, which
 * checks only GoodsName and returns null for every other name.
 */
using System;
using MELREVIO.Server.Models.Depot;
using Model;
using System.ComponentModel;

namespace Model
{
    public class AllotDetailClient : TWAllotDetail, IDataErrorInfo
    {
        private string _goodsName;

        private decimal? _totalMoney;
        /// <summary>
        /// 货品进货价
        /// </summary>
        private decimal? in_price;

        /// <summary>
        /// The setter notifies under the property's own name, _in_price, so a binding path must use
        /// that name to see updates.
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


        public string GoodsName
        {
            get
            {
                return this._goodsName;
            }
            set
            {
                this._goodsName = value;
                RaisePropertyChanged("GoodsName");
            }
        }

        /// <summary>
        /// Stored as given; nothing here derives it from price or quantity.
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
                RaisePropertyChanged("TotalMoney");
            }
        }

        private string _goodUnit;
        
        public string GoodUnit
        {
            get { return _goodUnit; }
            set
            {
                _goodUnit = value;
                RaisePropertyChanged("GoodUnit");
            }
        }
        
        /// <summary>
        /// Never assigned in this class, so the object-level error stays null and only the indexer
        /// reports problems.
        /// </summary>
        public string Error { get; private set; }

        public string this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        /// <summary>
        /// Scratch field shared by all indexer calls; GetValidationError resets it to null first so
        /// an earlier result can't leak into a later property.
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


        /// <summary>
        /// Treats null, empty and whitespace-only names alike: for example "  " trims to empty and
        /// yields the error message.
        /// </summary>
        private string ValidateFirstName()
        {
            if (IsStringMissing(GoodsName))
            {
                return "货品名称不能为空";
            }

            return null;
        }

        private static bool IsStringMissing(string value)
        {
            return
            String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }
    }
}
