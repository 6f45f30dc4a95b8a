using System.ServiceModel;
using System.Collections.Generic;

using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Common;
using ALMERO.SvcModel;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// 早餐券
    /// </summary>
    [ServiceContract]
    public interface IBreakFastService
    {
        /// <summary>
        /// 发放早餐券（入住时发）
        /// </summary>
        /// <param name="tuoder"></param>
        /// <param name="ischange"></param>
        /// <param name="oldroomno"></param>
        /// <param name="userId">操作员名称</param>
        /// <param name="IsProject">按项目(true)or按照房间（false）</param>
        /// <param name="tubreakfast">早餐券信息</param>
        /// <param name="IsAutoAddRoomPrice">是否自动添加房价</param>
        /// <returns></returns>
        [OperationContract]
        string SendBreakFast(TUOrder tuorder, bool ischange, string oldroomno, string userId, TUBreakfastVoucher tubreakfast = null, bool IsAutoAddRoomPrice = false);

        /// <summary>
        /// 回收早餐券
        /// </summary>
        /// <param name="tuoder">订单信息</param>
        /// <returns></returns>
        [OperationContract]
        string RecoveryBreakFast(TUOrder tuorder);


        /// <summary>
        /// 作废早餐券
        /// </summary>
        /// <param name="orderno">订单编号</param>
        /// <param name="oldroomno">房间编号</param>
        /// <returns></returns>
        [OperationContract]
        string AbandonedBreakFast(string orderno, string oldroomno, string remark, string hotelcode, string newRoomNo, decimal _NewPrice); 


        /// <summary>
        /// 早餐券日结查询
        /// </summary>
        /// <param name="rip">reportInPutPar</param>
        /// <returns></returns>
        [OperationContract]
        IList<BreakFastDayReport> SelectBreakFastDayReport(ReportInPutPar rip);

        
    }
}
