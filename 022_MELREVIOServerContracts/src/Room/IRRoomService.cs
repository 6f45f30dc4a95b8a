using System;
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;


namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 订房中单个房型明细表
    /// </summary>
    [ServiceContract]
    public interface IRRoomService
    {
        /// <summary>
        /// 涨价或换房
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        string ChangeRoom(string orderNo, TRRoom originRoom, TRRoom targetRoom, decimal? newPrice, int isHandPrice, string activity_code);

        /// <summary>
        /// Extended room change that also takes per-night prices, an upgrade flag and the price
        /// difference. WCF needs a distinct operation name, which is why this is not an overload of
        /// ChangeRoom.
        /// </summary>
        [OperationContract]
        string ChangeRoomNew(string orderNo, TRRoom originRoom, TRRoom targetRoom, decimal? newPrice, List<THLiveOrderPrice> thopList, int isHandPrice, string activity_code, int upgrade, decimal difmoney);

        /// <summary>
        /// 根据条件查询订房中单个房型明细表
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRRoom> SearchRRoom(TRRoom rRoom);

        /// <summary>
        /// 查询在住房间(拿掉断保的条件),暂时给数据同步使用
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRRoom> LS_SearchRRoom(TRRoom rRoom);

        /// <summary>
        /// 根据条件查询订房中单个房型明细表,以Hashtable方式返回
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRRoom> QueryRRoom(TRRoom rRoom);

        /// <summary>
        /// 根据条件删除订房中单个房型明细表
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        String DeleteRRoom(TRRoom rRoom);

        /// <summary>
        /// 根据条件修改订房中单个房型明细表
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        String UpdateRRoom(TRRoom rRoom);

        /// <summary>
        /// 根据条件修改订房中单个房型明细表
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        String UpdateRRoomByBath(List<TRRoom> rRoomList);

        /// <summary>
        /// 修改房间对象
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        String UpdateRRoom_code(TRRoom rRoom);

        /// <summary>
        /// This overload has no OperationContract, so WCF does not expose it. Only in-process
        /// callers can use it, and that keeps it from clashing with the remote UpdateRRoom_code.
        /// </summary>
        string UpdateRRoom_code(TRRoom rRoom,bool isRefresh);

         /// <summary>
        /// 修改房间对象（供定时任务使用）
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        String UpdateRRoom_Job(TRRoom rRoom); 
        /// <summary>
        /// 更新房间的锁定数和锁定日志
        /// </summary>
        /// <param name="rRoom">房间条件</param>
        /// <returns>非（成功||失败）</returns>
        [OperationContract]
        String UpdateRoomLock(TRRoom rRoom);
        /// <summary>
        /// 根据Id更新访问的锁定数和锁定日志
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateRoomLockNewById(TRRoom rRoom);

        /// <summary>
        /// 新增订房中单个房型明细表
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        String SaveRRoom(TRRoom rRoom);

        /// <summary>
        /// Saves several room rows in one call and returns the result as text.
        /// </summary>
        [OperationContract]
        string BatchSaveRRoom(List<TRRoom> rRooms);

        /// <summary>
        /// 更新或者新增
        /// </summary>
        /// <param name="obj"></param>
        [OperationContract]
        string UpdateorAddRRoom(TRRoom obj);

        /// <summary>
        /// 根据条件查询订房中单个房型明细表
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRoomOrder(TRRoom rRoom);

        /// <summary>
        /// 查询在住信息中使用
        /// 可接受的参数
        ///         hotelcode 酒店编号
        ///         status  状态      可以使用数组查询  例如： 1，2 查询状态为1或者2的
        ///         roomtypecodes   房间类型编码  可以使用数组查询  例如： TY001,TY002 查询与房间类型编码 在（TY001,TY002）之内的
        ///         orderstatus 订单状态    可以使用数组查询  例如： 2,3 查询订单状态为2或者3的
        ///         ordertype 订单类型    可以使用数组查询  例如： 2,3 查询订单类型为2或者3的
        ///         memberleave 会员离店  可以使用数组查询  例如： 2,3 查询会员离店为2或者3的
        ///         customername    客户姓名    可以使用数组查询  例如： 张三，李四 查询客户姓名在（张三，李四）之内的
        ///         roomnos     房间号  可以接受的格式   100-104
        ///         roomcode    房间编号  可以接受的格式   100-104
        ///         roomno  房间编号  可以接受的格式   100-104
        ///         floor   楼层  可以接受的格式   2-4
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRoomOrderInfo(TRRoom rRoom);

        /// <summary>
        /// 预定表头查询
        /// </summary>
        /// <param name="rRoom">分离出来的对象是Order基本一样</param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRoomReserveInfo(TRRoom rRoom);
        /// <summary>
        /// 房态管理查询
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        Page<Hashtable> QueryRoomManageInfoPage(TRRoom rRoom, PageUtil pageUtil);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="rRoom">房间对象</param>
        /// <param name="cleanPerson">保洁员</param>
        /// <returns></returns>
        [OperationContract]
        string MakeCleanRoom(TRRoom rRoom,string cleanPerson);

        /// <summary>
        /// In-process overload only. It is not an operation, so the remote MakeCleanRoom keeps a
        /// unique operation name.
        /// </summary>
        string MakeCleanRoom(TRRoom rRoom, string cleanPerson, bool isRefresh);


        /// <summary>
        /// 保洁员查看保洁作业 -给定时任务使用
        /// </summary>
        /// <param name="rRoom"></param>
        string MakeCleanRoom_Job(TRRoom rRoom, string cleanPerson);

        /// <summary>
        /// 锁定房间- 锁定时使用全部锁
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
        String UpdateAllRoomLockCol(TRRoom rRoom);
         /// <summary>
        /// 样板房-现场锁定房间- 过滤出空闲房间
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="RoomType"></param>
        /// <returns>可锁房间</returns>
        [OperationContract]
        List<TRRoom> FilterRoom(DateTime StartDate, DateTime EndDate, TRRoomType RoomType, string selectRoomType);


        /// <summary>
        /// 第三方查出空闲房间，跳过了之前的房使用计算，直接过滤出住宿到截止日前几天的房间
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="RoomType"></param>
        /// <param name="selectRoomType"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRRoom> FilterRoom_third(DateTime StartDate, DateTime EndDate, TRRoomType RoomType, string hotelcode);
        /// <summary>
        /// In-process only. UnPf is passed by ref so the method can hand a count back to the
        /// caller. IsFilter is a flag the caller passes in.
        /// </summary>
        List<TRRoom> FilterRoom(DateTime StartDate, DateTime EndDate, TRRoomType RoomType, string selectRoomType,string orderNo,ref int UnPf,Boolean IsFilter);

        /// <summary>
        /// In-process only. It returns the filtered rooms and writes the valid count into
        /// validFxFjCount by ref. The count is an extra result, so the caller must read it after
        /// the call.
        /// </summary>
        List<TRRoom> GetFilterRoomAndValidCount(DateTime StartTime, DateTime EndTime, int days, TRRoomType RoomType, string selectRoomType, string orderNo, Boolean isCkRoom, Boolean isCkFx, ref int validFxFjCount);

        //第三方更新或者新增房间对象
        string UpdateorAddRRoom_Third(TRRoom rRoom, string guestinfo, string guestflag);

        //保卖记录及锁记录的保存
         [OperationContract]
        string SavaLockRecordAndGlobalLock(TRLockRecord lockRecord,TRGlobalLockPara globalLockPara, Boolean falg);

         /// <summary>
         /// Searches sell-hold and lock setting records by the conditions set on the passed object.
         /// </summary>
         [OperationContract]
         List<TRLockRecord> SearchTRLockRecord(TRLockRecord rRoom);

         /// <summary>
        /// 根据条件删除保卖/锁定设置记录表
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <returns></returns>
        [OperationContract]
         String DeleteTRLockRecord(TRLockRecord lockRecord);

        /// <summary>
        /// 根据条件修改保卖/锁定设置记录表
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <returns></returns>
        [OperationContract]
         String UpdateTRLockRecord(TRLockRecord lockRecord);

        /// <summary>
        /// 保卖/锁定设置
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <returns></returns>
        [OperationContract]
         String SavaTRLockRecord(TRLockRecord lockRecord);



         /// <summary>
        /// 目的：固定页查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
         Page<TRGlobalLockPara> SearchTRGlobalLockParaPage(TRGlobalLockPara lockRecord, PageUtil page);
        /// <summary>
        /// 根据条件查询订房中单个房型明细表
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        [OperationContract]
         List<TRGlobalLockPara> SearchTRGlobalLockPara(TRGlobalLockPara rRoom);

        /// <summary>
        /// 根据条件删除保卖/锁定设置记录表
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <returns></returns>
        [OperationContract]
         String DeleteTRGlobalLockPara(TRGlobalLockPara lockRecord);

        /// <summary>
        /// 根据条件修改保卖/锁定设置记录表
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <returns></returns>
        [OperationContract]
         String UpdateTRGlobalLockPara(TRGlobalLockPara lockRecord);

        /// <summary>
        /// 保卖/锁定设置
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <returns></returns>
        [OperationContract]
         String SaveTRGlobalLockPara(TRGlobalLockPara lockRecord);

         /// <summary>
         /// Loads rooms by a string of room codes within one hotel. The format of roomCodeListStr
         /// is defined by the implementation.
         /// </summary>
         [OperationContract]
         List<TRRoom> SelectTRRoomList(string roomCodeListStr, string hotelCode);
         /// <summary>
         /// 批量保洁员查看保洁作业
         /// </summary>
         /// <param name="rRoom"></param>
         [OperationContract]
         string MakeCleanRoomByBath(List<TRRoom> rRoom, string cleanPerson);

         /// <summary>
         /// 查询房态落单信息
         /// </summary>
         /// <param name="roomstatehash"></param>
         /// <returns></returns>
         [OperationContract]
         List<TRoomStateDetail> GetRoomStateDetail(TRoomStateDetail roomstatehash);

         /// <summary>
         /// 返回销控列表查询
         /// </summary>
         /// <param name="tRRoomSale"></param>
         /// <returns></returns>
         [OperationContract]
         List<TRRoomSale> SelectTRRoomSale(Hashtable ht);

         /// <summary>
         /// 两方获取客房数量信息
         /// </summary>
         /// <param name="roomlist"></param>
         /// <returns></returns>
         [OperationContract]
         List<TRRoomSale> GetRooms2WayHouse(List<TRRoom> roomlist);

         /// <summary>
         /// 两方规则取房
         /// </summary>
         /// <param name="roomlist"></param>
         /// <returns></returns>
         [OperationContract]
         List<TRRoom> RowRoomRule2WayHouse(List<TRRoom> roomlist, int needCount, DateTime ydTime, string roomTypeCode);

         /// <summary>
         /// 备注
         /// </summary>
         /// <param name="trHourRoomPrices"></param>
         /// <returns></returns>
         [OperationContract]
         bool UpdateBatchRoomRemark(List<TRRoom> roomlist, short mode, List<TRRepairPlan> repairPlanList);

         /// <summary>
         /// Variant of room filtering for bookings. isydedit tells it whether an existing booking
         /// is being edited.
         /// </summary>
         [OperationContract]
         List<TRRoom> FilterRoomByYD(DateTime StartDate, DateTime EndDate, TRRoomType RoomType, string selectRoomType, string orderNo, Boolean isydedit);

         /// <summary>
         /// Queries today's reserved rooms. The conditions come in a Hashtable, so its keys are not
         /// checked at compile time.
         /// </summary>
         [OperationContract]
         IList<Hashtable> SearchTUReserveRoomToday(Hashtable hsah);

         /// <summary>
         /// Returns hotel room counts for a third party, by room type and hotel code.
         /// </summary>
         [OperationContract]
         List<MELREVIO.Server.NewModel.AlroNo.Response.responseRoomCount> HotelRoomCount_third(string roomtypecode, string qlyhotelcode);

    }
}
