/*
 * Extends TWGoodsOutDetail with an open flag, goods name and total, each notifying on set. It
 * implements IDataErrorInfo where only GoodsName is checked: a blank name yields the error text,
 * and any other property yields null.
 */
using System;
using MELREVIO.Server.Models.Depot;
using System.ComponentModel;

namespace Model
{
    public class GoodsOut : TWGoodsOutDetail, IDataErrorInfo
    {
        private bool _isOpen;

        private string _goodsName;

        private decimal? _totalMoney;

        /// <summary>
        /// A plain flag that is stored and notified; it takes no part in validation.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return this._isOpen;
            }
            set
            {
                this._isOpen = value;
                this.RaisePropertyChanged("IsOpen");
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
                this.RaisePropertyChanged("GoodsName");
            }
        }


        /// <summary>
        /// Assigned by callers; not computed from price or quantity here.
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
        /// Not set in this class, so it reads null.
        /// </summary>
        public string Error { get; private set; }

        public string this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        /// <summary>
        /// Reset on every indexer call, so the result depends only on the property asked for.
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
        /// Trim makes whitespace-only names count as missing.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return
            String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }
    }
}
