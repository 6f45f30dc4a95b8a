using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.User;

namespace MELREVIO.Server.Contracts.User
{
    ///<summary>
    ///协议价格
    ///</summary>
    [ServiceContract()]
    public interface IUProtocolPriceService
    {


        /// <summary>
        /// “实体”集合查询方式
        /// </summary>
        /// <param name="uProtocolPrice">协议价格</param>
        /// <returns></returns>
        [OperationContract()]
        List<TUProtocolPrice> SearchUProtocolPrice(TUProtocolPrice uProtocolPrice);

        /// <summary>
        /// 查询主体为界面数据的列表
        /// </summary>
        /// <param name="uProtocolPrice">协议价格</param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> QueryUProtocolPrice(TUProtocolPrice uProtocolPrice);

        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="uProtocolPrice">协议价格</param>
        /// <returns></returns>
        [OperationContract()]
        string DeleteUProtocolPrice(TUProtocolPrice uProtocolPrice);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="uProtocolPrice">协议价格</param>
        /// <returns></returns>
        [OperationContract()]
        bool UpdateUProtocolPrice(TUProtocolPrice uProtocolPrice);

        /// <summary>
        /// 保存一个实体，主键为自动生成
        /// </summary>
        /// <param name="uProtocolPrice">协议价格</param>
        /// <returns></returns>
        [OperationContract()]
        bool SaveUProtocolPrice(TUProtocolPrice uProtocolPrice);



        ///<summary>
        ///这方法将对实体的主键进行检查，若存在则更新，否则新增
        ///</summary>
        ///<param name="obj">待操作的实体</param>
        ///<returns>成功则返回changed 失败返回null</returns>
        [OperationContract]
        string UpdateorAddUProtocolPrice(TUProtocolPrice obj);
    }
}
