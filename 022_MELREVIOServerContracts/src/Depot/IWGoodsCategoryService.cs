/*
 * Declares a WCF contract over TWGoodsCategory records. It has a search returning a list, save and
 * update returning bool, and delete and update-or-add returning a string.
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
    public interface IWGoodsCategoryService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWGoodsCategory> SearchWGoodsCategory(MELREVIO.Server.Models.Depot.TWGoodsCategory wGoodsCategory);

        [OperationContract]
        bool SaveWGoodsCategory(MELREVIO.Server.Models.Depot.TWGoodsCategory wGoodsCategory);

        [OperationContract]
        bool UpdateWGoodsCategory(MELREVIO.Server.Models.Depot.TWGoodsCategory wGoodsCategory);

        /// <summary>
        /// Delete returns a string here, unlike save and update, so callers must inspect the text
        /// rather than test a bool to learn the outcome.
        /// </summary>
        [OperationContract]
        string DeleteWGoodsCategory(MELREVIO.Server.Models.Depot.TWGoodsCategory wGoodsCategory);

        [OperationContract]
        string UpdateorAddWGoodsCategory(TWGoodsCategory obj);
    }
}
