// 补写：首次提交缺少网络设备的基类（Common.Device），按调用方（Concentrator、Router、Switcher 继承它并调用它的无参构造，
// 001 的 OperatorRightsMaintenanceVM 以它为选中项的类型）写出；调用方不读它的任何成员。
namespace Common
{
    /// <summary>
    /// 网络设备
    /// </summary>
    public class Device
    {
        public Device()
        {
        }
    }
}
