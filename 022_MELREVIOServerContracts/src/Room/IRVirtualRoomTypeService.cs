using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.Server.Contracts.Room
{
   /// <summary>
   /// Contract for virtual room types, which group physical rooms under a type that does not exist
   /// as a physical room type. Every member here is a remote operation.
   /// </summary>
   [ServiceContract]
    /// <summary>
    /// 额外接口
    /// </summary>
    /// 
    public interface IRVirtualRoomTypeService
    {
         /// <summary>
         /// 获取虚拟房间类型
         /// </summary>
         /// <param name="model"></param>
         /// <returns></returns>
       [OperationContract]
       List<TRVirtualRoomType> SearchTRVirtualRoomType(TRVirtualRoomType model);
         /// <summary>
         /// 添加虚拟房间类型
         /// </summary>
         /// <param name="model"></param>
         /// <returns></returns>
       [OperationContract]
       bool AddTRVirtualRoomType(TRVirtualRoomType model);
         /// <summary>
         /// 修改虚拟房间类型
         /// </summary>
         /// <param name="model"></param>
         /// <returns></returns>
       [OperationContract]
       bool UpdateTRVirtualRoomType(TRVirtualRoomType model);
         /// <summary>
         /// 删除虚拟房间类型
         /// </summary>
         /// <param name="model"></param>
         /// <returns></returns>
       [OperationContract]
       bool DeleteTRVirtualRoomType(TRVirtualRoomType model);
         /// <summary>
         /// 禁用虚拟房间类型
         /// </summary>
         /// <param name="model"></param>
         /// <returns></returns>
       [OperationContract]
       bool IsDisableTRVirtualRoomType(TRVirtualRoomType model);
         /// <summary>
         /// 虚拟房间机及物理房间信息查询
         /// </summary>
         /// <param name="model"></param>
         /// <returns></returns>
       [OperationContract]
       List<VRRoomTypeViewModel>  SelectVirtualRoomTypeInfor(TRVirtualRoomType model);
    }
}
