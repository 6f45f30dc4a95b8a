using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.User;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 业主房源关联
    /// </summary>
    [ServiceContract]
    public interface IROwnerRelatedRoomService
    {
        /// <summary>
        /// 根据条件查询业主房源关联
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        [OperationContract]
        TROwnerRelatedRoom SearchTROwnerRelatedRoom(TROwnerRelatedRoom orr);

        /// <summary>
        /// 固定页查询
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        [OperationContract]
        List<TROwnerRelatedRoom> SearchTROwnerRelatedRoomPage(TROwnerRelatedRoom orr, PageUtil pageUtil);

        /// <summary>
        /// 查询业主分账报表
        /// </summary>
        /// <param name="ord"></param>
        /// <returns></returns>
        [OperationContract]
        List<OwnerRoomDivideRpt> SearchOwnerRoomDivideRpt(OwnerRoomDivideRpt ord);

        /// <summary>
        /// 根据条件删除业主房源关联
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        [OperationContract]
        Boolean DeleteTROwnerRelatedRoom(TROwnerRelatedRoom orr);

        /// <summary>
        /// 根据条件修改业主房源关联
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        [OperationContract]
        Boolean UpdateTROwnerRelatedRoomById(TROwnerRelatedRoom orr);

        /// <summary>
        /// 根据条件修改业主房源关联
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        [OperationContract]
        Boolean UpdateTROwnerRelatedRoomByCode(TROwnerRelatedRoom orr);

        /// <summary>
        /// 新增业主房源关联
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        [OperationContract]
        Boolean SaveUTROwnerRelatedRoom(TROwnerRelatedRoom orr);

        /// <summary>
        /// 业主及房源的保存<------编辑和新增基本都用这个
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="o"></param>
        /// <param name="isAdd"></param>
        /// <returns>操作结果</returns>
        [OperationContract]
        string SaveOwnerAndRoom(TUOwner owner,
                                                                        List<TROwnerRelatedRoom> orrList, Boolean isAdd);

        /// <summary>
        /// 查询可用房间
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        [OperationContract]
        List<TROwnerRelatedRoom> SearchRoomForOwnerSelect(TROwnerRelatedRoom orr);

        /// <summary>
        /// 固定页查询
        /// </summary>
        [OperationContract]
        Page<TRWaterElectricGas> SearchTRWaterElectricGasPage(TRWaterElectricGas weg, PageUtil pageUtil);

        /// <summary>
        /// 根据条件删除水电气
        /// </summary>
        [OperationContract]
        Boolean DeleteTRWaterElectricGas(TRWaterElectricGas weg);

        /// <summary>
        /// 修改水电气
        /// </summary>
        [OperationContract]
        Boolean UpdateTRWaterElectricGas(TRWaterElectricGas weg);

        /// <summary>
        /// 保存水电气
        /// </summary>
        [OperationContract]
        Boolean SaveTRWaterElectricGas(TRWaterElectricGas weg);
    }
}
