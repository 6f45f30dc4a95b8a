// 补写：首次提交缺少 Common.Control.HousekeepSetControl 与 ThirdMember，按调用方（各模块与 040 的消息提示）写出。
// 各模块以 HousekeepSetControl.HousekeepingSet()、SearchHouseSet() 读服务端的两项系统开关
// （041 的 HotelConnect 同名方法），040 收到通知、预订、房态与叫醒消息时以 MsgTx() 响提示音
// （开关为 HotelConnect.HouseTx()，铃声与 036 的 BoxRemindingSetControl.MsgTx 同为程序目录下 File\msg.wav）；
// ThirdMember.SetThirdMember() 为是否接第三方会员（HotelConnect.IsSetThirdMember()）。
// 补写：SameRoomControl()（同一证件只能入住一间房），按调用方（003 CheckInNewVM.GetSameControl / GetSameControlagain）写出；
// 服务端没有这一开关的专用契约，照 038 StorageTimeFuntion.CheckGlobalSetting 读系统参数，"1" 为开启；参数代码无从得知，C_TZJYJF 为补写时所取。
using System;
using System.IO;
using System.Linq;
using System.Media;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;

namespace Common.Control
{
    /// <summary>
    /// 系统开关与消息提示音
    /// </summary>
    public class HousekeepSetControl
    {
        public static bool HousekeepingSet()
        {
            return ServiceConnect.HotelConnect.HousekeepingSet();
        }

        public static bool SearchHouseSet()
        {
            return ServiceConnect.HotelConnect.SearchHouseSet();
        }

        /// <summary>
        /// 同一证件只能入住一间房
        /// </summary>
        public static bool SameRoomControl()
        {
            THSysConstant constant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "C_TZJYJF" }).FirstOrDefault();
            return constant != null && constant.FirstValue == "1";
        }

        /// <summary>
        /// 消息提醒：开关开启时播放 File\msg.wav
        /// </summary>
        public static void MsgTx()
        {
            string wavFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\File\\msg.wav";
            if (!File.Exists(wavFile))
            {
                throw new Exception("不存在消息提醒铃声msg.wav文件");
            }
            if (ServiceConnect.HotelConnect.HouseTx())
            {
                SoundPlayer player = new SoundPlayer();
                player.SoundLocation = wavFile;
                player.LoadAsync();
                if (player.IsLoadCompleted)
                {
                    player.Play();
                }
            }
        }
    }

    /// <summary>
    /// 第三方会员
    /// </summary>
    public class ThirdMember
    {
        /// <summary>
        /// 是否启用第三方会员接口
        /// </summary>
        public static bool SetThirdMember()
        {
            return ServiceConnect.HotelConnect.IsSetThirdMember();
        }
    }
}
