/*
 * Opens a local host for the accounts contract and checks that the client's summary of one row
 * adds the columns that are present and counts null columns as zero.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using Xunit;

namespace ClientServices.Tests
{
    /// <summary>本机宿主上的 IHAccounts，只实现按房间/客户计算账务的 SelectTHAccountsSingleYuee，返回预设的行</summary>
    [ServiceContract(Name = "IHAccounts")]
    public interface IHAccountsHost
    {
        [OperationContract]
        IList<Hashtable> SelectTHAccountsSingleYuee(THAccounts hAccounts);
    }

    public class HAccountsHost : IHAccountsHost
    {
        /// <summary>
        /// Static because the host is opened from the type, so the test sets the rows here before
        /// calling.
        /// </summary>
        public static List<Hashtable> Reply = new List<Hashtable>();

        public IList<Hashtable> SelectTHAccountsSingleYuee(THAccounts hAccounts)
        {
            return Reply;
        }
    }

    /// <summary>账务合计：为空的一列按 0 计，其余列照加</summary>
    public class HotelAccountsTests
    {
        [Fact]
        public void SingleYuee_SumsThePresentAmountsWhenAColumnIsNull()
        {
            var host = LocalHost.Open(typeof(HAccountsHost), typeof(IHAccountsHost), "IHAccounts");
            try
            {
                // 只付现金：银行卡、会员卡、其他收款为空；零食（sp）为空
                HAccountsHost.Reply = new List<Hashtable>
                {
                    new Hashtable { { "cy", 100m }, { "sp", null }, { "ff", 50m }, { "xj", 300m }, { "yhk", null }, { "hyk", null }, { "qtsk", null }, { "grc", null }, { "groupc", null }, { "third", 20m } }
                };
                // Expected totals: spending is 100 + 50 = 150 with the null sp counted as zero,
                // receipts are 300 from cash alone, and other receivables are 20; the balance of
                // 130 is labelled as a refund due.
                var row = HotelConnect.SelectTHAccountsSingleYuee(new THAccounts()).Single();
                Assert.Equal(150m, row.Zxf);
                Assert.Equal(300m, row.Zsk);
                Assert.Equal(20m, row.OtherReceivables);
                Assert.Equal(130m, row.Ye);
                Assert.Equal("应退:", row.YsYt);
            }
            finally
            {
                // Disposed in finally so the host is closed even when an assertion fails.
                host.Dispose();
            }
        }
    }
}
