/*
 * Provides in-process WCF services for the AlmeroServices tests. LocalHost opens one contract at a
 * time on port 18751, and each service class implements only the operations its tests call.
 * Contract names match the client contracts so that the client proxies reach these hosts. Services
 * keep the reply to give, or the last request, in static fields, which is why parallel test runs
 * are turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.KitchenPrint;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using Xunit;

// 各测试共用同一端口的宿主、静态的 AutoMapper、Messenger 与当前目录，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlmeroServices.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18751 开宿主（basicHttpBinding），每次一个契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// The contract and path go to the base class as one tuple. The base class accepts several,
        /// but here there is always exactly one.
        /// </summary>
        private LocalHost(Type service, Type contract, string path) : base(service, 18751, (contract, path)) { }

        public static LocalHost Open(Type service, Type contract, string path) => new LocalHost(service, contract, path);
    }

    /// <summary>本机宿主上的 IMemberTypeService（契约名同客户端契约），只实现保存会员类型</summary>
    [ServiceContract(Name = "IMemberTypeService")]
    public interface IMemberTypeServiceHost
    {
        [OperationContract]
        long SaveMemberType(MemberTypeModel tMemberType, MemberInterestModel tInterest, string HotelCode);
    }

    public class MemberTypeServiceHost : IMemberTypeServiceHost
    {
        /// <summary>
        /// Set by the test before each call and returned as the saved count.
        /// </summary>
        public static long Reply;

        public long SaveMemberType(MemberTypeModel tMemberType, MemberInterestModel tInterest, string HotelCode)
        {
            // Hotel code FAIL makes the call throw a FaultException with a fixed message, which
            // the rethrow test checks.
            if (HotelCode == "FAIL")
            {
                throw new FaultException("会员类型保存失败");
            }
            return Reply;
        }
    }

    /// <summary>本机宿主上的 IFDishCookService，只实现菜品做法分页查询</summary>
    [ServiceContract(Name = "IFDishCookService")]
    public interface IFDishCookServiceHost
    {
        [OperationContract]
        Page<DishCookingModel> SelectYFDishCookForList(DishCookingModel dishCookingModel, PageUtil pageUtil);
    }

    public class FDishCookServiceHost : IFDishCookServiceHost
    {
        /// <summary>
        /// Only the page index is copied from the request; total count, page count and page size
        /// are fixed at 11, 2 and 10.
        /// </summary>
        public Page<DishCookingModel> SelectYFDishCookForList(DishCookingModel dishCookingModel, PageUtil pageUtil)
        {
            // 服务端算出的分页信息与请求的不同
            return new Page<DishCookingModel>
            {
                List = new List<DishCookingModel> { new DishCookingModel { CookCode = "C1", DishCode = dishCookingModel.DishCode } },
                pageUtil = new PageUtil { PageIndex = pageUtil.PageIndex, TotalCount = 11, PageCount = 2, Pagesize = 10 }
            };
        }
    }

    /// <summary>本机宿主上的 IPrintService，记下收到的厨打数据</summary>
    [ServiceContract(Name = "IPrintService")]
    public interface IPrintServiceHost
    {
        [OperationContract]
        void KitchenPrint(KitchenPrintDataModel model);
    }

    public class PrintServiceHost : IPrintServiceHost
    {
        public static KitchenPrintDataModel Received;

        public void KitchenPrint(KitchenPrintDataModel model)
        {
            // Token DOWN gives a fault whose message contains an http address, the case the client
            // reports as an unreachable print server. Any other token has its model stored for
            // inspection.
            if (model.Token == "DOWN")
            {
                throw new FaultException("未能连接 http://127.0.0.1:8090/PrintService");
            }
            Received = model;
        }
    }

    /// <summary>本机宿主上的 IYUMsgService，记下收到的查询条件</summary>
    [ServiceContract(Name = "IYUMsgService")]
    public interface IYUMsgServiceHost
    {
        [OperationContract]
        List<YUMsg> SearchUMsg(YUMsg yUMsg);
    }

    public class YUMsgServiceHost : IYUMsgServiceHost
    {
        public static YUMsg Received;

        public List<YUMsg> SearchUMsg(YUMsg yUMsg)
        {
            Received = yUMsg;
            // Echoes the request's hotel code so the caller can check it got through.
            return new List<YUMsg> { new YUMsg { HotelCode = yUMsg.HotelCode } };
        }
    }

    /// <summary>本机宿主上的 IHotelService，只实现定制化配置查询（按配置项回送设定值）</summary>
    [ServiceContract(Name = "IHotelService")]
    public interface IHotelServiceHost
    {
        [OperationContract]
        string GetCustomizedConfig(string CustomNode);
    }

    public class HotelServiceHost : IHotelServiceHost
    {
        public string GetCustomizedConfig(string CustomNode)
        {
            // Returns the node name itself, so the client ends up testing whatever string it asked
            // for.
            return CustomNode;
        }
    }
}
