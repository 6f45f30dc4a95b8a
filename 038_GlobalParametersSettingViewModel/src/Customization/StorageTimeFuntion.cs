// 补写：首次提交缺少此类（Customization.FSDL.Imp.StorageTimeFuntion，存时功能的客户化判断），调用方 038 GlobalSettingVm、
// 039 MainGuestViewModel / GuestCSRecordViewModel、003 CheckInNewVM。只写出 038、039 用到的两个判断：
// CheckSettingConfig 读客户化配置节点（同 "HomeOwner" 等节点的读法，节点名取客户化名 FSDL），
// CheckGlobalSetting 读全局参数里的存时开关 CS_KQCSGN（"CS" 类参数即存时参数，见 GlobalSettingVm），"1" 为开启。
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
    }
}
