using MELREVIO.Server.NewModel.ApiPolice;
using System.Collections.Generic;
using System.ServiceModel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// IPoliceServices 的摘要说明
    /// </summary>
    [ServiceContract]
    public interface IPoliceService
    {
        /// <summary>
        /// 获取可选择公安类型
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<string> GetGongAnTypes();

        /// <summary>
        /// 保存公安配置
        /// </summary>
        /// <param name="policetype"></param>
        /// <param name="hotelcode"></param>
        /// <param name="apipoliceconfig"></param>
        /// <returns></returns>
        [OperationContract]
        bool Setconfig(string policetype, string hotelcode, ApiPoliceType apipoliceconfig);

        /// <summary>
        /// 获取公安配置
        /// </summary>
        /// <param name="policetype"></param>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        ApiPoliceType Getconfig(string policetype, string hotelcode);

        #region 经纬度
        /// <summary>
        /// 发送客户信息
        /// </summary>
        /// <param name="configs"></param>
        /// <param name="hotelcode"></param>
        /// <param name="guests"></param>
        [OperationContract]
        void sendGuestinfo(ApiPoliceType configs, string hotelcode, PoliceGuest guests);
        /// <summary>
        /// 取消离店
        /// </summary>
        /// <param name="guests"></param>
        [OperationContract]
        void sendCancleCheckOutInfo(ApiPoliceType configs, string hotelcode, PoliceGuest guests);
        /// <summary>
        /// 发送离店接口
        /// </summary>
        /// <param name="guests"></param>
        [OperationContract]
        void sendCheckOutInfo(ApiPoliceType configs, string hotelcode, PoliceGuest guests);
        /// <summary>
        /// 获取已设置过的公安
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        string GetHaveconfigName(string hotelcode);
        #endregion

    }
}
