using System;
using System.ServiceModel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 骞冲彴鐨勬湇鍔°€傛湇鍔＄殑鏂瑰紡鍙彲浠ュ垎涓轰釜鍒悊璁鸿{{浜哄憳APP锛屾湁鐘舵€佺殑鏈嶅姟}}锛屽叕鍏遍儴鍒嗕娇鐢ㄧ殑鏄棤鐘舵€佹湇鍔°€?
    /// 濡傚湪HOTEL鍚冮场鍏憡鏍忎腑锛岄渶瑕佷娇鐢ㄦ湇鍔″櫒鐨勫綋鍓嶇郴缁熸椂闂? 浠ヤ究鐨勬椂鍊欏彲浠ュ仛鍒锋柊銆傝繖灏辨槸鍏ㄥ眬鐨勬棤鐘舵€佹湇鍔°€?
    /// </summary>
    [ServiceContract]
    public interface IGetServerTime
    {
        /// <summary>
        /// 鑾峰彇鏈嶅姟鍣ㄥ綋鍓嶆椂闂达紝鍙敤浜庡埛鏂?
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DateTime GetDateTime();
    }
}
