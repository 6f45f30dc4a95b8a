using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// WCF contract for system constants. The warehouse methods below take no arguments and return
    /// only a bool, so every input they use is chosen on the server side.
    /// </summary>
    [ServiceContract]
    public interface ISysConstantService
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="hSys"></param>
        /// <returns></returns>
        [OperationContract]
        List<THSysConstant> SearchHSysConstants(THSysConstant hSys);

        /// <summary>
        /// Uses the same filter model and return type as SearchHSysConstants, so a caller can
        /// switch between the two without changing its code.
        /// </summary>
        [OperationContract]
        List<THSysConstant> SearchHSysConstantsNew(THSysConstant hSys);

        /// <summary>
        /// Uses the same filter model and return type as SearchHSysConstants.
        /// </summary>
        [OperationContract]
        List<THSysConstant> LS_SearchHSysConstants(THSysConstant hSys);
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="hSys"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHSysConstant(THSysConstant hSys);

        /// <summary>
        /// Takes the whole list in one call, so every changed constant travels in a single request;
        /// the single bool result cannot show which entry failed.
        /// </summary>
        [OperationContract]
        bool BatchUpdateHSysConstant(List<THSysConstant> hSys);


        /// <summary>
        /// 库房设置
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool HousekeepingSet();

        /// <summary>
        /// 查询库房
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool SearchHouseSet();

        /// <summary>
        /// 库房条形码生成开关开启
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool HouseTx();

        /// <summary>
        /// 库房期初参数修改入库
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool WhouseZero();


        /// <summary>
        /// 接待单位参数查询库存开启
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool WhouseReception();
    }
}
