// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs、041_MELREVIOClientServices/src/ServiceConnect/UserConnect.StorageTimeAndMeetings.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    /// <summary>
    /// Classification writes and reads all take a YUSubjectionClassify.
    /// </summary>
    [ServiceContract]
    public interface IUSubjectionClassifyService
    {
        /// <summary>
        /// Delete returns a string, update returns a bool, and insert returns a long.
        /// </summary>
        [OperationContract]
        string DeleteYUSubjectionClassify(YUSubjectionClassify classify);

        /// <summary>
        /// The count comes back as a long, filtered by the same model type used for the search.
        /// </summary>
        [OperationContract]
        long GetSubjectionClassifyCount(YUSubjectionClassify classify);

        [OperationContract]
        long SaveInsertYUSubjectionClassify(YUSubjectionClassify classify);

        /// <summary>
        /// forShow is a plain flag sent with the filter.
        /// </summary>
        [OperationContract]
        List<YUSubjectionClassify> SearchYUSubjectionClassify(YUSubjectionClassify classify, bool forShow);

        [OperationContract]
        bool UpdateYUSubjectionClassify(YUSubjectionClassify classify);
    }
}
