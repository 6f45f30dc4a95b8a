using System;
using System.Collections.Generic;
using System.ServiceModel;
using Common.Event;
using CustomerManagement.ViewModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

// 两个测试在同一端口开宿主，也共用宿主的静态记录，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomerManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18855 开宿主（basicHttpBinding），每个契约一个终结点</summary>
    internal static class LocalHost
    {
        // Mono 的 WCF 按配置里的契约名找类型：Type.GetType 找不到时遍历已载入程序集的全部类型，
        // 遇到 CustomerManagement 里引用 WPF 的类型即抛 ReflectionTypeLoadException；这里先把契约名指到契约程序集
        static LocalHost()
        {
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("MELREVIO.Server.Contracts.") ? typeof(MELREVIO.Server.Contracts.Hotel.IHForwardPriceService).Assembly : null;
        }

        public static ServiceHost Open()
        {
            PriceHost.Saved = null;
            var host = new ServiceHost(typeof(PriceHost), new Uri("http://127.0.0.1:18855/"));
            host.AddServiceEndpoint(typeof(IRakeBackHost), new BasicHttpBinding(), "IUMedRakeBackService");
            host.AddServiceEndpoint(typeof(IForwardPriceHost), new BasicHttpBinding(), "IHForwardPriceService");
            host.Open();
            return host;
        }
    }

    [ServiceContract(Name = "IUMedRakeBackService")]
    public interface IRakeBackHost
    {
        [OperationContract] List<TUMedRakeBack> SearchUMedRakeBack(TUMedRakeBack uMedRakeBack);
    }

    [ServiceContract(Name = "IHForwardPriceService")]
    public interface IForwardPriceHost
    {
        [OperationContract] bool SaveOrUpdateForwardPriceMediSingle(THForwardPriceMedi mediForwardPrice, int resetflag);
    }

    /// <summary>本机宿主：中介 M01 的 R01 房型协议房价 288；远期价保存记下收到的行与生效标志，按 SaveReply 回答</summary>
    public class PriceHost : IRakeBackHost, IForwardPriceHost
    {
        public static (THForwardPriceMedi row, int flag)? Saved;
        public static bool SaveReply = true;

        public List<TUMedRakeBack> SearchUMedRakeBack(TUMedRakeBack q) =>
            q.MediCode == "M01" && q.RoomTypeCode == "R01" ? new List<TUMedRakeBack> { new TUMedRakeBack { RoomPrice = 288m } } : new List<TUMedRakeBack>();

        public bool SaveOrUpdateForwardPriceMediSingle(THForwardPriceMedi row, int resetflag)
        {
            Saved = (row, resetflag);
            return SaveReply;
        }
    }

    /// <summary>
    /// 单日远期价（中介）：未存原价时先取中介协议房价作原价再存新价；选"生效明天"清空并锁住价格；服务回失败时提示"价格修改失败"
    /// </summary>
    public class SettingPriceTests
    {
        private static THForwardPriceMedi Row() =>
            new THForwardPriceMedi { MediCode = "M01", MediName = "携程", RoomTypeCode = "R01", RoomTypeName = "标间", Date = new DateTime(2024, 5, 1) };

        [Fact]
        public void MediSave_TakesOldPriceFromRakeBackThenSendsNewPrice()
        {
            var host = LocalHost.Open();
            try
            {
                var vm = new SettingPriceVM(3, Row()) { Price = 199m };
                Assert.True(vm.SaveHandle());
                Assert.Equal((288m, 199m, 0), (PriceHost.Saved.Value.row.OldPrice, PriceHost.Saved.Value.row.Price, PriceHost.Saved.Value.flag));
            }
            finally { host.Close(); }
        }

        [Fact]
        public void TomorrowTarget_ClearsPrice_AndFailedSaveIsShown()
        {
            var host = LocalHost.Open();
            var old = CustomShowMessage.ShowMessage;
            var messages = new List<string>();
            CustomShowMessage.ShowMessage = (s, e) => messages.Add(e.Message);
            PriceHost.SaveReply = false;
            try
            {
                var vm = new SettingPriceVM(3, Row()) { Price = 199m, EventTarget = 1 };
                vm.SelectEventTargetCommand.Execute();
                Assert.Equal((null, false), (vm.Price, vm.TxtIsEnable));
                Assert.False(vm.SaveHandle());
                Assert.Equal((null, 1), (PriceHost.Saved.Value.row.Price, PriceHost.Saved.Value.flag));
                Assert.Equal(new[] { "价格修改失败" }, messages);
            }
            finally
            {
                PriceHost.SaveReply = true;
                CustomShowMessage.ShowMessage = old;
                host.Close();
            }
        }
    }
}
