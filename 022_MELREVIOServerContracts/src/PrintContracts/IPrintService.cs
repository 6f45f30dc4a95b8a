using System.ServiceModel;
using ALMERO.SvcModel.KitchenPrint;

namespace Print.Contracts.PrintContracts
{
    [ServiceContract]
    public interface IPrintService
    {
        [OperationContract]
        void KitchenPrint(KitchenPrintDataModel model);
    }
}
