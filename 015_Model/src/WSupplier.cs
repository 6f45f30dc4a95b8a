/*
 * Extends the TWSupplier entity with its own SupplierTitle and four decimal amounts, Qc, Zk, Fk
 * and Qk, and validates the title through IDataErrorInfo. Each setter stores the value and raises
 * the inherited RaisePropertyChanged by name. Only the column name "_supplier_title" is checked,
 * and Error always returns null.
 */
using System;
using System.Data.Entity;
using System.ComponentModel;
using MELREVIO.Server.Models.Depot;
using System.Linq.Expressions;

namespace Model
{
    public class WSupplier : TWSupplier, IDataErrorInfo
    {
        #region 变量
        private string _supplier_title;
        /// <summary>
        /// The four amounts start at 0 and are stored as given; nothing here relates them to each
        /// other.
        /// </summary>
        private decimal _qc;
        private decimal _zk;
        private decimal _fk;
        private decimal _qk;
        #endregion

        #region 构造函数
        public WSupplier()
        {

        }

        #endregion

        #region 属性

        /// <summary>
        /// Hides the inherited SupplierTitle. The validator reads the value
        /// stored by this property.
        /// </summary>
        public string SupplierTitle
        {
            get
            {
                return _supplier_title;
            }
            set
            {
                _supplier_title = value;
                this.RaisePropertyChanged("SupplierTitle");
            }
        }

        public decimal Qc
        {
            get
            {
                return _qc;
            }
            set
            {
                // The setters accept any decimal, negative included; validation never looks at
                // these amounts.
                _qc = value;
                this.RaisePropertyChanged("Qc");
            }
        }

        public decimal Zk
        {
            get
            {
                return _zk;
            }
            set
            {
                _zk = value;
                this.RaisePropertyChanged("Zk");
            }
        }

        public decimal Fk
        {
            get
            {
                return _fk;
            }
            set
            {
                _fk = value;
                this.RaisePropertyChanged("Fk");
            }
        }

        public decimal Qk
        {
            get
            {
                return _qk;
            }
            set
            {
                _qk = value;
                this.RaisePropertyChanged("Qk");
            }
        }
        #endregion
        /// <summary>
        /// Reset on each lookup so an earlier result never leaks into a later one.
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

            if (propertyName == "_supplier_title")
            {
                error = ValidateFirstName();
            }

            return error;
        }
        private string ValidateFirstName()
        {
            // Null, empty or whitespace-only titles return the fixed message; anything else
            // returns null.
            if (IsStringMissing(_supplier_title))
            {
                return "供应商名称不能为空";
            }

            return null;
        }
        /// <summary>
        /// Example: "\t" trims to "", so it counts as missing.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }
    }
    }
