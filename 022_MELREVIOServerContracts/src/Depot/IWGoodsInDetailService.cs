/*
 * Declares a WCF contract over TWGoodsInDetail records. A search takes a TWGoodsInDetail as query
 * input and returns a list, delete, update and save return bool, and update-or-add reports its
 * outcome as a string.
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
    public interface IWGoodsInDetailService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWGoodsInDetail> SearchWGoodsInDetail(MELREVIO.Server.Models.Depot.TWGoodsInDetail wGoodsInDetail);

        [OperationContract]
        bool DeleteWGoodsInDetail(MELREVIO.Server.Models.Depot.TWGoodsInDetail wGoodsInDetail);

        [OperationContract]
        bool UpdateWGoodsInDetail(MELREVIO.Server.Models.Depot.TWGoodsInDetail wGoodsInDetail);

        [OperationContract]
        bool SaveWGoodsInDetail(MELREVIO.Server.Models.Depot.TWGoodsInDetail wGoodsInDetail);


        [OperationContract]
        string UpdateorAddWGoodsInDetail(TWGoodsInDetail obj);
    }
}
