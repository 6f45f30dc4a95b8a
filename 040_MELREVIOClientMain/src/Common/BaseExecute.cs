// 补写：首次提交缺少 Common.Public.BaseExecute，按调用方（MainViewNew 的 UploadJiangXiPublic 每 30 分钟 new BaseExecute().Execute()，
// 注释"向服务器发送"）写出：本店的江西公安接口开着时，向它发一次报告事件（037 的 JiangXi.API.report；requestReport 没有字段），
// 取接口设置的写法照 003 CheckInNewVM.UploadJiangXiPublic。原类是否还上传别的数据无从得知。
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model;

namespace Common.Public
{
    /// <summary>
    /// 定时向公安接口发送
    /// </summary>
    public class BaseExecute
    {
        public void Execute()
        {
            string hotelcode = User.GetHotel().HotelCode;
            // This takes two lookups: first the config name held for this hotel, then the config
            // fetched by that name and the hotel code.
            var policetype = HotelConnect.Getconfig(HotelConnect.GetHaveconfigName(hotelcode), hotelcode);
            // A report goes out only when that config exists, is open and names the Jiangxi police
            // interface; otherwise Execute returns without sending.
            if (policetype != null && policetype.IsOpen == true && policetype.TypeName == "江西公安接口")
            {
                new API().report(policetype, new requestReport());
            }
        }
    }
}
