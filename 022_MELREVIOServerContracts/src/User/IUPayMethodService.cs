using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.User;

namespace MELREVIO.Server.Contracts.User
{
    ///<summary>
    ///付款方式
    ///</summary>
    [ServiceContract()]
    public interface IUPayMethodService
    {

        /// <summary>
        /// 查询方法
        /// </summary>
        /// <param name="uPayMethod"></param>
        /// <returns></returns>
        [OperationContract()]
        List<TUPayMethod> SearchUPayMethod(TUPayMethod uPayMethod);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="uPayMethod">实体</param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> QueryUPayMethod(TUPayMethod uPayMethod);

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="uPayMethod"></param>
        /// <returns></returns>
        [OperationContract()]
        bool SaveUPayMethod(TUPayMethod uPayMethod);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="uPayMethod"></param>
        /// <returns></returns>
        [OperationContract()]
        bool UpdateUPayMethod(TUPayMethod uPayMethod);


        ///<summary>
        ///这方法将对实体的主键进行检查，若存在则更新，否则新增
        ///</summary>
        ///<param name="obj">待操作的实体</param>
        ///<returns>成功返回true</returns>
        [OperationContract]
        string UpdateorAddUPayMethod(TUPayMethod obj);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="uPayMethod"></param>
        /// <returns></returns>
        [OperationContract()]
        string DeleteUPayMethod(TUPayMethod uPayMethod);
    }
}
