using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Contracts.User
{
    ///<summary>
    ///顾客信息
    ///</summary>
    [ServiceContract()]
    public interface IUMemberService
    {
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        [OperationContract()]
        List<TUMember> SearchUMember(TUMember uMember);

        /// <summary>
        /// 查询主体为界面数据的列表
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        [OperationContract()]
        IList<Hashtable> QueryUMember(TUMember uMember);

        /// <summary>
        /// 保存一个实体，主键为自动生成
        /// </summary>
        /// <param name="uMember">一个实体</param>
        /// <returns></returns>
        [OperationContract()]
        long SaveUMember(TUMember uMember);

        /// <summary>
        /// 更新指定的实体
        /// </summary>
        /// <param name="uMember">待更新实体</param>
        /// <returns></returns>
        [OperationContract()]
        bool UpdateUMember(TUMember uMember);

        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="uMember">待删除实体</param>
        /// <returns></returns>
        [OperationContract()]
        string DeleteUMember(TUMember uMember);



        ///<summary>
        ///这方法将对实体的主键进行检查，若存在则更新，否则新增
        ///</summary>
        ///<param name="obj">待操作的实体</param>
        ///<returns>成功则返回changed 失败返回null</returns>
        [OperationContract]
        string UpdateorAddUMember(TUMember obj);


        /// <summary>
        /// Saves a member and its guest record in one call. It returns a long, like SaveUMember,
        /// whose own summary says the key is generated on save.
        /// </summary>
        [OperationContract()]
        long SaveUMemberAndUGuest(TUMember tuMember, TUGuest tuGuest);


        /// <summary>
        /// Updates the member and guest records passed together. Unlike UpdateUMember, which
        /// returns bool, this returns a string result like the other combined and delete
        /// operations.
        /// </summary>
        [OperationContract()]
        string UpdateUMemberAndUGuest(TUMember tuMember, TUGuest tuGuest);

        /// <summary>
        /// 修改顾客健康资料
        /// </summary>
        /// <param name="mHealth"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateUMemberHealth(MemberHealth mHealth);

        /// <summary>
        /// 保存会员充值
        /// </summary>
        /// <param name="member"></param>
        /// <param name="rechargeMoney"></param>
        /// <param name="giftMoney"></param>
        /// <param name="rechargetype"></param>
        /// <param name="authCode"></param>
        /// <param name="remark"></param>
        /// <param name="businessSource"></param>
        /// <param name="hotelcode"></param>
        /// <param name="userid"></param>
        /// <param name="sitecode"></param>
        /// <returns></returns>
        [OperationContract]
        AliWeChatQueryModel SaveRecharge(TUMember member, decimal rechargeMoney, decimal giftMoney, int rechargetype, string authCode, string remark, short businessSource = 1, string hotelcode = null, string userid = null, string sitecode = null);

        /// <summary>
        /// 保存会员充值(第三方调用，目前支付宝充值用)
        /// </summary>
        /// <param name="member">会员实体</param>
        /// <param name="rechargeMoney">充值金额</param>
        /// <param name="giftMoney">赠送金额</param>
        /// <param name="isMoneyOrCard">true：现金会员，false：卡会员</param>
        /// <param name="wechat">是否为微信支付</param>
        /// <param name="payno">支付单号</param>
        /// <returns></returns>
        [OperationContract]
        List<long> SaveRecharge_ThirdParty(TUMember member, decimal rechargeMoney, decimal giftMoney, bool isMoneyOrCard, bool wechat, string payno);

        /// <summary>
        /// 修改会员卡号
        /// </summary>
        /// <param name="newCardNo">新的卡号</param>
        /// <param name="member">要变更的会员</param>
        /// <param name="remark">修改用户声明的备注</param>
        /// <returns></returns>
        [OperationContract]
        string UpdateChangedCard(TUMember member, string newCardNo, string remark, string hotelcode = null, string sitecode = null, string username = null, short? businessSource = 1);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string UpdatePwd(TUMember member, string oldPwd, string newPwd, string okNewPwd, bool isRemOldPwd);

        /// <summary>
        /// 根据id或者卡号或者电话查会员近期消费信息
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryTuMemberHis(TUMember uMember);

        /// <summary>
        /// 根据id或者卡号或者电话查会员充值记录
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryTuMembeRecharge(TUMember uMember);

        /// <summary>
        /// 查进的会员信息列表
        /// </summary>
        /// <param name="uMember"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<Hashtable> QueryUMemberList(TUMember uMember, PageUtil pageUtil);

        /// <summary>
        /// 保存会员和顾客的信息
        /// </summary>
        [OperationContract]
        long SaveUMemberAndUGuest_ThirdParty(TUMember tuMember, TUGuest tuGuest);

        /// <summary>
        /// The orderNo parameter defaults to null, so points can be changed without naming an
        /// order. WCF does not carry C# default values in the contract, so clients built from
        /// metadata must pass it explicitly.
        /// </summary>
        [OperationContract]
        bool SaveAddOrMinusPoints(TUMember tuMember, int point, bool flag, string remark, string orderNo = null);


        /// <summary>
        /// 会员优惠(积分现金混合)
        /// </summary>
        /// <param name="uMember"></param>
        /// <param name="tlog"></param>
        /// <param name="plog"></param>
        /// <param name="account"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUMemberWithPromotion(TUMember uMember, TMPromotionLog tlog, TMPointLog plog, THUnitAccount account, int flag);

        /// <summary>
        /// Same parameters as UpdateUMemberWithPromotion but without the int flag. Changing either
        /// signature changes the service contract, and existing clients must be regenerated.
        /// </summary>
        [OperationContract]
        bool UpdateUMemberWithPromotionManual(TUMember uMember, TMPromotionLog tlog, TMPointLog plog, THUnitAccount account);

        /// <summary>
        /// 保存会员充值
        /// </summary>
        /// <param name="unitAccount"></param>
        /// <param name="member"></param>
        /// <param name="giftMoney"></param>
        /// <returns></returns>
        [OperationContract]
        MemberPayForAliWeChat SaveAccountForAliWeChat(THUnitAccount unitAccount, TUMember member, decimal giftMoney, short businessSource = 1);

        /// <summary>
        /// 根据顾客及姓名查询会员信息
        /// </summary>
        /// <param name="mh"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<MemberHealth> SearchMemberHealthPage(MemberHealth mh, PageUtil pageUtil);
    }
}
