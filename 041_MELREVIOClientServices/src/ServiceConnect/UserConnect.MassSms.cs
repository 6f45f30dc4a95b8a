// 补写：首次提交缺少 UserConnect.SendMassSms(短信任务, 收信会员)，按调用方（054 MassSmsVm 发送群发短信：把按所选对象、
// 排除项算出的收信会员 AllMemberList 交给服务端）写出。022 无按会员列表群发的契约，经已有的
// IUUserService.SendMassSmsServer 发出：每个收信会员作一项"会员"（CustomerType "2"，与 012 MassSmsVm 的编码相同），
// 酒店范围为空（本店）。服务端是否另有按会员列表群发的操作无从得知。
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Shared.ServiceInvoke;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        #region 群发短信
        public static string SendMassSms(MessBodyInfo messBodyInfo, List<TUMember> members)
        {
            // Each member becomes one customer entry: AccNo is the code, and Name, MemberType and
            // Tel fill the name, other and phone fields; every entry gets CustomerType "2" and
            // ColorFlag 0, and a null members list throws in Select.
            List<MarketingCustomerModel> customers = members.Select(m => new MarketingCustomerModel
            {
                CustomerCode = m.AccNo,
                CustormerName = m.Name,
                CustormerOther = m.MemberType,
                CustormerTel = m.Tel,
                CustomerType = "2",
                ColorFlag = 0
            }).ToList();
            // The second argument is null, and the service's string reply is returned to the
            // caller unchanged.
            return CommonServiceInvoke.Invoke<IUUserService, string>(client => client.SendMassSmsServer(messBodyInfo, null, customers));
        }
        #endregion
    }
}
