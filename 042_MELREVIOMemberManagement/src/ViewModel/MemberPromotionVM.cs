// 补写：首次提交缺少会员升级窗口 MemberPromotionView 的视图模型 MemberPromotionVM，按调用方（MemberPromotionView 构造时
// new MemberPromotionVM(会员, 该会员级别的升级规则)；AddMemberUserVM.ExecuteCommandPromotion 查好会员与规则后打开窗口）写出。
// 不能知道的：窗口的 XAML 只有一个不绑定任何东西的下拉框 SNewMember，没有按钮、没有绑定，所以升级本身（选哪条规则、
// 扣积分/卡费、SysConnect.UpdateUMemberWithPromotion、发 "CloseMemberPromotion"）无处调用，未写；这里只持有窗口收到的会员与规则。
using System.Collections.Generic;
using ALMERO.SvcModel.Member;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// 会员升级
    /// </summary>
    public class MemberPromotionVM : BaseViewModel
    {
        public MemberPromotionVM(MemberModel member, List<MPromotionrule> tmrule)
        {
            Member = member;
            PromotionRuleList = tmrule;
        }

        /// <summary>
        /// 升级的会员
        /// </summary>
        public MemberModel Member { get; private set; }

        /// <summary>
        /// 该会员级别的升级规则
        /// </summary>
        public List<MPromotionrule> PromotionRuleList { get; private set; }
    }
}
