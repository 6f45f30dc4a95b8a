using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.BussinessModel.Guest;

namespace MELREVIO.Server.Contracts.User
{
    /** 
	*订单单
	*/
    [ServiceContract()]
    public interface IUOrderService
    {


        /// <summary>
        /// 返回需要的帐务金额
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SearchAllOrderRela(TUOrder uOrder);



        /// <summary>
        /// 搜索订单列表
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        List<TUOrder> SearchUOrder(TUOrder uOrder);

        /// <summary>
        /// 搜索订单列表，带分页
        /// </summary>
        /// <param name="uOrder"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract()]
        Page<TUOrder> SearchUOrderPage(TUOrder uOrder, PageUtil pageUtil);


        /// <summary>
        /// Same signature as SearchUOrder, exposed as a separate operation. The operation name is
        /// what WCF dispatches on, so the two cannot be merged without breaking clients.
        /// </summary>
        [OperationContract()]
        List<TUOrder> LS_SearchUOrder(TUOrder uOrder);


        /// <summary>
        /// 查询主体为界面数据的列表
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> QueryUOrder(TUOrder uOrder);

        /// <summary>
        /// 帐页-查帐户其他明细
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract]
        Page<Hashtable> QueryUOrderAcc(TUOrder uOrder, PageUtil pageUtil);


        /// <summary>
        /// The two booleans let a caller ask for the list, the summary, or both in one round trip.
        /// The return type is always a Page of GuestBalanceModel, even when only the summary is
        /// requested.
        /// </summary>
        [OperationContract]
        Page<GuestBalanceModel> QueryGuestBalanceAcc(TUOrder uOrder, PageUtil pageUtil, bool QueryList, bool QuerySumary);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        string DeleteUOrder(TUOrder uOrder);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        string UpdateUOrder(TUOrder uOrder);

        /// <summary>
        /// 作业调度更新退房信息
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        string UpdateUOrderJob(TUOrder uOrder, string HotelCode);

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        string SaveUOrder(TUOrder uOrder);



        ///<summary>
        ///这方法将对实体的主键进行检查，若存在则更新，否则新增
        ///</summary>
        ///<param name="obj"></param>
        ///<returns>成功则返回changed 失败返回null</returns>
        [OperationContract]
        string UpdateorAddUOrder(TUOrder obj);

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="uOrder">uOrder的OrderNo</param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> SearchOrderInfo(TUOrder uOrder);


        /// <summary>
        /// 分页搜索订单列表
        /// </summary>
        /// <param name="uOrder"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract()]
        Page<Hashtable> SearchAllOrderPage(TUOrder uOrder, PageUtil pageUtil);


        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="uOrder">uOrder的OrderNo</param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> SearchOrderByOrderRela(TUOrder uOrder);

        /// <summary>
        /// 修改订单有无早
        /// </summary>
        /// <param name="uOrder">uOrder的OrderNo，HaveBreakfast</param>
        /// <returns></returns>
        [OperationContract()]
        string SetOrderByAl(TUOrder uOrder);


        /// <summary>
        /// 转房间，生成流水记录，并修改订单的房型价格
        /// </summary>
        /// <param name="uOrder">原来订单的订单号，OldRoomType原房型、OldRoomPrice原房价,选中的房型、房价，房间号，操作员</param>
        /// <returns></returns>
        [OperationContract()]
        bool ChangeInStandard(TUOrder uOrder);

        /// <summary>
        /// 转房间，生成流水记录，并修改订单的房型价格
        /// </summary>
        /// <param name="uOrder">原来订单的订单号，OldRoomType原房型、OldRoomPrice原房价,选中的房型、房价，房间号，操作员</param>
        /// <returns></returns>
        [OperationContract()]
        bool ChangeInStandardNew(TUOrder uOrder, List<THLiveOrderPrice> thopList);

        /// <summary>
        /// 根据房型查询在住房间
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> SelectYLRoom(TUOrder uOrder);

        /// <summary>
        /// 查询今日离店并且客人状态是在住的订单
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<TodayYLOrder> SelectTodayYLOrder(TUOrder uOrder);

        /// <summary>
        /// 查询今日离店并且客人状态是离店的订单
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<FJOrderModel> SelectFjOrder(TUOrder uOrder);
        
        /// <summary>
        /// 查询按房型分组的开房信息
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<CheckInOrderTotal> SelectCheckInOrderTotal(TUOrder uOrder);
        /// <summary>
        /// 根据房间查询联房客人
        /// </summary>
        /// <param name="relano"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<TuGuestByRoom> GetGuestInfoByRoom(string relano);

        /// <summary>
        /// 保存联房
        /// </summary>
        /// <param name="mainOrderNo"></param>
        /// <param name="orderNoList"></param>
        /// <param name="oldRoomNoList"></param>
        /// <returns></returns>
        [OperationContract()]
        string SaveAllianceRoom(string mainOrderNo, List<string> orderNoList, List<string> oldRoomNoList);

        /// <summary>
        /// 联房退出
        /// </summary>
        /// <param name="orderNoList"></param>
        /// <param name="relaCode"></param>
        /// <param name="oldRoomNoList"></param>
        /// <returns></returns>
        [OperationContract()]
        string QuitAlliance(List<string> orderNoList, string relaCode, List<string> oldRoomNoList);

        /// <summary>
        /// 解除联房
        /// </summary>
        /// <param name="relaCode"></param>
        /// <param name="dismissAllianceRoomCodeList"></param>
        /// <returns></returns>
        [OperationContract()]
        string DismissAlliance(string relaCode, List<string> dismissAllianceRoomCodeList);

        /// <summary>
        /// 在住客单设置管房
        /// </summary>
        /// <param name="listorder"></param>
        [OperationContract()]
        void SetRoomManager(List<TUOrder> listorder);


        /// <summary>
        /// 批量在住
        /// </summary>
        /// <param name="listorder"></param>
        [OperationContract]
        string SaveProLived(List<ProliveOrder> listorder, out Dictionary<string, bool> selecttroomtype, out string reultroomtip, out string thirdresult, out List<ProliveOrder> listproorder);

        /// <summary>
        /// Unlike SaveProLived, this reports the deposit amount through a decimal out parameter and
        /// omits the room-type dictionary and room tip. WCF sends out parameters back in the reply
        /// message, so they are available only after the call completes.
        /// </summary>
        [OperationContract]
        string SaveProLivedNew(List<ProliveOrder> listorder, out decimal DepositMoney, out string thirdresult, out List<ProliveOrder> listproorder);

        /// <summary>
        /// A void operation that is not marked IsOneWay. WCF still waits for a reply, and any
        /// server fault reaches the caller as an exception.
        /// </summary>
        [OperationContract]
        void OperPolice(TUOrder order);

        /// <summary>
        /// 获取批量在住退押
        /// </summary>
        /// <param name="listproorder"></param>
        /// <returns></returns>
        [OperationContract]
        decimal GetProliveDespoit(List<ProliveOrder> listproorder);

        /// <summary>
        /// 获取批量在住退押
        /// </summary>
        /// <param name="listproorder"></param>
        /// <returns></returns>
        [OperationContract]
        decimal GetProliveDespoitNew(List<ProliveOrder> listproorder);

        /// <summary>
        /// Takes an order entity as the filter and returns typed models. An empty list, not null,
        /// is the usual WCF result when nothing matches, but only if the service builds the list.
        /// </summary>
        [OperationContract]
        List<TodayBirthGuestModel>  SelectTodayBirthGuest(TUOrder order);

        /// <summary>
        /// 根据订单号查订单
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> SearchSingleOrderByOrderNo(TUOrder uOrder);
        /// <summary>
        /// 查询团队账单
        /// </summary>
        /// <param name="hashtable"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<TeamAccountInfo> SearchTeamAccountInfo(Hashtable hashtable);
        /// <summary>
        /// 查询团队账单报表
        /// </summary>
        /// <param name="hashtable"></param>
        /// <param name="rptType"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<TeamAccountInfo> SearchTeamAccountInfoRpt(Hashtable hashtable,int rptType);

        /// <summary>
        /// 根据批量账务的账单号修改账单
        /// </summary>
        /// <param name="cusAccNos"></param>
        /// <param name="newlist"></param>
        /// <param name="oldlist"></param>
        /// <param name="adjustType"></param>
        [OperationContract()]
        void UpdateMembersByAccounts(List<string> cusAccNos, List<THAccounts> newlist, List<THAccounts> oldlist, int adjustType);

        //根据房间号查入住信息
        [OperationContract]
        List<CheckInGuestModelofBook> SearchCheckInOfInfo(Hashtable hashtable);


         /// <summary>
        /// 获取分页中间件的数据(订单多批次订单列表，订单查询的查询来源)
        /// </summary>
        /// <param name="paramModel">查询条件</param>
        /// <param name="pageUtil">分页辅助类</param>
        /// <returns>分页数据（其中包含订单模型）</returns>
        [OperationContract]
        Page<TuOrderByMultBatches> SearchSourceByMultBatches(ParamModel2MultBatches paramModel, PageUtil pageUtil);

        /// <summary>
        /// 获取房费+早餐费的合计（保存后 及 导入后使用 需要 优惠切换时使用）
        /// </summary>
        /// <param name="orderRela">联房单</param>
        /// <returns></returns>
        [OperationContract]
        decimal GetTotalXf(TUOrderRela orderRela);
        
    }
}
