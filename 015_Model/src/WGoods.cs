/*
 * Extends the TWGoods entity with display fields for category, stock, status, unit and sale size,
 * and reports field errors through IDataErrorInfo. Each setter stores its value and raises the
 * inherited RaisePropertyChanged with the property's name. Validation covers only the inherited
 * GoodsTitle, and Error always returns null, so the object as a whole never reports an error.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Data.Entity;
using MELREVIO.Server.Models.Depot;

namespace Model
{
    /// <summary>
    /// 商品类
    /// </summary>
    public class WGoods : TWGoods, IDataErrorInfo
    {
        #region 变量
        private string _cate_title;
        /// <summary>
        /// StoreNum is kept as a string, so no numeric check or conversion happens here.
        /// </summary>
        private string storeNum;
        private bool _status;
        private string _unit_title;
        #endregion

        #region 属性
        public string CateTitle {
            get
            {
                return _cate_title;
            }
            set
            {
                _cate_title = value;
                this.RaisePropertyChanged("CateTitle");
            }
        }

        public string StoreNum
        {
            get
            {
                return storeNum;
            }
            set
            {
                storeNum = value;
                this.RaisePropertyChanged("StoreNum");
            }
        }
        /// <summary>
        /// Status is a plain bool and reads false on a new object.
        /// </summary>
        public bool Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                this.RaisePropertyChanged("Status");
            }
        }

        public string UnitTitle
        {
            get
            {
                return _unit_title;
            }
            set
            {
                _unit_title = value;
                this.RaisePropertyChanged("UnitTitle");
            }
        }
        private string _sale_size_name;

        public string SaleSizeName
        {
            get { return _sale_size_name; }
            set { _sale_size_name = value;
            this.RaisePropertyChanged("SaleSizeName");
            }
        }

        #endregion

        /// <summary>
        /// Reset at the start of each lookup, so a result never carries over between property
        /// names.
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

            // The property name "GoodsTitle" and the column name "_goods_title" are checked.
            // Any other name returns null.
            if (propertyName == "GoodsTitle" || propertyName == "_goods_title")
            {
                error = ValidateFirstName();
            }

            return error;
        }
        /// <summary>
        /// Reads the inherited GoodsTitle and returns the fixed message when it is missing,
        /// otherwise null.
        /// </summary>
        private string ValidateFirstName()
        {
            if (IsStringMissing(GoodsTitle))
            {
                return "货品名称不能为空";
            }

            return null;
        }
        /// <summary>
        /// A value of only spaces or tabs counts as missing: "  " trims to empty.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }
    }
    }
