using System.ServiceModel;

namespace CY.Contracts.Update
{
    [ServiceContract]
    public interface ICYUpdateService
    {
        [OperationContract]
        void DownLoadPacket();

        [OperationContract]
        bool HasDownloadPacket();

        [OperationContract]
        bool HasUpdateForC(string version);

        [OperationContract]
        bool HasUpdateForS();

        [OperationContract]
        bool IsUpdate();

        [OperationContract]
        void StartUpdateExe();
    }
}
