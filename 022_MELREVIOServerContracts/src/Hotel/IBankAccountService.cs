/*
 * Declares a WCF service contract for THBankAccount records, with typed and Hashtable-row lookups
 * and create, update, delete and add-or-update calls, where the write calls carry a TWUnitAccount
 * from the Depot models beside the bank account.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Utils;
using System.Collections;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    [ServiceContract]
    public interface IBankAccountService
    {
        [OperationContract]
        List<THBankAccount> SearchHBankAccount(THBankAccount hBankAccount);
        /// <summary>
        /// Save and Update both need a TWUnitAccount argument, while Delete takes only the bank
        /// account.
        /// </summary>
        [OperationContract]
        Boolean SaveHBankAccount(THBankAccount hBankAccount, TWUnitAccount wUnitAccount);
        [OperationContract]
        Boolean UpdateHBankAccount(THBankAccount hBankAccount, TWUnitAccount wUnitAccount);
        [OperationContract]
        Boolean DeleteHBankAccount(THBankAccount hBankAccount);
        [OperationContract]
        String UpdateorAddHBankAccount(THBankAccount hBankAccount, TWUnitAccount wUnitAccount);
        [OperationContract]
        IList<Hashtable> QueryHBankAccount(THBankAccount hBankAccount);
    }
}
