/*
 * Starts or stops the shared ThreeCJ socket from a TelSystem record and sends each received
 * message and hotel code to ThreeCJ.SaveTelFeeData through a ReceiveMsgCallBack. Setting
 * configures and starts the socket only when the type is ThreeCJ, IsOpen or IsWakeUpOpen is set,
 * and ThreeCJSocket.clientSocket is still null. When the type differs, or neither flag is set, it
 * calls ThreeCJSocket.dispose.
 */
using Common.TelephoneFee.Sockets;
using Common.TelephoneFee.TelFee.Product;
using MELREVIO.Server.NewModel.Common;

namespace Common.TelephoneFee.Util
{
    public class CustomSetting
    {
        // 回调函数传递任务完成消息
        private ReceiveMsg.ReceiveMsgCallBack myDelegate;

        /// <summary>
        /// One ThreeCJ instance per CustomSetting; every message routed through TelBll is saved
        /// through it.
        /// </summary>
        ThreeCJ cj = new ThreeCJ();
		
        private void TelBll(string msg, string hotelcode)
        {
            cj.SaveTelFeeData(msg, hotelcode);
        }

        public void Setting(TelSystem XZSystem)
        {
            if (XZSystem.TypeName == "ThreeCJ")//设备类型三层接口
            {
                if (XZSystem.IsOpen || XZSystem.IsWakeUpOpen)//开启
                {
                    // If the client socket already exists, the branch is skipped, so a changed IP,
                    // port or hotel code is not applied on this call.
                    if (ThreeCJSocket.clientSocket == null)//对象未实例化
                    {
                        myDelegate = new ReceiveMsg.ReceiveMsgCallBack(TelBll);

                        ThreeCJSocket._ip = XZSystem.Ip;//服务器IP
                        ThreeCJSocket._port = XZSystem.Port;//服务器端口
						ThreeCJSocket._hotelcode = XZSystem.HotelCode;//酒店编号
						ThreeCJSocket._receiveCallBack = myDelegate;
                        ThreeCJSocket.Start();//开启Socket
                    }
                }
                else//未开启
                {
                    ThreeCJSocket.dispose();
                }
            }
            else//不是三层接口
            {
                ThreeCJSocket.dispose();
            }
        }
    }
}
