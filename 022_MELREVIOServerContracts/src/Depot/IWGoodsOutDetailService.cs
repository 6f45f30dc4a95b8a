/*
 * Declares a WCF contract over TWGoodsOutDetail records. A search takes a TWGoodsOutDetail as
 * query input and returns a list, delete, update and save return bool, and update-or-add reports
 * its outcome through a string.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Reprot;
using MELREVIO.Server.NewModel.Common;

namespace MELREVIO.Server.Contracts.Depot
{
    [ServiceContract]
    public interface IWGoodsOutDetailService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWGoodsOutDetail> SearchWGoodsOutDetail(MELREVIO.Server.Models.Depot.TWGoodsOutDetail wGoodsOutDetail);

        [OperationContract]
        bool DeleteWGoodsOutDetail(MELREVIO.Server.Models.Depot.TWGoodsOutDetail wGoodsOutDetail);

        [OperationContract]
        bool UpdateWGoodsOutDetail(MELREVIO.Server.Models.Depot.TWGoodsOutDetail wGoodsOutDetail);

        [OperationContract]
        bool SaveWGoodsOutDetail(MELREVIO.Server.Models.Depot.TWGoodsOutDetail wGoodsOutDetail);


        [OperationContract]
        string UpdateorAddWGoodsOutDetail(TWGoodsOutDetail obj);
    }
}
