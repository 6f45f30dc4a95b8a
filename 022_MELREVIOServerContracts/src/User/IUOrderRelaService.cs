using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.Hotel;


namespace MELREVIO.Server.Contracts.User
{
    /** 
	*关联单
	*/
    [ServiceContract()]
    public interface IUOrderRelaService
    {
        /// <summary>
        /// Takes the rela entity as the search condition and returns untyped rows. Callers read
        /// results by Hashtable key, so renaming a column in the query breaks them without a
        /// compile error.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SearchOrderByRelaCode(TUOrderRela uOrderRela);


        /// <summary>
        /// 帐页-查帐户其他明细
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SearchUAccountOtherDeatil(TUOrderRela uOrderRela);

        /// <summary>
        /// Same input and output shape as SearchOrderByRelaCode, but for history records. The rows
        /// are Hashtables, so the keys form an implicit contract with callers.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SearchUHistoryRelaCode(TUOrderRela uOrderRela);
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        [OperationContract()]
        List<TUOrderRela> SearchUOrderRela(TUOrderRela uOrderRela);



        /// <summary>
        /// 快捷查房/入住信息查询
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="pageUtil"></param>
        /// <returns>入住信息</returns>
        [OperationContract]
        Page<Hashtable> QueryCheckinFeat(TUOrderRela uOrderRela, PageUtil pageUtil);



        /// <summary>
        /// 搜索住客单
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<Hashtable> QueryUOrderRela(TUOrderRela uOrderRela, PageUtil pageUtil);

        /// <summary>
        /// 搜索帐页，比QueryUOrderRela多了帐页所需要的大量数据
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<Hashtable> QueryUOrderRelaAcc(TUOrderRela uOrderRela, PageUtil pageUtil, DateTime? accountTime);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        [OperationContract()]
        string DeleteUOrderRela(TUOrderRela uOrderRela);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        [OperationContract()]
        string UpdateUOrderRela(TUOrderRela uOrderRela);

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        [OperationContract()]
        string SaveUOrderRela(TUOrderRela uOrderRela);


        /// <summary>
        /// 查找帐务金额集合
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        [OperationContract]
        Hashtable GetOrderAccountAggregated(TUOrderRela uOrderRela);

        /// <summary>
        /// 根据房间号，门店，状态进行查询，可以进行分页
        /// </summary>
        /// <param name="uOrderRela">查询对象</param>
        /// <param name="pageUtil">分页</param>
        /// <returns></returns>
        [OperationContract]
        Page<Hashtable> QueryAllTUOrderRela(TUOrderRela uOrderRela, PageUtil pageUtil);


        /// <summary>
        /// 获取某个订单详情
        /// </summary>
        /// <param name="orderNoList">订单号集合</param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> GetNormalTUOrderListByOrderNo(List<string> orderNoList);

        /// <summary>
        /// Same order-number list input as GetNormalTUOrderListByOrderNo, but it returns typed
        /// NormalTUOrderModel objects instead of Hashtables. An empty list is a valid argument at
        /// the contract level.
        /// </summary>
        [OperationContract]
        List<NormalTUOrderModel> GetNormalTUOrderModelList(List<string> orderNoList);

        /// <summary>
        /// 散客预结账
        /// </summary>
        /// <param name="oldOrderRela"></param>
        /// <returns></returns>
        [OperationContract]
        TUOrderRela SaveFCheckOutUOrderRela(TUOrderRela oldOrderRela);

        /// <summary>
        /// 取消散客预结账
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        string CancelCheckOut(string orderNo);

        /// <summary>
        /// Both check-in times are nullable, so callers may leave either bound of the range open.
        /// </summary>
        [OperationContract]
        List<CheckInDetail> GetCheckInDetailByStandCode(DateTime? checkintime, DateTime? checkintime1, string standcode, string hotelcode);

        /// <summary>
        /// 查询可转入单
        /// </summary>
        /// <param name="uOrderRela">查询条件</param>
        /// <param name="pageUtil">分页</param>
        /// <returns></returns>
        [OperationContract]
        Page<Hashtable> SelectCanTransferIntoOrder(TUOrderRela uOrderRela, PageUtil pageUtil);

        /// <summary>
        /// 查询当前订单状态
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        [OperationContract]
        IList<CurrentOrderState> SelectCurrentOrderState(Hashtable hash);

        /// <summary>
        /// 查询联房单的来源
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SelectLfGuestSource(Hashtable hash);

        /// <summary>
        /// 退房后欠款报表
        /// </summary>
        /// <param name="hash">门店,日期(退房日期?),状态</param>
        /// <returns></returns>
        [OperationContract]
        IList<AfterLeaveRpt> QuerySettledAfterLeaveRpt(Hashtable hash);

        /// <summary>
        /// 搜索住客单
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<Hashtable> QueryAllTUOrderRelaOrderByCheckInTime(TUOrderRela uOrderRela, PageUtil pageUtil);

        /// <summary>
        /// 总订单查询的全合计
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        [OperationContract]
        Hashtable OrderQuerySum(TUOrderRela hash);

        /// <summary>
        /// 查询当前订单状态 返回对象
        /// </summary>
        /// <param name="cos"></param>
        /// <returns></returns>
        [OperationContract]
        IList<CurrentOrderState> SelectCurrentOrderState1(CurrentOrderState cos);
        
        /// <summary>
        /// 全国联网查询
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        [OperationContract]
        List<UnionSelection> SearchUnion(Hashtable ht);
    }
}
