/*
 * Declares a WCF contract over TWGoodsUnit records. A search returns a list, save, update and
 * delete return bool, and update-or-add reports its outcome as a string.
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
    public interface IWGoodsUnitService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWGoodsUnit> SearchWGoodsUnit(MELREVIO.Server.Models.Depot.TWGoodsUnit wGoodsUnit);

        [OperationContract]
        bool SaveWGoodsUnit(MELREVIO.Server.Models.Depot.TWGoodsUnit wGoodsUnit);

        [OperationContract]
        bool UpdateWGoodsUnit(MELREVIO.Server.Models.Depot.TWGoodsUnit wGoodsUnit);

        [OperationContract]
        bool DeleteWGoodsUnit(MELREVIO.Server.Models.Depot.TWGoodsUnit wGoodsUnit);

        [OperationContract]
        string UpdateorAddWGoodsUnit(TWGoodsUnit obj);
    }
}
