using MELREVIO.Server.Models.Hotel;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 重建业务字典服务接口
    /// </summary>
    [ServiceContract]
    public interface ISysHzService
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="hSys"></param>
        /// <returns></returns>
        [OperationContract]
        List<THSysHz> SearchHSysHz(THSysHz hSys);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="hSys"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHSysHz(THSysHz hSys);

        /// <summary>
        /// 搜索所有表名
        /// </summary>
        /// <param name="hsys"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SearchAllTableName(THSysHz hsys);

        /// <summary>
        /// 初始化重建业务字典
        /// </summary>
        /// <param name="hSysHz"></param>
        /// <param name="Businesstype"></param>
        /// <returns></returns>
        [OperationContract]
        bool InitGetTable(string hSysHz, string Businesstype);
        /// <summary>
        /// 重建数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool BackUp();
        /// <summary>
        /// 备份
        /// </summary>
        /// <param name="baks"></param>
        /// <returns></returns>
        [OperationContract]
        bool BackUps(BackUpdata baks);
        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="baks"></param>
        /// <returns></returns>
        [OperationContract]
        bool OutBackUps(BackUpdata baks);

        /// <summary>
        /// 根据根据酒店编码查询出当前酒店编码下列名
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SearchCloumnByHotelCode(string tablename);

        /// <summary>
        /// 初始化重建接待单位业务字典
        /// </summary>
        /// <param name="name"></param>
        /// <param name="busininetype"></param>
        /// <returns></returns>
        [OperationContract]
        bool InitGetTables(THSysHz name, string busininetype);

    }
}
