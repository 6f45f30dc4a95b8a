// Stand-in: Balance<T> of MELREVIO.Server.Models.Utils was missing from the first commit. Written
// from its callers (022 IHAccounts.SearchHAccountsAndBalance/SearchAllHAccountsList and
// IPrintDataService.GetBillDetailsDataSourceBySelect, 041 HotelConnect), which read the account
// rows (List) and the order's summed totals (TuOrderAcc); laid out like Page<T> here.
using System;
using System.Collections.Generic;
using MELREVIO.Server.Models.User;

namespace MELREVIO.Server.Models.Utils
{
    /// <summary>
    /// Account rows of a query together with the balance totals of the order they belong to. Both
    /// start as null until a query fills them.
    /// </summary>
    [Serializable]
    public sealed class Balance<T>
    {
        private IList<T> _list = null;
        private TUOrderAcc _tuOrderAcc = null;

        /// <summary>
        /// 账务明细
        /// </summary>
        public IList<T> List
        {
            get { return _list; }
            set { _list = value; }
        }

        /// <summary>
        /// 订单账务汇总(余额)
        /// </summary>
        public TUOrderAcc TuOrderAcc
        {
            get { return _tuOrderAcc; }
            set { _tuOrderAcc = value; }
        }
    }
}
