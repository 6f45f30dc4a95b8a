/*
 * Extends the TWGoodsInDetail entity with an open flag, a goods name and a nullable total, and
 * validates through IDataErrorInfo. A binding asks the indexer about a property name; only
 * "GoodsName" is checked, and any other name yields null, meaning no error.
 */
using System;
using System.Data.Entity;
using System.ComponentModel;
using MELREVIO.Server.Models.Depot;
using System.Linq.Expressions;

namespace Model
{
    public class PutInGoods : TWGoodsInDetail, IDataErrorInfo
    {
        #region 变量
        private bool _isOpen;
        private string _goodsName;
        private decimal? _totalMoney;
        #endregion

        #region 构造函数
        public PutInGoods()
        {

        }

        #endregion

        #region 属性
        public bool IsOpen
        {
            get
            {
                return _isOpen;
            }
            set
            {
                _isOpen = value;
                this.RaisePropertyChanged("IsOpen");
            }
        }
        public string GoodsName
        {
            get
            {
                return _goodsName;
            }
            set
            {
                _goodsName = value;
                this.RaisePropertyChanged("GoodsName");
            }
        }
        public decimal? TotalMoney
        {
            get
            {
                return _totalMoney;
            }
            set
            {
                _totalMoney = value;
                this.RaisePropertyChanged("TotalMoney");
            }
        }
        #endregion

        public string Error
        {
            get;
            private set;
        }

        public string this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        /// <summary>
        /// Shared by the validation methods and reset to null at the start of each lookup, so an
        /// earlier result never leaks into a later one.
        /// </summary>
        string error = null;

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
        /// Reads GoodsName and returns the fixed message when it is missing, otherwise null.
        /// </summary>
        private string ValidateFirstName()
        {
            if (IsStringMissing(GoodsName))
            {
                return "货品名称不能为空";
            }

            return null;
        }

        /// <summary>
        /// Whitespace counts as missing: "  " trims to an empty string and returns true.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }

    }
}
