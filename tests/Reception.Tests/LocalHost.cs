using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reception.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19080 开宿主（basicHttpBinding），ReceptionHost 承担三个契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(ReceptionHost), 19080,
            (typeof(IShiftHost), "IHShiftService"),
            (typeof(IChangeOrderHost), "IHChangeOrderService"),
            (typeof(IUserHost), "IUserService"))
        {
            ReceptionHost.Reset();
        }
    }

    [ServiceContract(Name = "IHShiftService")]
    public interface IShiftHost
    {
        [OperationContract] Page<THShift> SearchHShift(THShift hShift, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IHChangeOrderService")]
    public interface IChangeOrderHost
    {
        [OperationContract] Page<THChangeOrder> SearchHChangeOrderPage(THChangeOrder hChangeOrder, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IUserService")]
    public interface IUserHost
    {
        [OperationContract] List<THUser> SearchHUser(THUser hUser);
    }

    /// <summary>
    /// 本机宿主：班次按已交（Whether 1）回 Shifts 的一页，按班次号回该班；异动单回 ChangeOrders，操作员回 Users；记下收到的查询
    /// </summary>
    public class ReceptionHost : IShiftHost, IChangeOrderHost, IUserHost
    {
        public static List<THShift> Shifts;
        public static List<THChangeOrder> ChangeOrders;
        public static List<THUser> Users;
        public static List<THShift> ShiftQueries;
        public static List<PageUtil> ShiftPages;
        public static List<THChangeOrder> ChangeOrderQueries;

        public static void Reset()
        {
            Shifts = new List<THShift>();
            ChangeOrders = new List<THChangeOrder>();
            Users = new List<THUser>();
            ShiftQueries = new List<THShift>();
            ShiftPages = new List<PageUtil>();
            ChangeOrderQueries = new List<THChangeOrder>();
        }

        public Page<THShift> SearchHShift(THShift hShift, PageUtil pageUtil)
        {
            ShiftQueries.Add(hShift);
            ShiftPages.Add(pageUtil);
            var list = hShift.No != null ? Shifts.Where(s => s.No == hShift.No).ToList() : Shifts;
            return new Page<THShift> { List = list, pageUtil = new PageUtil(1) { PageIndex = 1, Pagesize = 20, TotalCount = list.Count } };
        }

        public Page<THChangeOrder> SearchHChangeOrderPage(THChangeOrder hChangeOrder, PageUtil pageUtil)
        {
            ChangeOrderQueries.Add(hChangeOrder);
            return new Page<THChangeOrder> { List = ChangeOrders, pageUtil = new PageUtil(1) { PageIndex = pageUtil.PageIndex, Pagesize = pageUtil.Pagesize, TotalCount = ChangeOrders.Count } };
        }

        public List<THUser> SearchHUser(THUser hUser)
        {
            return Users;
        }
    }
}
