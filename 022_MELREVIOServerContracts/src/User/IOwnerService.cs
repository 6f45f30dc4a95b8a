/*
 * WCF contract for TUOwner records; every operation takes a TUOwner as filter or entity,
 * SearchUOwnerPage adds a PageUtil for paging, and the three writes report success as a bool.
 */
using System.ServiceModel;

using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.Models.Utils;
using ALMERO.SvcModel;


namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface IOwnerService
    {
        [OperationContract]
        TUOwner SearchUOwner(TUOwner owner);

        [OperationContract]
        Page<TUOwner> SearchUOwnerPage(TUOwner owner, PageUtil pageUtil);

        [OperationContract]
        bool DeleteUOwner(TUOwner owner);

        [OperationContract]
        bool UpdateUOwner(TUOwner owner);

        [OperationContract]
        bool SaveUOwner(TUOwner owner);



    }
}
