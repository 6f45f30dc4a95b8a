/*
 * Adds IDataErrorInfo validation to the TWWarehouse entity without new properties. Only the column
 * name "_warehouse_title" is checked, against the inherited WarehouseTitle; a null, empty or
 * whitespace-only title returns the fixed message, any other name or value returns null, and Error
 * always returns null.
 */
using System;
using System.Data.Entity;
using System.ComponentModel;
using System.Linq.Expressions;
using MELREVIO.Server.Models.Depot;

namespace Model
{
    public class WWareHouse : TWWarehouse, IDataErrorInfo
    {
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
            // Reset per lookup so no earlier result carries over.
            error = null;

            if (propertyName == "_warehouse_title")
            {
                error = ValidateFirstName();
            }

            return error;
        }
        private string ValidateFirstName()
        {
            if (IsStringMissing(WarehouseTitle))
            {
                return "仓库名称不能为空";
            }

            return null;
        }
        private static bool IsStringMissing(string value)
        {
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }
    }
}
