/*
 * Drives InvoiceManagementVm against the shared loopback host, whose MemberHost keeps the seeded
 * invoices and a record of each query. Loading runs asynchronously, so every step waits with
 * WaitUntil for IsBusy to clear and for the query count to reach the expected number before it
 * asserts. The test first checks the load on construction, with no type filter, then sets the
 * type, client name and date range, calls SearchInvoiceRecords, and checks the filters that were
 * sent and the recomputed total.
 */
using System;
using System.Linq;
using MELREVIO.CommonBusiness.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Xunit;
using static TestShared.LocalHostBase;

namespace CommonWindows.Tests
{
    /// <summary>016 发票管理（InvoiceManagement，InvoiceManagementVm）经本机宿主</summary>
    public class InvoiceManagementTests
    {
        /// <summary>
        /// 打开即查全部类型；选了类型、填了抬头与开票日期后“查询”按这些条件查，列表与开票金额合计随之而变
        /// </summary>
        [Fact]
        public void InvoiceSearch_SendsTheFiltersAndShowsTheirTotal()
        {
            using (new LocalHost())
            {
                // Two invoices with different types but the same name, so only the type filter
                // separates them in the second query.
                MemberHost.Invoices.Add(new THInvoiceRecords { InvoiceType = "会员充值", Name = "甲公司", InvoiceNo = "F001", InvoiceAmount = 300 });
                MemberHost.Invoices.Add(new THInvoiceRecords { InvoiceType = "单位结算", Name = "甲公司", InvoiceNo = "F002", InvoiceAmount = 500 });
                var vm = new InvoiceManagementVm();
                // Waiting on the query count as well as IsBusy avoids reading state before the
                // constructor's query has started.
                WaitUntil(() => !vm.IsBusy && MemberHost.InvoiceQueries.Count == 1);
                Assert.Null(MemberHost.InvoiceQueries[0].InvoiceType);
                // 800 = 300 + 500: the unfiltered load returns both invoices.
                Assert.Equal(800m, vm.SumInvoiceAmount);

                // The selected entry is taken from the view model's own InvoiceTypeList, so the
                // type must appear in it.
                vm.SelectedInvoiceType = vm.InvoiceTypeList.Single(t => t.InvoiceType == "会员充值");
                vm.ClientName = "甲公司";
                vm.BeginDateTime = new DateTime(2024, 3, 1);
                vm.EndDateTime = new DateTime(2024, 3, 31);
                vm.SearchInvoiceRecords(1, 20);
                WaitUntil(() => !vm.IsBusy && MemberHost.InvoiceQueries.Count == 2);

                var sent = MemberHost.InvoiceQueries[1];
                Assert.Equal(("会员充值", "甲公司", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)),
                    (sent.InvoiceType, sent.Name, sent.InvoiceBeginDateTime.Value, sent.InvoiceEndDateTime.Value));
                Assert.Equal("F001", Assert.Single(vm.InvoiceRecordsList).InvoiceNo);
                // Only F001 comes back, and the total follows the list: 300.
                Assert.Equal(300m, vm.SumInvoiceAmount);
            }
        }
    }
}
