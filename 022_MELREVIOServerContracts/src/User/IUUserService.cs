using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Server.Models.Utils;
using ALMERO.SvcModel.User;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// 用户管理
    /// </summary>
    [ServiceContract]
    public interface IUUserService
    {
        /// <summary>
        /// 验证用户
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        [OperationContract]
        THUser VerifySuccess(string sessionId, string loginName, string password);

        /// <summary>
        /// Same parameters as VerifySuccess, exposed as a separate login operation for app clients.
        /// </summary>
        [OperationContract]
        THUser VerifyAppSuccess(string sessionId, string loginName, string password);

        /// <summary>
        /// The THUser argument is the filter. Results come back as Hashtable rows.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryHUserLogin(THUser hUser);

        /// <summary>
        /// 查询未删除用户
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<THUser> SearchUser(string name);

        /// <summary>
        /// 移动sessionid时间
        /// </summary>
        [OperationContract]
        void MoveSessionId(string sessionId);

        /// <summary>
        /// 获取服务端版本号
        /// </summary>
        [OperationContract]
        string ServerVesion();

        /// <summary>
        /// Takes no arguments and returns text from the server.
        /// </summary>
        [OperationContract]
        string UpdateDescrip();

        /// <summary>
        /// Takes only a session id and returns nothing, so clients get no confirmation.
        /// </summary>
        [OperationContract]
        void SessionDelay(string sessionId);

        /// <summary>
        /// 窗口post过来的方法，用于移动端退房操作
        /// </summary>
        /// <param name="order"></param>
        [OperationContract]
        void OperationPrecess(TUOrder order);

        /// <summary>
        /// 加锁方法，防止出现脏数据，操作前执行【窗口post】
        /// </summary>
        /// <param name="order"></param>
        [OperationContract]
        void OperLockMobile(TUOrder order);

        /// <summary>
        /// 发送验证码
        /// </summary>
        [OperationContract]
        bool SendVerifyCode(string tel);

        /// <summary>
        /// 保存信息
        /// </summary>
        [OperationContract]
        bool SaveUserInfo(string secret, string hotelCode, string groupCode, string telPhone, string name, string profession, string hotelName);

        /// <summary>
        /// 验证码登录
        /// </summary>
        /// <param name="tel"></param>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        [OperationContract]
        bool LoginByVerifyTel(string tel, string name, string code);

        /// <summary>
        /// 手机登录是验证用户
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        THUser VerifySuccessTelLogin(string sessionId, string userId);

        /// <summary>
        /// Parameterless check. The answer depends on server-side state, not on anything the caller
        /// sends.
        /// </summary>
        [OperationContract]
        bool IsPmsLogin();

        /// <summary>
        /// Returns name/value pairs. The key names are defined by the implementation.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetServerBIpAndPort();

        /// <summary>
        /// The LevelInfo argument is used as the filter.
        /// </summary>
        [OperationContract]
        List<LevelInfo> SearchFirstType(LevelInfo info);

        /// <summary>
        /// The LevelInfo argument is used as the filter.
        /// </summary>
        [OperationContract]
        List<LevelInfo> SearchSecondType(LevelInfo info);

        /// <summary>
        /// The TempletFunInfo argument is used as the filter.
        /// </summary>
        [OperationContract]
        List<TempletFunInfo> SearchTempletFunInfo(TempletFunInfo Info);

        /// <summary>
        /// Paged query. The MyTemplate argument is used as the filter.
        /// </summary>
        [OperationContract]
        Page<MyTemplate> SearchMyTemplateList(MyTemplate myTemplate, PageUtil pageUtil);

        /// <summary>
        /// 获取短信余额
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        int? SearchSmsCount(string hotelcode);

        /// <summary>
        /// 供otaservice扫瞄时使用
        /// </summary>
        /// <param name="messBodyInfo"></param>
        /// <param name="strHotelCode"></param>
        /// <param name="customers">筛选的顾客</param>
        /// <returns></returns>
        [OperationContract]
        string SendMassSmsServer(MessBodyInfo messBodyInfo, string strHotelCode, List<MELREVIO.Server.NewModel.Sms.MarketingCustomerModel> customers);

        /// <summary>
        /// Paged query over ComTemplate, which is separate from the MyTemplate list.
        /// </summary>
        [OperationContract]
        Page<ComTemplate> SearchCommTemplateList(ComTemplate myTemplate, PageUtil pageUtil);

        /// <summary>
        /// Add and edit share one operation. EditMyTemplate below also exists as a separate entry
        /// point.
        /// </summary>
        [OperationContract]
        string AddOrEditTemplate(MyTemplate myTemplate);

        /// <summary>
        /// Ids are passed as strings, both here and in the Get operations below.
        /// </summary>
        [OperationContract]
        string DeleteMyTemplate(string id);

        /// <summary>
        /// Edit-only counterpart of AddOrEditTemplate.
        /// </summary>
        [OperationContract]
        string EditMyTemplate(MyTemplate myTemplate);

        /// <summary>
        /// Lookup by string id.
        /// </summary>
        [OperationContract]
        MyTemplate GetMyTemplateByid(string id);

        /// <summary>
        /// Lookup by string id for the common template type.
        /// </summary>
        [OperationContract]
        ComTemplate GetComTemplateByid(string id);

        /// <summary>
        /// 查找下属
        /// </summary>
        /// <param name="bcode"></param>
        /// <param name="btype"></param>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        List<YUSubjectionBusiness> SearchSubject(string bcode, short? btype, string hotelcode);

        /// <summary>
        /// 保存下属
        /// </summary>
        /// <param name="bcode"></param>
        /// <param name="btype"></param>
        /// <param name="subList"></param>
        /// <param name="isUpdate">true 表示更新，false 表示修改</param>
        [OperationContract]
        void SaveSubject(string bcode, short? btype, List<YUSubjectionBusiness> subList, bool isUpdate);

        /// <summary>
        /// 保存角色
        /// </summary>
        /// <param name="roleList"></param>
        /// <param name="userId"></param>
        [OperationContract]
        void SaveHUserRole(List<THUserRole> roleList, string userId);
    }
}
