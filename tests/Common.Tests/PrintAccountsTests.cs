/*
 * Checks the totals that PrintAccounts2Common.GetSelectedAccoutsBalance derives from a list of
 * account entries, when some entries have no Money.
 */
using System.Collections.Generic;
using Common.Print;
using Model.HotelModels;
using Xunit;

namespace Common.Tests
{
    /// <summary>打印账单的合计（PrintAccounts2Common.GetSelectedAccoutsBalance）</summary>
    public class PrintAccountsTests
    {
        [Fact]
        public void BillBalance_AnEntryWithoutMoney_CountsAsZero_KeepsTheTotalsSoFar()
        {
            // Trace: the QRZ entries give consumption 300 + 0 = 300, the YJ-XJ entries give
            // receipts and deposit 500 + 0 = 500, and the balance is 300 - 500 = -200. A null
            // Money must neither throw nor reset these sums.
            var res = PrintAccounts2Common.GetSelectedAccoutsBalance(new List<Accounts>
            {
                new Accounts { BusinessType = "YW-SR-FF-QRZ", Money = 300m },
                new Accounts { BusinessType = "YW-SR-FF-QRZ", Money = null },
                new Accounts { BusinessType = "YW-JS-YJ-XJ", Money = 500m },
                new Accounts { BusinessType = "YW-JS-YJ-XJ", Money = null },
            });
            Assert.Equal((300m, 500m, 500m, -200m), (res.Zxf.Value, res.Zsk.Value, res.ExistDeposit.Value, res.Ye.Value));
        }
    }
}
