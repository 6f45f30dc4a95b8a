/*
 * Drives SysConnect and FrontConnect against in-process WCF hosts from ServiceHosts.cs and checks
 * how results and faults come back. It covers the mapping from saved count to message, rethrown
 * faults, paging taken from the server's answer, and the kitchen print payload. Each test opens
 * its host in a using block so the shared port is released before the next test. The hosts' static
 * fields are how the tests see what was sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using Xunit;

namespace AlmeroServices.Tests
{
    /// <summary>ServiceConnect：经 CommonServiceInvoke 对本机宿主的调用，及调用前后的换算</summary>
    public class ServiceConnectTests
    {
        [Fact]
        public void SaveMemberType_MapsTheServiceCountToAMessage()
        {
            using (var host = LocalHost.Open(typeof(MemberTypeServiceHost), typeof(IMemberTypeServiceHost), "IMemberTypeService"))
            {
                var type = new MemberTypeModel();
                var interest = new MemberInterestModel();
                // The host returns Reply as the saved count. Traced through these calls: 3 maps to
                // Constants.SUCCESS, 0 to Constants.ERROR2, -1 to the name-exists message and -2
                // to Constants.Failure.
                MemberTypeServiceHost.Reply = 3;
                Assert.Equal(Constants.SUCCESS, SysConnect.SaveMemberType(type, interest, "H1"));
                MemberTypeServiceHost.Reply = 0;
                Assert.Equal(Constants.ERROR2, SysConnect.SaveMemberType(type, interest, "H1"));
                MemberTypeServiceHost.Reply = -1;
                Assert.Equal("名称已存在", SysConnect.SaveMemberType(type, interest, "H1"));
                MemberTypeServiceHost.Reply = -2;
                Assert.Equal(Constants.Failure, SysConnect.SaveMemberType(type, interest, "H1"));
            }
        }

        [Fact]
        public void Invoke_RethrowsServiceFaults()
        {
            using (var host = LocalHost.Open(typeof(MemberTypeServiceHost), typeof(IMemberTypeServiceHost), "IMemberTypeService"))
            {
                // The host faults when the hotel code is FAIL, and the fault's message arrives
                // unchanged, so the invoke path rethrows it without wrapping.
                var fault = Assert.ThrowsAny<FaultException>(() => SysConnect.SaveMemberType(new MemberTypeModel(), new MemberInterestModel(), "FAIL"));
                Assert.Equal("会员类型保存失败", fault.Message);
            }
        }

        [Fact]
        public void SelectYFDishCookForList_TakesRowsAndPagingFromTheServicePage()
        {
            using (var host = LocalHost.Open(typeof(FDishCookServiceHost), typeof(IFDishCookServiceHost), "IFDishCookService"))
            {
                var page = SysConnect.SelectYFDishCookForList(new DishCookingModel { DishCode = "D1" }, new PageUtil { PageIndex = 2, Pagesize = 10 });
                Assert.Equal("C1", page.List.Single().CookCode);
                Assert.Equal("D1", page.List.Single().DishCode);
                // The server answers with TotalCount 11 and PageCount 2 whatever is asked. These
                // values therefore show that the returned paging comes from the reply, not from
                // the PageUtil passed in.
                Assert.Equal(2, page.PageUtil.PageIndex);
                Assert.Equal(11, page.PageUtil.TotalCount);
                Assert.Equal(2, page.PageUtil.PageCount);
            }
        }

        [Fact]
        public void KitchenPrint_SendsTheMappedOrderAndDishes()
        {
            using (var host = LocalHost.Open(typeof(PrintServiceHost), typeof(IPrintServiceHost), "IPrintService"))
            {
                // Cleared first because Received is static and an earlier test may have left a
                // value in it.
                PrintServiceHost.Received = null;
                var order = new YUOrder { OrderNo = "KD001", DinerNum = 4, HotelCode = "H1", Remark = "少辣" };
                var dishes = new List<YUOrderDishes>
                {
                    new YUOrderDishes { DishCode = "D1", DishName = "宫保鸡丁", Amount = 2 },
                    new YUOrderDishes { DishCode = "D2", DishName = "米饭", Amount = 3 }
                };
                // The trailing true arrives as IsRePrint. The second dish's Amount of 3 arrives as
                // the decimal 3m, and HostName is filled in from the local machine's name.
                FrontConnect.KitchenPrint(order, dishes, new List<int> { 1, 3 }, "T-1", true);

                var sent = PrintServiceHost.Received;
                Assert.NotNull(sent);
                Assert.Equal("KD001", sent.OrderInfo.OrderNo);
                Assert.Equal(4, sent.OrderInfo.DinerNum);
                Assert.Equal("少辣", sent.OrderInfo.Remark);
                Assert.Equal(new[] { "D1", "D2" }, sent.DishInfoList.Select(d => d.DishCode).ToArray());
                Assert.Equal(3m, sent.DishInfoList[1].Amount);
                Assert.Equal(new[] { 1, 3 }, sent.BillTypeList);
                Assert.Equal("T-1", sent.Token);
                Assert.True(sent.IsRePrint);
                Assert.Equal(User.GetHostName(), sent.HostName);
            }
        }

        [Fact]
        public void KitchenPrint_ReportsAnUnreachablePrintServer()
        {
            using (var host = LocalHost.Open(typeof(PrintServiceHost), typeof(IPrintServiceHost), "IPrintService"))
            {
                PrintServiceHost.Received = null;
                // 出错信息里带 http 地址：视为厨打服务端未启动
                var down = Assert.Throws<Exception>(() => FrontConnect.KitchenPrint(new YUOrder(), new List<YUOrderDishes>(), new List<int>(), "DOWN"));
                Assert.Equal("厨打服务端没有启动，请开启厨打服务！", down.Message);
            }
        }
    }
}
