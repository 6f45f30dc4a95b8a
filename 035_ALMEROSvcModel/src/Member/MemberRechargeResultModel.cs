// 补写：首次提交缺少此类（ALMERO.SvcModel.Member.MemberRechargeResultModel），成员按调用方（022、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.NewModel.Hotel;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 会员充值结果（含支付宝/微信收款查询结果）
    /// </summary>
    [Serializable]
    public class MemberRechargeResultModel : BaseViewModel
    {
        /// <summary>
        /// This stays null until a caller assigns it, since nothing here creates it. The property
        /// shares its type's name, which C# resolves by context.
        /// </summary>
        private AliWeChatQueryModel _aliWeChatQueryModel;
        public AliWeChatQueryModel AliWeChatQueryModel
        {
            get { return _aliWeChatQueryModel; }
            set { _aliWeChatQueryModel = value; RaisePropertyChanged("AliWeChatQueryModel"); }
        }
    }
}
