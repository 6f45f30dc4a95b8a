using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.User;
using ALMERO.SvcModel.Member;
namespace MELREVIO.Server.Contracts.User
{
    /** 
	*会员类型，用于划分不同类型会员 
	*/
    [ServiceContract()]
    public interface IUMemberTypeService
    {


        /// <summary>
        /// “实体”集合查询方式
        /// </summary>
        /// <param name="uMemberType">会员类型表</param>
        /// <returns></returns>
        [OperationContract()]
        List<TUMemberType> SearchUMemberType(TUMemberType uMemberType);

        /// <summary>
        /// “实体”集合查询方式
        /// </summary>
        /// <param name="uMemberType">会员类型表</param>
        /// <returns></returns>
        [OperationContract()]
        List<TUMemberType> LS_SearchUMemberType(TUMemberType uMemberType);

        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="uMemberType">会员类型表</param>
        /// <returns></returns>
        [OperationContract()]
        string DeleteUMemberType(TUMemberType uMemberType);


        ///<summary>
        ///这方法将对实体的主键进行检查，若存在则更新，否则新增
        ///</summary>
        ///<param name="uMemberType">会员类型表</param>
        ///<returns>成功返回true</returns>
        [OperationContract]
        string UpdateorAddUMemberType(TUMemberType uMemberType);


        /// <summary>
        /// 查询主体为界面数据的列表
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> QueryUMemberType(TUMemberType uMemberType);

        /// <summary>
        /// 根据门店+客人类型+房价类型查询顾客积分百分比
        /// </summary>
        /// <param name="hashtable">hotelCode门店编码,paymentId客人类型id、rchannelId房价类型id</param>
        /// <returns></returns>
        [OperationContract()]
        List<Hashtable> SelectTUMemberType_qly(Hashtable hashtable);

        /// <summary>
        /// 根据门店+客人类型+房型查询小时房价
        /// </summary>
        /// <param name="hashtable">hotelCode门店编码,paymentId客人类型id、roomType房型</param>
        /// <returns></returns>
        [OperationContract()]
        List<Hashtable> SelectTRHourRoomPrice_qly(Hashtable hashtable);

        /// <summary>
        /// 根据门店+客人类型+房型查询特殊房价
        /// </summary>
        /// <param name="hashtable">hotelCode门店编码,paymentId客人类型id、roomType房型</param>
        /// <returns></returns>
        [OperationContract()]
        List<Hashtable> SelectTRSpecialRoomPrice_qly(Hashtable hashtable);


        /// <summary>
        /// 保存客户和使用房间号之间的兴趣爱好
        ///  mim中property :：编码的多种属性（例如早餐类型的编码（DYLX）和属性值(ZFY),也可以是客户ID（属性DKHID），根据属性值的不同，做的保存不同）    
        ///  mim中values  :: 多个属性所对应的值   
        /// </summary>
        /// <param name="mim"></param>
        /// <returns></returns>
        [OperationContract()]
        string UpdateorAddMemberInterestModel(MemberInterestModel mim);

        /// <summary>
        /// 拿到客户和使用房间号之间的兴趣爱好
        /// </summary>
        /// <param name="mim"></param>
        /// <returns></returns>
        [OperationContract()]
        MemberInterestModel GetMemberInterestModel(MemberInterestModel mim);
    }
}
