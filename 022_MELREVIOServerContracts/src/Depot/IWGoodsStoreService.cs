/*
 * Declares a WCF contract over TWGoodsStore records. It has typed and Hashtable searches, delete,
 * update and save returning bool, update-or-add returning a string, and an inventory alarm query.
 * A sale method is declared without OperationContract.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Reprot;
using MELREVIO.Server.NewModel.Common;
using System.Collections;

namespace MELREVIO.Server.Contracts.Depot
{
    [ServiceContract]
    public interface IWGoodsStoreService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWGoodsStore> SearchWGoodsStore(MELREVIO.Server.Models.Depot.TWGoodsStore wGoodsStore);

        [OperationContract]
        IList<Hashtable> QueryWGoodsStore(MELREVIO.Server.Models.Depot.TWGoodsStore wGoodsStore);

        [OperationContract]
        bool DeleteWGoodsStore(MELREVIO.Server.Models.Depot.TWGoodsStore wGoodsStore);

        [OperationContract]
        bool UpdateWGoodsStore(MELREVIO.Server.Models.Depot.TWGoodsStore wGoodsStore);

        [OperationContract]
        bool SaveWGoodsStore(MELREVIO.Server.Models.Depot.TWGoodsStore wGoodsStore);

        [OperationContract]
        string UpdateorAddWGoodsStore(TWGoodsStore obj);

        /// <summary>
        /// This takes the same TWGoodsStore query input as the other searches and returns Hashtable
        /// rows for the inventory alarm.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryInventoryAlarm(MELREVIO.Server.Models.Depot.TWGoodsStore wGoodsStore);

        /// <summary>
        /// This method has no OperationContract, so WCF does not expose it as a service operation.
        /// Only code holding the implementation directly can call it, and it returns the total
        /// money and the sale id through out parameters.
        /// </summary>
        void GoodsSale(string warehouse_code, MELREVIO.Server.Models.Depot.TWSale tws, out decimal outTotalMoney,out long saleid);
    }
}
