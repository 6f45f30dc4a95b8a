using System.ServiceModel;
using System.Collections.Generic;
using System.Collections;

using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Member;
using MELREVIO.Server.NewModel.User;
using ALMERO.SvcModel;
using MELREVIO.Server.Contracts.Common;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// Guest records and photos. Some queries take a TUGuest as the filter and others take an
    /// untyped Hashtable, so callers must send the form each operation expects.
    /// </summary>
    [ServiceContract]
    public interface IUGuestService
    {
        /// <summary>
        /// Unpaged search that returns every guest matching the filled TUGuest fields.
        /// </summary>
        [OperationContract]
        List<TUGuest> SearchUGuest(TUGuest uGuest);

        /// <summary>
        /// 查询照片
        /// </summary>
        /// <param name="hBlob"></param>
        /// <returns></returns>
        [OperationContract]
        List<THBlob> SearchHBlobForPicture(THObjBlob hBlob);

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<TUGuestByPhone> SearchUGuestByPhone(TUGuest uGuest);

        /// <summary>
        /// 查询如果有在住客单 返回在住信息
        /// </summary>
        /// <param name="uGuest"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUGuest> SearchCheckInUGuest(TUGuest uGuest, PageUtil pageUtil);
        #region
        /// <summary>
        /// Returns untyped Hashtable rows per page, not TUGuest. Callers read columns by key.
        /// </summary>
        [OperationContract]
        Page<Hashtable> SearchCheckInUGuestInfo(Hashtable uGuest, PageUtil pageUtil);

        /// <summary>
        /// Hashtable in and Hashtable out per page. The filter keys and the result columns are both
        /// set by the server.
        /// </summary>
        [OperationContract]
        Page<Hashtable> SearchGuestOrderInfo(Hashtable uGuest, PageUtil pageUtil);
        #endregion

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IList<System.Collections.Hashtable> QueryUGuest(TUGuest uGuest);

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool DeleteUGuest(TUGuest uGuest);

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUGuest(TUGuest uGuest, string orderNo, bool isEdit);

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool SaveUGuest(TUGuest uGuest);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="uGuest"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUGuest> SearchUGuestPage(TUGuest uGuest, PageUtil pageUtil);

        /// <summary>
        /// 更新或者添加多个人
        /// </summary>
        /// <param name="guestroom"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveGuestByBatch(List<TuGuestByRoom> guestroom);

        /// <summary>
        /// Paged Hashtable rows. The table argument is an untyped filter, like the other Hashtable
        /// queries.
        /// </summary>
        [OperationContract]
        Page<System.Collections.Hashtable> SearchInAndOutUGuestPage(Hashtable table, PageUtil pageUtil);

        /// <summary>
        /// Takes only the guest. UpdateUGuest also takes an order number and an isEdit flag.
        /// </summary>
        [OperationContract]
        bool UpdateUGuestNew(TUGuest uGuest);


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="paramList"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUGuest> SearchUGuestPageNew(Hashtable paramList, PageUtil pageUtil);

        /// <summary>
        /// Hashtable filter that returns the full matching list without paging.
        /// </summary>
        [OperationContract]
        List<TUGuest> SelectTUGuestForCSBinding(Hashtable paramList);

        /// <summary>
        /// 消费排行报表查询
        /// </summary>
        /// <param name="report"></param>
        /// <returns></returns>
        [OperationContract]
        List<GuestConsumption> QueryGuestConsumptionRanking(ReportInPutPar report);


        /// <summary>
        /// 会员消费明细报表
        /// </summary>
        /// <param name="report"></param>
        /// <returns></returns>
        [OperationContract]
        List<MemberConsumptionRankingDetails> QueryGuestConsumptionDetails(ReportInPutPar report);


        /// <summary>
        /// 修改客人信息
        /// </summary>
        /// <param name="uGuest"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUGuestByThirdParty(TUGuest uGuest, string hotelcode);
    }
}
