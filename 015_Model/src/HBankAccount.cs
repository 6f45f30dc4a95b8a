/*
 * Adds one IDataErrorInfo rule to THBankAccount: the account name must not be null, empty or
 * whitespace. Error always returns null.
 */
using System;
using MELREVIO.Server.Models.Hotel;
using System.ComponentModel;

namespace Model
{
    public class HBankAccount : THBankAccount, IDataErrorInfo
    {
        public string Error
        {
            get { return null; }
        }

        public string this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        /// <summary>
        /// Reset to null at each call so earlier results don't persist.
        /// </summary>
        private string error;

        /// <summary>
        /// Answers only for _account_name; any other name, including other account fields, gets
        /// null.
        /// </summary>
        private string GetValidationError(string propertyName)
        {
            error = null;

            if (propertyName == "_account_name")
            {
                error = ValidateFirstName();
            }

            return error;
        }
       

        private string ValidateFirstName()
        {
            if (IsStringMissing(AccountName))
            {
                return "帐户名不能为空";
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
