using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THEventMain的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHEventMainService
    {

        /// <summary>
        /// 查询THEventMain
        /// </summary>
        /// <param name="THEventMain"></param>
        /// <returns></returns>
        [OperationContract]
        List<THEventMain> SearchTHEventMain(THEventMain THEventMain);

        /// <summary>
        /// 删除THEventMain
        /// </summary>
        /// <param name="THEventMain"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteTHEventMain(THEventMain THEventMain);

        /// <summary>
        /// 修改THEventMain
        /// </summary>
        /// <param name="THEventMain"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateTHEventMain(THEventMain THEventMain);

        /// <summary>
        /// 保存THEventMain
        /// </summary>
        /// <param name="THEventMain"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveTHEventMain(THEventMain THEventMain);
        /// <summary>
        /// Queries events tied to points; pairs with SaveTHEventMainByEventPoint.
        /// </summary>
        [OperationContract]
        List<THEventMain> SearchTHEventMainByEventPoint(THEventMain THEventMain);

        /// <summary>
        /// 查询房类
        /// </summary>
        /// <param name="THEventMain"></param>
        /// <returns>房类</returns>
        [OperationContract]
        List<THEventMain> SelectTHEventMainByEventRoom(THEventMain THEventMain);

        /// <summary>
        /// 查询某房类下可以兑换的明细信息
        /// </summary>
        /// <param name="hashtable"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryTHEventExchInfo(Hashtable hashtable);
        /// <summary>
        /// Takes an untyped Hashtable filter, so the key names are agreed between client and
        /// server, not checked by the contract.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryTHEventRoomInfo(Hashtable hashtable);

        /// <summary>
        /// 保存优惠（积分）
        /// </summary>
        /// <param name="THEventMain"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveTHEventMainByEventPoint(THEventMain THEventMain);


        /// <summary>
        /// PageUtil is passed by ref so the server can send paging state, such as totals, back to
        /// the caller.
        /// </summary>
        [OperationContract]
        IList<THEventMain> SearchTHEventMainpPage(THEventMain THEventMain, ref PageUtil pageUtil);

        /// <summary>
        /// Paged room price event query; PageUtil is passed by ref as in SearchTHEventMainpPage.
        /// </summary>
        [OperationContract]
        IList<THEventMain> SearchTHEventMainByRoomPricePage(THEventMain THEventMain, ref PageUtil pageUtil);

        /// <summary>
        /// 查询活动，优惠，满减活动
        /// </summary>
        /// <param name="thEventByRoomType"></param>
        /// <returns></returns>
        [OperationContract]
        IList<THEventMain> SearchTHEventMainList(THEventMainByRoomType thEventByRoomType);


        /// <summary>
        /// 保存优惠
        /// </summary>
        /// <param name="THEventMain"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveTHEventMainByRoomPrice(THEventMain THEventMain);
    }



}
