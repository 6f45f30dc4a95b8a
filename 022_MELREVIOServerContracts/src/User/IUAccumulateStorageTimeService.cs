/*
 * WCF contract over two record kinds, counter records (TUAccumulateStorageTime) and transfer
 * records (TUStorageTimeTransfer). Counters are read singly, as a page or as a list through an
 * untyped Hashtable filter, and written by update, by insert or by an adjustment that takes
 * ArchivesNo beside the record. Transfers can be listed and inserted one at a time, while
 * SaveStorageTimeTransfer accepts the original guest, a list of counters and a list of transfers
 * together in one operation.
 */
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.BussinessModel.Guest;
using MELREVIO.Server.NewModel.ParamModel.Guest;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.Common;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel;
using MELREVIO.Server.Contracts.Common;

namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface IUAccumulateStorageTimeService
    {
        #region 会员等级档案管理计数器相关（PCR-186635 - 会员计数器功能）
        /// <summary>
        /// 查询会员计数器分页
        /// </summary>
        /// <param name="paramList"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<GuestStorageTimeModel> SearchAccumulateStorageTimePage(GuestStorageTimeParam paramList, PageUtil pageUtil);


        /// <summary>
        /// The three Hashtable reads share an untyped filter, so key names and value types are not
        /// checked by the compiler and must match what the implementation reads.
        /// </summary>
        [OperationContract]
        TUAccumulateStorageTime SelectAccumulateStorageTimeForSingle(Hashtable paramList);

        [OperationContract]
        Page<TUAccumulateStorageTime> SearchAccumulateStorageTimeForPage(Hashtable paramList, PageUtil pageUtil);

        [OperationContract]
        List<TUAccumulateStorageTime> SearchAccumulateStorageTimeForList(Hashtable paramList);

        [OperationContract]
        int UpdateAccumulateStorageTime(TUAccumulateStorageTime paramList);

        /// <summary>
        /// ArchivesNo travels as its own argument next to storageTime; this returns long, where
        /// UpdateAccumulateStorageTime returns int.
        /// </summary>
        [OperationContract]
        long UpdateAdujustStorageTime(string ArchivesNo, TUAccumulateStorageTime storageTime);

        [OperationContract]
        long InsertAccumulateStorageTime(TUAccumulateStorageTime paramList);

        #endregion

        #region 会员等级调整明细记录
        [OperationContract]
        List<TUStorageTimeTransfer> SelectTUStorageTimeTransferForList(Hashtable paramList);

        [OperationContract]
        long InsertTUStorageTimeTransfer(TUStorageTimeTransfer paramList);

        /// <summary>
        /// 保存会员升级、降级等信息
        /// </summary>
        /// <param name="orgGuest">原会员等级信息</param>
        /// <param name="list1">需要同步更新的会员等级计数器信息</param>
        /// <param name="list2">会员等级调整信息</param>
        /// <returns></returns>
        [OperationContract]
        long SaveStorageTimeTransfer(TUGuest orgGuest,
                                     List<TUAccumulateStorageTime> list1,
                                     List<TUStorageTimeTransfer> list2);
        #endregion

    }
}
