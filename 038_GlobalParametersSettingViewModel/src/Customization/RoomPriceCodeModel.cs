// 补写：首次提交缺少 Customization.RoomPriceCode.RoomPriceCodeModel（入住、预订、改单时选价格码），按调用方
// （051 AlterOrderPropertyVm、053 ChangedStandardViewModel、003 CheckInNewVM、008 DestineBussinessViewModel 与
// DestineBussinessWindow.xaml）写出。价格体系取系统参数 C_JGTX，FirstValue 为 "2" 时用价格码（同 053 RoomStateViewModel）；
// 可用的价格码：启用（IsOpen 1）、入住方式与入住类型相同、当天在有效期内，且适用范围 THRoomPriceScope 含此客户类型
// （ScopeType 0 散客、1 会员类型、2 单位、3 中介，同 Common.RoomPriceCode.ScopeType；散客不按 TypeCode 筛）。
// 无从知道：原类是否另有筛选条件，没有可用价格码时是否提示（此处只返回 false）。
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;

namespace Customization.RoomPriceCode
{
    /// <summary>
    /// 价格码选择
    /// </summary>
    public class RoomPriceCodeModel : BaseViewModel
    {
        /// <summary>
        /// Default hotel. InitRoomPriceCode uses it when its own hotelCode argument is null.
        /// </summary>
        private readonly string _hotelCode;
        /// <summary>
        /// Read once in the constructor. Later changes to the C_JGTX parameter are not seen unless
        /// SysConstant is set again.
        /// </summary>
        private string _sysConstant;
        private ObservableCollection<THRoomPriceCode> _allRoomPriceCode;
        private THRoomPriceCode _selectedRoomPriceCode;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="hotelCode">酒店编号，空为当前酒店</param>
        public RoomPriceCodeModel(string hotelCode = null)
        {
            _hotelCode = hotelCode;
            // Only the first matching parameter is used. When none is found, _sysConstant stays
            // null and every InitRoomPriceCode call returns false.
            THSysConstant constant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "C_JGTX", HotelCode = hotelCode }).FirstOrDefault();
            _sysConstant = constant == null ? null : constant.FirstValue;
        }

        /// <summary>
        /// 价格体系："2" 为使用价格码
        /// </summary>
        public string SysConstant
        {
            get { return _sysConstant; }
            set { _sysConstant = value; RaisePropertyChanged("SysConstant"); }
        }

        /// <summary>
        /// 可用的价格码
        /// </summary>
        public ObservableCollection<THRoomPriceCode> AllRoomPriceCode
        {
            get { return _allRoomPriceCode ?? (_allRoomPriceCode = new ObservableCollection<THRoomPriceCode>()); }
            set { _allRoomPriceCode = value; RaisePropertyChanged("AllRoomPriceCode"); }
        }

        /// <summary>
        /// 选中的价格码
        /// </summary>
        public THRoomPriceCode SelectedRoomPriceCode
        {
            // The getter never yields null. After null is assigned, the next read creates and
            // caches a blank THRoomPriceCode without raising a notification, so callers should
            // test the return value or AllRoomPriceCode.Count rather than checking for null.
            get { return _selectedRoomPriceCode ?? (_selectedRoomPriceCode = new THRoomPriceCode()); }
            set { _selectedRoomPriceCode = value; RaisePropertyChanged("SelectedRoomPriceCode"); }
        }

        /// <summary>
        /// 按客户类型与入住类型载入可用的价格码，并选中 roomPriceCode（没有则选第一个）
        /// </summary>
        /// <param name="roomPriceCode">原价格码</param>
        /// <param name="customerType">客户类型 1 会员 2 单位 3 中介，空为散客</param>
        /// <param name="typeCode">会员类型、单位类别或中介类型</param>
        /// <param name="checkInType">入住类型 1 全天房 2 钟点房 3 特殊房</param>
        /// <param name="hotelCode">酒店编号，空为构造时的酒店</param>
        /// <returns>有可用的价格码</returns>
        public bool InitRoomPriceCode(string roomPriceCode, string customerType, string typeCode, string checkInType, string hotelCode = null)
        {
            // Results are cleared before the price-system check. When price codes are off, the
            // view then shows an empty list instead of results from an earlier call.
            AllRoomPriceCode = new ObservableCollection<THRoomPriceCode>();
            SelectedRoomPriceCode = null;
            if (SysConstant != "2")
                return false;

            short scopeType;
            // A null or non-numeric customerType falls back to 0 (walk-in). For example, null
            // gives 0 and "2" gives 2.
            if (!short.TryParse(customerType, out scopeType))
                scopeType = 0;
            short way;
            // A non-numeric or null checkInType yields null, which turns off the check-in-way
            // filter below.
            short? checkInWay = short.TryParse(checkInType, out way) ? way : (short?)null;
            // Only the date part is compared, so both validity bounds are inclusive: a code whose
            // end day is today still qualifies.
            DateTime today = DateTime.Now.Date;

            // For walk-ins, or when typeCode is empty, TypeCode is null. The scope search then
            // narrows only by ScopeType. The result is reduced to the list of price codes that the
            // scopes allow.
            var scopes = ServiceConnect.HotelConnect.SearchTHRoomPriceScope(new THRoomPriceScope
            {
                ScopeType = scopeType,
                TypeCode = scopeType == 0 || string.IsNullOrEmpty(typeCode) ? null : typeCode
            }).Select(p => p.RoomPriceCode).ToList();
            // A hotelCode argument overrides the constructor's. A code must pass all four tests,
            // and a null validity bound counts as open on that side.
            var codes = ServiceConnect.HotelConnect.SearchTHRoomPriceCode(new THRoomPriceCode { HotelCode = hotelCode ?? _hotelCode })
                .Where(p => p.IsOpen == 1
                            && (checkInWay == null || p.CheckInWay == checkInWay)
                            && (p.ValidTimeStart == null || p.ValidTimeStart.Value.Date <= today)
                            && (p.ValidTimeEnd == null || p.ValidTimeEnd.Value.Date >= today)
                            && scopes.Contains(p.RoomPriceCode));
            AllRoomPriceCode = new ObservableCollection<THRoomPriceCode>(codes);
            // The caller's previous code stays selected when it is still available; otherwise the
            // first code is chosen. An empty list gives null, which the getter turns into a blank
            // entity.
            SelectedRoomPriceCode = AllRoomPriceCode.FirstOrDefault(p => p.RoomPriceCode == roomPriceCode) ?? AllRoomPriceCode.FirstOrDefault();
            return AllRoomPriceCode.Count > 0;
        }
    }
}
