using System;
using System.ServiceModel;

namespace MELREVIO.Server.Contracts.BusinessReport
{
    /// <summary>
    /// Most operations take the hotel code as a parameter; GenerateBusinessRept takes none.
    /// </summary>
    [ServiceContract]
    public interface IGenerateBusinessReptSer
    {
        /// <summary>
        /// 产生营业报表数据
        /// </summary>
        [OperationContract]
        void GenerateBusinessRept();

        /// <summary>
        /// 产生营业分班报表数据
        /// </summary>
        /// <param name="hotelCode">酒店代码</param>
        [OperationContract]
        void GenerateBusinessReptByShift(string hotelCode);

        /// <summary>
        /// 产生营业分班报表数据
        /// </summary>
        /// <param name="hotelCode">酒店代码</param>
        /// <param name="siteCode">餐厅代码</param>
        [OperationContract]
        void GenerateBusinessReptByShiftBySiteCode(string hotelCode,string siteCode);

        /// <summary>
        /// 获取生成营业报表开始日期时间
        /// </summary>
        /// <param name="hotelCode">酒店代码</param>
        /// <returns>时间</returns>
        [OperationContract]
        DateTime GetBusinessBeginDateTime(string hotelCode);

        /// <summary>
        /// 产生营业报表数据(指定营业日期)
        /// </summary>
        /// <param name="hotelCode">酒店代码</param>
        /// <param name="hotelDate">营业日期</param>
        [OperationContract]
        void GenerateBusinessRptByHotelCode(string hotelCode, DateTime hotelDate);

        /// <summary>
        /// 重新计算营业报表
        /// </summary>
        /// <param name="beginDateTime">开始日期</param>
        /// <param name="endDateTime">结束日期</param>
        [OperationContract]
        void ProcessData(DateTime beginDateTime, DateTime endDateTime, string hotelcode);

        /// <summary>
        /// 重新计算营业报表 餐饮分析
        /// </summary>
        /// <param name="beginDateTime">开始日期</param>
        /// <param name="endDateTime">结束日期</param>
        /// <param name="siteCode">餐厅代码</param>
        [OperationContract]
        void CateringProcessData(DateTime beginDateTime, DateTime endDateTime, string hotelcode, string siteCode);
        #region 分析报表创建
        /// <summary>
        /// 得到最早建立时间点
        /// </summary>
        [OperationContract]
        DateTime GetAnalysisByGuestDateTime(string hotelCode);
        /// <summary>
        /// 建立分析因素报表
        /// </summary>
        [OperationContract]
        void MakeAnalysisByGuestData(DateTime beginDatetime, DateTime endDatetime, string hotelcode);
        /// <summary>
        /// 建立分析标准键值从信息
        /// </summary>
        [OperationContract]
        void MakeAnalysisByStandandData(DateTime beginDatetime, DateTime endDatetime, string hotelcode);
        /// <summary>
        /// 建立分析房型及房类信息
        /// </summary>
        [OperationContract]
        void MakeAnalysisByRoomDate(DateTime beginDatetime, DateTime endDatetime, string hotelcode); 
        #endregion

    }
}
