using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.User;

namespace MELREVIO.Server.Contracts.User
{
    ///<summary>
    ///停车信息
    ///</summary>
    [ServiceContract()]
    public interface IUParkingManagementService
    {
        #region 查询
        /// <summary>
        /// 查询停车信息“实体”集合
        /// </summary>
        /// <param name="ParkingManagementModel">停车信息</param>
        /// <returns></returns>
        [OperationContract()]
        List<TUParkingManagement> SearchParkingManagement(TUParkingManagement ParkingManagementModel);

        /// <summary>
        /// 查询停车信息（分页）
        /// </summary>
        /// <param name="ParkingManagementModel">查询实体</param>
        /// <param name="page">分页实体</param>
        /// <returns></returns>
        [OperationContract()]
        Page<TUParkingManagement> SearchParkingManagementPage(TUParkingManagement ParkingManagementModel, PageUtil page);

        /// <summary>
        /// 删除停车信息
        /// </summary>
        /// <param name="ParkingManagementModel">删除实体</param>
        /// <returns></returns>
        [OperationContract()]
        bool DeleteParkingManagement(TUParkingManagement ParkingManagementModel);

        /// <summary>
        /// 修改停车信息
        /// </summary>
        /// <param name="ParkingManagementModel">修改实体</param>
        /// <returns></returns>
        [OperationContract()]
        bool UpdateParkingManagement(TUParkingManagement ParkingManagementModel);

        /// <summary>
        /// 保存停车信息
        /// </summary>
        /// <param name="ParkingManagementModel">保存实体</param>
        /// <returns></returns>
        [OperationContract()]
        bool SaveParkingManagement(TUParkingManagement ParkingManagementModel);

        /// <summary>
        /// 保存停车信息（包含账务信息，无操作提示）
        /// </summary>
        /// <param name="ParkingManagementModel">保存实体</param>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract()]
        bool SaveParkingManagementByAutoInAccount(TUParkingManagement ParkingManagementModel, THAccounts hAccounts);
        #endregion

        #region 增加
        /// <summary>
        /// 保存临时客人信息（包含现金账务信息）
        /// </summary>
        /// <param name="hAccountslist"></param>
        /// <param name="flag"></param>
        /// <param name="orderNo"></param>
        /// <param name="tuBreakFast"></param>
        /// <param name="pm">保存实体</param>
        /// <returns></returns>
        [OperationContract()]
        string SaveTemporaryByAddParkingRecord(List<THAccounts> hAccountslist, string flag, string orderNo, List<TUBreakfastVoucher> tuBreakFast = null, TUParkingManagement pm = null);
        #endregion

        /// <summary>
        /// 查询住客进行预约分页显示
        /// </summary>
        /// <param name="LivingGuestModel">预约查询实体</param>
        /// <param name="page">分页</param>
        /// <returns>客户信息分页</returns>
        [OperationContract()]
        Page<LivingGuest> SearchLivingGuestListPage(LivingGuest LivingGuestModel, PageUtil page);

        /// <summary>
        /// 查询某次停车订单明细（传入某个车牌、或者车牌+开始时间）
        /// </summary>
        /// <param name="wParkingLots"></param>
        /// <returns>停车订单明细</returns>
        [OperationContract]
        List<TWParkingLots> SearchTWParkingLots(TWParkingLots wParkingLots);

        /// <summary>
        /// 保存停车订单明细（保存某在场车辆的所有草稿单，存储单号、已停时长等）
        /// </summary>
        /// <param name="wParkingLots"></param>
        /// <returns>布尔值判断保存成功与否</returns>
        [OperationContract]
        bool SaveTWParkingLots(TWParkingLots wParkingLots);




        #region 未备注
        /// <summary>
        /// 续订时 更新停车信息表
        /// </summary>
        /// <param name="ParkingManagementModel"></param>
        /// <returns></returns>
        [OperationContract()]
        bool UpdateParkingManagementByReNew(TUParkingManagement ParkingManagementModel);
        /// <summary>
        /// 查询船位续订信息
        /// </summary>
        /// <param name="ParkingManagementModel"></param>
        /// <returns></returns>
        [OperationContract()]
        List<TUParkingManagement> SearchParkingManagementRenewInfo(TUParkingManagement ParkingManagementModel);


        #endregion
    }
}
