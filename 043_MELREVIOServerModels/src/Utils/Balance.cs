// 补写：首次提交缺少 MELREVIO.Server.Models.Utils 的 Balance<T>，按调用方（022 IHAccounts.SearchHAccountsAndBalance/SearchAllHAccountsList
// 与 IPrintDataService.GetBillDetailsDataSourceBySelect、041 HotelConnect）写出：调用方读账务行（List）
// 与订单的各项合计（TuOrderAcc）；布局同本目录的 Page<T>。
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
