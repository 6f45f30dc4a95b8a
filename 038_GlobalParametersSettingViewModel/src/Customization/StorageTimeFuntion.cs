// 补写：首次提交缺少此类（Customization.FSDL.Imp.StorageTimeFuntion，存时功能的客户化判断），调用方 038 GlobalSettingVm、
// 039 MainGuestViewModel / GuestCSRecordViewModel、003 CheckInNewVM。只写出 038、039 用到的两个判断：
// CheckSettingConfig 读客户化配置节点（同 "HomeOwner" 等节点的读法，节点名取客户化名 FSDL），
// CheckGlobalSetting 读全局参数里的存时开关 CS_KQCSGN（"CS" 类参数即存时参数，见 GlobalSettingVm），"1" 为开启。
// 补写：AdvanceCheckIn(累计储值时长)，按调用方（003 CheckInNewVM 入住校验，入住类型 1 时以其结果为准）写出：
// 存时功能未开时不限制；开启时客人须有累计储值时长（大于 0）。原判断是否还比对入住时间等无从得知。
using System.Linq;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;

namespace Customization.FSDL.Imp
{
    /// <summary>
    /// 存时功能
    /// </summary>
    public class StorageTimeFuntion
    {
        /// <summary>
        /// 客户化配置是否开启存时功能（决定全局参数里是否显示存时类参数）
        /// </summary>
        public bool CheckSettingConfig()
        {
            return ServiceConnect.HotelConnect.ChkCustomizedConfig("FSDL");
        }

        /// <summary>
        /// 全局参数是否开启存时功能
        /// </summary>
        public bool CheckGlobalSetting()
        {
            THSysConstant constant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Common.Constants.CS_KQCSGN }).FirstOrDefault();
            return constant != null && constant.FirstValue == "1";
        }

        /// <summary>
        /// 存时客人能否入住
        /// </summary>
        public bool AdvanceCheckIn(decimal totalStorageTime)
        {
            return !CheckGlobalSetting() || totalStorageTime > 0;
        }
    }
}
