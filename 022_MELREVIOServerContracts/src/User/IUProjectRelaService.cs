using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.User
{
    /** 
    *项目与订单流水关联关系 
    */
    [ServiceContract()]
    public interface IUProjectRelaService
    {

        /// <summary>
        /// “实体”集合查询方式
        /// </summary>
        /// <param name="uProjectRela">项目与订单流水关联关系</param>
        /// <returns></returns>
        [OperationContract()]
        List<TUProjectRela> SearchUProjectRela(TUProjectRela uProjectRela);

        /// <summary>
        /// 查询主体为界面数据的列表
        /// </summary>
        /// <param name="uProjectRela">项目与订单流水关联关系</param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> QueryUProjectRela(TUProjectRela uProjectRela);

        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="uProjectRela">项目与订单流水关联关系</param>
        /// <returns></returns>
        [OperationContract()]
        bool DeleteUProjectRela(TUProjectRela uProjectRela);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="uProjectRela">项目与订单流水关联关系</param>
        /// <returns></returns>
        [OperationContract()]
        bool UpdateUProjectRela(TUProjectRela uProjectRela);

        /// <summary>
        /// 保存一个实体，主键为自动生成
        /// </summary>
        /// <param name="uProjectRela">项目与订单流水关联关系</param>
        /// <returns></returns>
        [OperationContract()]
        bool SaveUProjectRela(TUProjectRela uProjectRela);
    }
}
