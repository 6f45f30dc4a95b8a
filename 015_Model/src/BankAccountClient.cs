/*
 * Adds validation to THBankAccount. The IDataErrorInfo indexer and IsValid both go through
 * GetValidationError, which answers only for the names in ValidatedProperties and dispatches each
 * to a check on the matching base value. Account name is always required; bank and account number
 * are required only while IsBank is true.
 */
using System;
using MELREVIO.Server.Models.Hotel;
using System.ComponentModel;

namespace Model
{
    public class BankAccountClient : THBankAccount, IDataErrorInfo
    {
        public string this[string columnName]
        {
            get { return GetValidationError(columnName); }
        }

        /// <summary>
        /// Runs each listed check and stops at the first failure. For example, with IsBank false
        /// and AccountName blank it returns false, while a blank Bank and AccountNo alone would
        /// pass.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (string property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        private bool _isBank;
        public bool IsBank
        {
            get
            {
                return this._isBank;
            }
            set
            {
                this._isBank = value;
                RaisePropertyChanged("IsBank");
            }
        }
        public string Error { get; private set; }

        /// <summary>
        /// Keys are compared as exact strings; a name not listed here makes GetValidationError
        /// return null before the switch.
        /// </summary>
        private static readonly string[] ValidatedProperties =
        {
            "_account_no",
            "_bank",
            "_account_name"
        };

        private string GetValidationError(string columnName)
        {
            if (Array.IndexOf(ValidatedProperties, columnName) < 0)
            {
                return null;
            }
            string error = null;

            switch (columnName)
            {
                case "_account_no":
                    error = ValidateAccountNo();
                    break;
                case "_bank":
                    error = ValidateBank();
                    break;
                case "_account_name":
                    error = ValidateAccountName();
                    break;
            }

            return error;
        }
        private string ValidateAccountName()
        {
            if (IsStringMissing(AccountName))
                return "银行账户名不能为空!";
            else
                return null;
        }
        private string ValidateBank()
        {
            // Gated on IsBank, so a blank bank passes when IsBank is false.
            if (IsBank && IsStringMissing(Bank))
                return "银行账户账号不能为空!";
            else
                return null;

        }
        private string ValidateAccountNo()
        {
            if (IsBank && IsStringMissing(AccountNo))
            {
                return "银行账户账号不能为空!";
            }

            return null;
        }

        /// <summary>
        /// Whitespace-only counts as missing because the trimmed value is compared with empty.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return
                String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }
    }
}
