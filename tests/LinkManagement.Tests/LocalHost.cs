/*
 * Runs a local service host on port 19060 for the hotel-management tests, with HotelHost serving
 * both the hotel contract and the system-constant contract. LocalHost passes both contract/path
 * pairs to the shared base, then resets HotelHost's static data and call log. Queries return the
 * seeded hotels or fixed constants, and writes return preset replies. Every recorded call can be
 * read back by operation name with Last or counted with Count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据、登录用户与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LinkManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19060 开宿主（basicHttpBinding），HotelHost 承担 IHotelService；收下提示消息</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each path is the same string as the Name on the contract it serves.
        /// </summary>
        public LocalHost() : base(typeof(HotelHost), 19060, (typeof(IHotelHost), "IHotelService"),
            (typeof(ISysConstantHost), "ISysConstantService"))
        {
            HotelHost.Reset();
        }
    }

    [ServiceContract(Name = "IHotelService")]
    public interface IHotelHost
    {
        [OperationContract] ObservableCollection<THHotel> SearchHotelsWidthLinkCode(string linkCode, string sessionId);
        [OperationContract] List<THHotel> SearchHHotel(THHotel hHotel);
        [OperationContract] string UpdateorAddHHotel(THHotel obj);
        [OperationContract] string GetCustomizedConfig(string CustomNode);
    }

    // ---- 集团参数设置的测试（h42b） ----
    [ServiceContract(Name = "ISysConstantService")]
    public interface ISysConstantHost
    {
        [OperationContract] List<THSysConstant> LS_SearchHSysConstants(THSysConstant hSys);
        [OperationContract] bool BatchUpdateHSysConstant(List<THSysConstant> hSys);
    }

    /// <summary>本机宿主：门店查询回预设的门店，保存记下收到的门店、回预设的结果</summary>
    public class HotelHost : IHotelHost, ISysConstantHost
    {
        public static List<THHotel> Hotels;
        /// <summary>
        /// Returned by UpdateorAddHHotel for every save; Reset sets 成功.
        /// </summary>
        public static string Reply;
        /// <summary>
        /// Value GetCustomizedConfig gives for the LengthArea node; "0" after Reset, and every
        /// other node gets null.
        /// </summary>
        public static string LengthArea;
        /// <summary>收到的调用：操作名与参数</summary>
        public static readonly List<Tuple<string, object[]>> Calls = new List<Tuple<string, object[]>>();

        /// <summary>
        /// Calls is readonly and shared, so it is cleared in place under its lock instead of being
        /// replaced.
        /// </summary>
        public static void Reset()
        {
            Hotels = new List<THHotel>();
            Reply = "成功";
            LengthArea = "0";
            lock (Calls) Calls.Clear();
        }

        /// <summary>
        /// Returns argument arg of the latest call with that name, cast to T. Enumerable.Last
        /// throws when no such call was recorded, and the cast throws on a wrong type. Example:
        /// after SearchHotelsWidthLinkCode("L1", "s"),
        /// Last&lt;string&gt;("SearchHotelsWidthLinkCode", 1) gives "s".
        /// </summary>
        public static T Last<T>(string call, int arg = 0)
        {
            lock (Calls) return (T)Calls.Last(c => c.Item1 == call).Item2[arg];
        }

        public static int Count(string call)
        {
            lock (Calls) return Calls.Count(c => c.Item1 == call);
        }

        /// <summary>
        /// Service calls are dispatched on the host's threads while the test thread reads the list,
        /// so every access takes the same lock.
        /// </summary>
        private static void Record(string name, params object[] args)
        {
            lock (Calls) Calls.Add(Tuple.Create(name, args));
        }

        public ObservableCollection<THHotel> SearchHotelsWidthLinkCode(string linkCode, string sessionId)
        {
            Record("SearchHotelsWidthLinkCode", linkCode, sessionId);
            // Ignores the link code and session and returns a fresh copy of every seeded hotel.
            return new ObservableCollection<THHotel>(Hotels);
        }

        public List<THHotel> SearchHHotel(THHotel hHotel)
        {
            Record("SearchHHotel", hHotel);
            // A null or empty HotelCode in the query returns all hotels; otherwise only exact code
            // matches come back.
            return Hotels.Where(h => string.IsNullOrEmpty(hHotel.HotelCode) || h.HotelCode == hHotel.HotelCode).ToList();
        }

        public string UpdateorAddHHotel(THHotel obj) { Record("UpdateorAddHHotel", obj); return Reply; }
        public string GetCustomizedConfig(string CustomNode) => CustomNode == "LengthArea" ? LengthArea : null;

        // ---- 集团参数设置的测试（h42b）：两项集团参数（文本、复选），记下查询与保存 ----
        public List<THSysConstant> LS_SearchHSysConstants(THSysConstant hSys)
        {
            // Returns the same two constants for any query. Both have IsLink 1; one has
            // ControlType 2 with value 10, and the other ControlType 0 with value 0.
            Record("LS_SearchHSysConstants", hSys);
            return new List<THSysConstant>
            {
                new THSysConstant { Code = "L_KFSX", Name = "客房上限", ControlType = "2", FirstValue = "10", IsLink = 1 },
                new THSysConstant { Code = "L_TYJG", Name = "统一价格", ControlType = "0", FirstValue = "0", IsLink = 1 }
            };
        }

        /// <summary>
        /// Records the list as sent and always reports success.
        /// </summary>
        public bool BatchUpdateHSysConstant(List<THSysConstant> hSys) { Record("BatchUpdateHSysConstant", hSys); return true; }
    }
}
