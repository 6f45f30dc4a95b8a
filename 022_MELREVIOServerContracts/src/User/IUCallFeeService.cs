using System.ServiceModel;

using System.Collections.Generic;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.Models.Utils;
using System.Collections;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// 加收管理
    /// </summary>
    [ServiceContract]
    public interface IUCallFeeService
    {
        /// <summary>
        /// Returns one TUCallFee for a Hashtable filter. The filter keys and values are untyped, so
        /// the server decides which keys it honours.
        /// </summary>
        [OperationContract]
        TUCallFee SelectUCallFee(Hashtable callfee);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="callfee"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUCallFee> SearchUCallFee(Hashtable callfee, PageUtil pageUtil);

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int DeleteUCallFee(TUCallFee callfee);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="callfee"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateUCallFee(TUCallFee callfee);

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="callfee"></param>
        /// <returns></returns>
        [OperationContract]
        long InsertUCallFee(TUCallFee callfee);

        /// <summary>
        /// Surcharge settings are kept apart from the surcharge records. This call returns one
        /// setting for the filter.
        /// </summary>
        [OperationContract]
        TUCallFeeSetting SelectCallFeeSetting(Hashtable callfeesetting);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="callfeesetting"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUCallFeeSetting> SearchCallFeeSetting(Hashtable callfeesetting, PageUtil pageUtil);

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int DeleteCallFeeSetting(TUCallFeeSetting callfeesetting);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="callfeesetting"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateCallFeeSetting(TUCallFeeSetting callfeesetting);

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="callfeesetting"></param>
        /// <returns></returns>
        [OperationContract]
        long InsertCallFeeSetting(TUCallFeeSetting callfeesetting);

        /// <summary>
        /// 插入批量加收信息
        /// </summary>
        /// <param name="callfee">列表</param>
        /// <returns>插入结果</returns>
        [OperationContract]
        long InsertUCallFeeBatch(List<TUCallFee> callfee);

        /// <summary>
        /// 查询直销房费加收报表信息
        /// </summary>
        /// <param name="callfee">条件列表</param>
        /// <param name="pageUtil">分页条件</param>
        /// <returns>直销房费加收报表信息制定格式</returns>
        [OperationContract]
        Page<Hashtable> SelectTUCallFeeForPage(Hashtable callfee, PageUtil pageUtil);

        /// <summary>
        /// 查询加收设置列表
        /// </summary>
        /// <param name="callfeesetting">条件列表</param>
        /// <returns>查询结果</returns>
        [OperationContract]
        List<TUCallFeeSetting> SearchCallFeeSettingForList(Hashtable callfeesetting);

        /// <summary>
        /// 只获取租房加收信息
        /// </summary>
        /// <param name="callfee">入参信息</param>
        /// <returns>查询结果</returns>
        [OperationContract]
        List<TUCallFee> SearchUCallFeeForRpt(Hashtable callfee);
    }
}
