using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using System.Collections.ObjectModel;
using MELREVIO.Server.NewModel.ApiPolice;
using MELREVIO.Server.NewModel.ThirdMember;
using System.Collections;
using MELREVIO.Server.NewModel.AlroNo.Request;
using System;
using MELREVIO.Server.NewCommon.ApiPolice;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 酒店信息服务接口
    /// </summary>
    [ServiceContract]
    public interface IHotelService
    {
        /// <summary>
        /// 搜索连锁机构logo
        /// </summary>
        /// <param name="tabName"></param>
        /// <param name="ObjectId"></param>
        /// <returns></returns>
        [OperationContract]
        byte[] SearchLinkLogo(string tabName, long? ObjectId);
        /// <summary>
        /// 保存机构logo
        /// </summary>
        /// <param name="tabName"></param>
        /// <param name="ObjectId"></param>
        /// <param name="logo"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateLinkLogo(string tabName, long? ObjectId, byte[] logo);

        /// <summary>
        /// 判断注册码是否有效
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        [OperationContract]
        THUser VerifyHotelCode(string sessionId);

        /// <summary>
        /// 删除连锁码
        /// </summary>
        /// <param name="code"></param>
        /// <param name="sessionID"></param>
        [OperationContract]
        void UpdateHotelCode(string code, string sessionID);

        /// <summary>
        /// 搜索连锁码酒店
        /// </summary>
        /// <param name="linkCode"></param>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        [OperationContract]
        ObservableCollection<THHotel> SearchHotelsWidthLinkCode(string linkCode, string sessionId);

        /// <summary>
        /// 查询酒店信息
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        List<THHotel> SearchHHotel(THHotel hHotel);

        /// <summary>
        /// Exposed as a WCF operation, so the parameter and return types form part of the wire
        /// contract; renaming or reordering them breaks clients built against the current service
        /// description.
        /// </summary>
        [OperationContract]
        THUser SetServerCommandUser(THUser thUser);

        /// <summary>
        /// 按条件查询酒店信息
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryHHotel(THHotel hHotel);
        /// <summary>
        /// 保存酒店信息
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveHHotel(THHotel hHotel);
        /// <summary>
        /// 修改酒店信息
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHHotel(THHotel hHotel);

        /// <summary>
        /// just Used by Server.
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHHotel_Server(THHotel hHotel);

        /// <summary>
        /// 删除酒店信息
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        String DeleteHHotel(THHotel hHotel);

        /// <summary>
        /// 更新或保存HOTEL
        /// </summary>
        /// <param name="obj"></param>
        [OperationContract]
        string UpdateorAddHHotel(THHotel obj);

        /// <summary>
        /// 酒店信息的分页方法
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        IList<THHotel> SearchHHotelPage(THHotel hHotel, ref PageUtil pageUtil);

        /// <summary>
        /// 查询酒店信息
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        List<THHotel> SearchHHotel_qly(THHotel hHotel);
        /// <summary>
        /// 修改酒店信息
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHHotel_qly(THHotel hHotel);
        /// <summary>
        /// 多机构显示管理，获取唯一码
        /// </summary>
        /// <param name="thhotel"></param>
        /// <returns></returns>
        [OperationContract]
        string HotelRegisterCodes(THHotel thhotel);
        /// <summary>
        /// 解绑威网机构显示管理，获取唯一码
        /// </summary>
        /// <param name="thhotel"></param>
        /// <returns></returns>
        [OperationContract]
        string HotelRegisterCodes_JH(THHotel thhotel);
        /// <summary>
        /// 修改酒店的配餐功能的表名SQL
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHHotel_Sql(THHotel hHotel); 

        /// <summary>
        /// 保存文件流
        /// </summary>
        /// <param name="tableName">表的名字</param>
        /// <param name="objectId">表中的id</param>
        /// <param name="attribute">字段</param>
        /// <param name="stream">塞入Blob数据流</param>
        [OperationContract]
        bool SaveBlobFile(string tableName, long objectId, string attribute, byte[] stream);
        /// <summary>
        /// 获取文件流
        /// </summary>
        /// <param name="tableName">表的名字</param>
        /// <param name="objectId">表中的id</param>
        /// <param name="attribute">字段</param>
        [OperationContract]
        byte[] SearchBlobFile(string tableName,long objectId,string attribute);

        /// <summary>
        /// 保存Order属性表数据
        /// </summary>
        /// <param name="order"></param>
        /// <param name="standardType">标准价的销售方式   </param>
        /// <returns></returns>
        [OperationContract]
        bool SaveOrderProperty(TUOrder order,string standardType);
        /// <summary>
        /// 保存客户订单到订单价格策略表,新方案，老系统请直接调用该服务。
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="standardType">标准价的销售方式</param>
        /// <param name="thopList">订单价格策略list</param>
        /// <returns></returns>
        [OperationContract]
        bool SaveOrderPropertyNew(TUOrder order, string standardType,List<THLiveOrderPrice> thopList);


        /// <summary>
        /// 查询账目区间
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> SelectInvoicedDetailAccounts(THAccounts hAccounts);
        /// <summary>
        /// 按账目id分组查询账目统计报表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> SelectInvoicedSummaryAccounts(THAccounts hAccounts);
        /// <summary>
        /// 按账户分组查询账目统计报表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> SelectCustomizedSummaryAccounts(THAccounts hAccounts);
        /// <summary>
        /// 查询财务汇总统计报表
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        Hashtable SelectAdvanceSummaryAccount(THAccounts hAccounts);

        /// <summary>
        /// 是否显示连锁版本
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool IsLinkHotelVesion();
        /// <summary>
        /// 是否设置第三方会员
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool IsSetThirdMember();

        /// <summary>
        /// 根据大会员卡号获取会员信息
        /// </summary>
        /// <param name="cardcode"></param>
        /// <returns></returns>
        [OperationContract]
        MELREVIO.Server.NewModel.ThirdMember.Member GetMemCardByBigMember(string cardcode);

        /// <summary>
        /// 更新会员的余额
        /// </summary>
        /// <param name="orderno">订单号</param>
        /// <param name="cardno">会员卡号</param>
        /// <param name="money">修改余额</param>
        /// <returns></returns>
        [OperationContract]
        MemberByBlance ChangeMemberMoney(string orderno, string cardno, double money);


        /// <summary>
        /// 更新会员的积分
        /// </summary>
        /// <param name="orderno">订单号</param>
        /// <param name="cardno">会员卡号</param>
        /// <param name="point">修改积分</param>
        /// <returns></returns>
        [OperationContract]
        MemberByBlance ChangeMemberPoint(string orderno, string cardno, double point, MELREVIO.Server.Common.BigMemberTypeByIntegal.Type type);




        /// <summary>
        /// 从众,第三方接口设置亲联公安(或前台亲联)设置
        /// </summary>
        /// <param name="apiPoliceType"></param>
        /// <returns></returns>
        [OperationContract]
        String ThirdSetsetApiPoliceType(ApiPoliceType apiPoliceType);

        /// <summary>
        /// 更新单位账记录的流水号
        /// </summary>
        /// <param name="acclist"></param>
        /// <param name="bookcode"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUnitAccBookCode(ObservableCollection<UnitResultPara> acclist, string bookcode);
        /// <summary>
        /// 将单位账记录流水号置为空
        /// zh:"解决撤销已结账roomstate来处导致入账单产生空行，原因将单位账流水号为置空并没有返回"
        /// </summary>
        /// <param name="acclist"></param>
        /// <param name="bookcode"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHUnitBookCodeToNull(ObservableCollection<UnitResultPara> acclist, string bookcode);

        /// <summary>
        /// 更新单位账中结账状态
        /// </summary>
        /// <param name="thbook"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHUnitAccState(THAccountBook thbook);

        /// <summary>
        /// 是否显示OEM版本
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool IsOemVesion();
        /// <summary>
        /// 从控制台获取场景获取设置。
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        [OperationContract]
        bool GetLinkSystemControl(string code);
        /// <summary>
        /// 判断是否响铃，兼容BI
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool IsRing();

        /// <summary>
        /// 第三方机顶盒设置字段
        /// </summary>
        /// <param name="itvSystem"></param>
        /// <returns></returns>
        [OperationContract]
        string ThirditvSystemType(ItvSystem itvSystem);
        /// <summary>
        /// 新uci 上传客人机顶盒到服务器接口实现,重启机顶盒获取
        /// </summary>
        /// <param name="apt"></param>
        /// <returns></returns>
        [OperationContract]
        ItvSystem GetItvIsReboot(ItvSystem apt);
        /// <summary>
        /// 第三方iPad设置字段
        /// </summary>
        /// <param name="itvSystem"></param>
        /// <returns></returns>
        [OperationContract]
        string ThirdIpadSystemType(IpadSystem itvSystem);
        /// <summary>
        /// 新uci 上传客人Ipad到服务器接口实现,重启机顶盒获取
        /// </summary>
        /// <param name="apt"></param>
        /// <returns></returns>
        [OperationContract]
        IpadSystem GetIpadIsReboot(IpadSystem apt);
        /// <summary>
        /// 第三方客人屏字段
        /// </summary>
        /// <param name="GuestSystem"></param>
        /// <returns></returns>
        [OperationContract]
        string ThridGuestSystemType(GuestSystem GuestSystem);
        /// <summary>
        /// 新uci 上传客人客人屏到服务器接口实现,重启机顶盒获取
        /// </summary>
        /// <param name="apt"></param>
        /// <returns></returns>
        [OperationContract]
        GuestSystem GetGuestIsReboot(GuestSystem apt);

        /// <summary>
        /// 第三方导航字段
        /// </summary>
        /// <param name="navigationsystem"></param>
        /// <returns></returns>
        [OperationContract]
        string ThridNaviGationSystemType(NaviGationSystem navigationsystem);
        /// <summary>
        /// 新uci 上传导航到服务器接口实现,重启机顶盒获取
        /// </summary>
        /// <param name="navigationsystem"></param>
        /// <returns></returns>
        [OperationContract]
        NaviGationSystem GetNavigationSystem(NaviGationSystem navigationsystem);
        /// <summary>
        /// 苏州公安设置实现
        /// </summary>
        /// <param name="shuzhouApipolice"></param>
        /// <returns></returns>
        [OperationContract]
        string setShuzhouApiPoliceType(ShuZhouApiPoliceType shuzhouApipolice);


        /// <summary>
        /// 获取苏州公安设置
        /// </summary>
        [OperationContract]
        ShuZhouApiPoliceType GetShuzhouApiPoliceType();

        /// <summary>
        /// 获取当前服务的连接
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        String GetServerBPID();


        /// <summary>
        /// 接口获取店是否在营业
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Hashtable GetOpenABHotel();


        /// <summary>
        /// 住店会员分析报表统计
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CheckinAnalysisByMemberModel> CheckinAnalysisByMember(string hotelcode, DateTime? bgtime, DateTime? endtime);




        /// <summary>
        /// 住店单位分析报表统计
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CheckinAnalysisByMemberModel> CheckinAnalysisByUnit(string hotelcode, DateTime? bgtime, DateTime? endtime);


        /// <summary>
        /// 住店媒介分析报表统计
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CheckinAnalysisByMemberModel> CheckinAnalysisByMedi(string hotelcode, DateTime? bgtime, DateTime? endtime);


        /// <summary>
        /// 手机门锁参数设置
        /// </summary>
        /// <param name="apt"></param>
        /// <returns></returns>
        [OperationContract]
        String setApiLockMobileSystem(LockMobileSystem apt);

        /// <summary>
        /// 获取手机门锁参数
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        LockMobileSystem GetApiLockMobileSystem(LockMobileSystem apt);


        /// <summary>
        /// 前台服务器携住接口系统设置接口。
        /// </summary>
        /// <param name="apt"></param>
        /// <returns></returns>
        [OperationContract]
        String SetApiXiezhuSystem(XiezhuSystem apt);

        /// <summary>
        /// 获取前台服务器携住接口系统设置
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        XiezhuSystem GetApiXiezhuSystem(XiezhuSystem apt);
        /// <summary>
        /// 前台服务器鹅安者电子签名系统设置接口。
        /// </summary>
        /// <param name="XZSystem"></param>
        /// <returns></returns>
        [OperationContract]
        String SetApiESignSystem(ESignSystem XZSystem);

        /// <summary>
        /// 获取电子签名系统设置
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ESignSystem GetApiESignSystem(ESignSystem apt);
        /// <summary>
        /// 用于财务接口中指定房间，房间挂账和账户消费的恶符规则.
        /// </summary>
        /// <param name="apt"></param>
        /// <returns></returns>
        [OperationContract]
        String SetApiFinancialSeting(FinancialSeting apt);

        /// <summary>
        /// 获取用于财务接口中指定房间，房间挂账和账户消费的只付规则。
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        FinancialSeting GetApiFinancialSeting(FinancialSeting apt);

        /// <summary>
        /// 车位数据
        /// </summary>
        /// <param name="apt"></param>
        /// <returns></returns>
        [OperationContract]
        String SetApiParkSeting(ParkSeting apt);

        /// <summary>
        /// 车位数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ParkSeting GetApiParkSeting(ParkSeting apt);
        /// <summary>
        /// 出授权码
        /// </summary>
        /// <param name="companyname"></param>
        /// <param name="industry"></param>
        /// <param name="authorizationcode"></param>
        /// <returns></returns>
        [OperationContract]
        bool ThirdAuthorization(string companyname,string industry,string authorizationcode);

        /// <summary>
        /// 判断注册码是否有效
        /// </summary>
        /// <param name="authorizationcode"></param>
        /// <returns></returns>
        [OperationContract]
        THAuthorizationThird VerifyThirdAuthorization(string authorizationcode);


        /// <summary>
        /// 获取行业状态
        /// </summary>
        /// <param name="industry"></param>
        /// <returns></returns>
        [OperationContract]
        THAuthorizationThird THAuthorizationThird(string industry);


        /// <summary>
        /// 是否美团版本
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool IsSetInMedi();


        /// <summary>
        /// Takes a THAuthorizationThird as a query-by-example filter and returns every matching
        /// record; the shape mirrors the other Search methods in this contract, which take a model
        /// and return a list of models.
        /// </summary>
        [OperationContract]
        List<THAuthorizationThird> SearchTHAuthorizationThird(THAuthorizationThird authorizationThird);

        //门锁接口参数获取
        [OperationContract]
        LockMobileSystemByMeiTuan getApiLockMobileSystemByMeiTuan(LockMobileSystem apts);
        //门锁接口参数设置
        [OperationContract]
        String setApiLockMobileSystemByMeituan(LockMobileSystemByMeiTuan apt);

        //通过数据同步界面导入基础数据
        [OperationContract]
        int SaveMemberAndUnitInitProc(HzDataInitModel paparams);

        //通过数据同步界面导入基础数据
        [OperationContract]
        int SaveWarehouseInitProc(HzDataInitModel model);

        //通过数据同步界面导入基础数据
        [OperationContract]
        int SavePmsFrontInitProc(HzDataInitModel model);

        //删除是否初始化值
        [OperationContract]
        bool SaveJudgeInit();
        //通过数据同步界面导入基础数据
        [OperationContract]
        int SavePmsInit(HzDataInitModel model);

        /// <summary>
        /// 设置电话
        /// </summary>
        /// <param name="XZSystem"></param>
        /// <returns></returns>
        [OperationContract]
        String SetApiTelSystem(TelSystem XZSystem);

        /// <summary>
        /// 获取电话
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        TelSystem GetApiTelSystem(TelSystem apt);

        /// <summary>
        /// 根据维护选项得到相应的值
        /// </summary>
        /// <param name="CustomNode">维护选项字符串"GuestSystem;navigationsystem"</param>
        /// <returns></returns>
        [OperationContract]
        string GetCustomizedConfig(string CustomNode);

        /// <summary>
        /// 查询所有内部客源及外部客源,总台预订
        /// </summary>
        /// <param name="ms">MixSite对象</param>
        /// <param name="IsContainThird">是否包含第三方客源</param>
        /// <returns></returns>
        [OperationContract]
        List<MixSite> QueryAllSources(MixSite ms, bool IsContainThird);

        /// <summary>
        /// 得到第三方客源
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        [OperationContract]
        List<MixSite> ThirdSource(MixSite ms);

        /// <summary>
        /// search comprehensive report 智慧财务汇总表，两表方案。
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract(Name = "searchComprehensiveTwoReports")]
        QueryComprehensinRpt searchComprehensiveReports(searchComprechensiveReport message);

        /// <summary>
        /// 查询内部客源及内部系统客源
        /// </summary>
        /// <param name="ms">datatype=-2查询业务员[AND ((Datatype = -2 and hotelcode='9999' and (Status=0 OR Status IS NULL))）--加上状态为空的条件 区分启用状态]
        /// <para>datatype=-1查询内部系统客源</para>
        /// <para>datatype=null查询">内部客源及内部系统客源,总台预订,订房部预订,协议客户"</param>
        /// <returns></returns>
        [OperationContract]
        List<MixSite> QuerySources(MixSite ms);

        /// <summary>
        /// 查询房态视图的配置
        /// </summary>
        /// <returns>Hashtable</returns>
        [OperationContract]
        Hashtable GetRoomStateViewSetting();

        /// <summary>
        /// Pairs with GetRoomStateViewSetting and takes a Hashtable, so the keys and value types
        /// are untyped on the wire. Both sides must agree on the key names, and any value type
        /// placed in the table has to be serializable by the data contract serializer, or the call
        /// fails at runtime rather than at compile time.
        /// </summary>
        [OperationContract]
        bool SetRoomStateViewSetting(Hashtable ht);
        /// <summary>
        /// 通过数据同步界面导入基础数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        int MarketingInitProc(HzDataInitModel model);
        //通过注册码查询酒店信息
        [OperationContract]
        THHotel GetHotelByRegisterCode(THHotel thHotel);
    }
}
