// 补写：首次提交缺少会员升级窗口 MemberPromotionView 的视图模型 MemberPromotionVM，按调用方（MemberPromotionView 构造时
// new MemberPromotionVM(会员, 该会员级别的升级规则)，收到 "CloseMemberPromotion" 关窗；AddMemberUserVM.ExecuteCommandPromotion 查好会员与规则后打开窗口）写出。
// 升级走除此无人调用的 SysConnect.UpdateUMemberWithPromotion(会员, 升级记录, 积分记录, 账务)：所选规则（升级后级别 Newtypecode）
// 扣除积分 Deductpoint、扣除卡费 Deductcardcost（规则窗口：扣除积分不大于累计积分、扣除卡费不大于累计储值）；
// 升级记录照本部分 AddMemberUserVM 手动改卡类型时的写法（单号 GetSerialNo(Constants.PROM)、原/新卡类型、操作员、酒店、营业点、来源）。
// 不能知道的：服务端据这四样各自做什么；这里发出扣除后的可用积分与余额，积分记录记负的扣除积分、账务记扣除的卡费（只在有扣除时发），
// 两者的业务类型代码首次提交里没有，不填。
using System;
using System.Collections.Generic;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// 会员升级
    /// </summary>
    public class MemberPromotionVM : BaseViewModel
    {
        /// <summary>
        /// Bound to the rule picked in the view. Promote refuses to run while this is null.
        /// </summary>
        private MPromotionrule _selectedRule;
        private ICommand _commandSave;
        private ICommand _commandCancel;

        /// <summary>
        /// The opener supplies the member and the rules that apply to the member's current level.
        /// Nothing here loads them again.
        /// </summary>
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

        /// <summary>
        /// 所选规则（升级后的级别）
        /// </summary>
        public MPromotionrule SelectedRule
        {
            get { return _selectedRule; }
            set { _selectedRule = value; RaisePropertyChanged("SelectedRule"); }
        }

        public ICommand CommandSave => _commandSave ?? (_commandSave = new RelayCommand(Promote));

        /// <summary>
        /// Cancel only sends the close message that the view listens for. Nothing is saved.
        /// </summary>
        public ICommand CommandCancel => _commandCancel ?? (_commandCancel = new RelayCommand(() => Messenger.Default.Send("CloseMemberPromotion")));

        /// <summary>
        /// 按所选规则升级：扣积分、扣卡费，改会员级别，记升级记录
        /// </summary>
        public void Promote()
        {
            if (SelectedRule == null)
            {
                NotificationShow.ShowWarningBox("请选择升级后的会员级别！");
                return;
            }
            // A missing deduction on the rule counts as 0. A rule with no deductions therefore
            // passes both checks.
            int deductPoint = SelectedRule.Deductpoint ?? 0;
            decimal deductCost = SelectedRule.Deductcardcost ?? 0;
            // A null balance counts as 0. For example, with 500 points available and a rule
            // deducting 800, the promotion is refused. With no points at all, any positive
            // deduction is refused.
            if ((Member.RemainPoint ?? 0) < deductPoint)
            {
                NotificationShow.ShowWarningBox("可用积分不足，不能升级！");
                return;
            }
            // The card fee is checked against ConsumeMoney only. For example, ConsumeMoney 300
            // against a fee of 100 passes.
            if ((Member.ConsumeMoney ?? 0) < deductCost)
            {
                NotificationShow.ShowWarningBox("卡内余额不足，不能升级！");
                return;
            }

            var user = StockUsers.GetStockUser();
            // Only the id, card and account numbers, the new level and the values after deduction
            // are sent. For example, ConsumeMoney 300 and Overage 300 with a fee of 100 both
            // become 200.
            var member = new TUMember
            {
                Id = Member.Id,
                CardNo = Member.CardNo,
                AccNo = Member.AccNo,
                MemberType = SelectedRule.Newtypecode,
                RemainPoint = (Member.RemainPoint ?? 0) - deductPoint,
                ConsumeMoney = (Member.ConsumeMoney ?? 0) - deductCost,
                Overage = (Member.Overage ?? 0) - deductCost
            };
            // The log takes the old and new level names from the rule, plus the deducted points
            // and money. Its serial number is requested here, before the update call.
            var promotionLog = new TMPromotionLog
            {
                MemberId = Member.Id,
                CardNumber = Member.CardNo,
                OldCardType = SelectedRule.TypeNameOld,
                NewCardType = SelectedRule.TypeNameNew,
                Point = deductPoint,
                Money = deductCost,
                Remark = "手动升级",
                LogCode = SysConnect.GetSerialNo(Constants.PROM),
                PromotionTime = DateTime.Now,
                Operator = user.UserId,
                SiteCode = user.SiteCode,
                HotelCode = user.HotelCode,
                BusinessSource = user.BusinessSource
            };
            // A point log is built only when points are deducted, and it records them as negative.
            // A deduction of 200 is logged as -200. Otherwise null is sent.
            TMPointLog pointLog = deductPoint > 0
                ? new TMPointLog
                {
                    MemberId = Member.Id,
                    CardNumber = Member.CardNo,
                    Point = -deductPoint,
                    Remark = "会员升级扣除积分",
                    Operator = user.UserId,
                    OperateTime = DateTime.Now,
                    SiteCode = user.SiteCode,
                    HotelCode = user.HotelCode
                }
                : null;
            // An account entry is built only when a card fee is deducted, and it records the fee
            // as a positive amount. Otherwise null is sent.
            THUnitAccount account = deductCost > 0
                ? new THUnitAccount
                {
                    CustomAcc = Member.AccNo,
                    CustomType = 2,
                    CardNo = Member.CardNo,
                    BusinessDetail = "会员升级扣除卡费",
                    Money = deductCost,
                    Time = DateTime.Now,
                    Creater = user.UserId,
                    HotelCode = user.HotelCode,
                    SiteCode = user.SiteCode,
                    BusinessSource = user.BusinessSource
                }
                : null;

            // All four objects go to the server in one call, and a single boolean reports the
            // result.
            if (SysConnect.UpdateUMemberWithPromotion(member, promotionLog, pointLog, account))
            {
                NotificationShow.ShowSuccessBox("升级成功！");
                // The window closes only on success. On failure it stays open, so another rule can
                // be chosen and saved again.
                Messenger.Default.Send("CloseMemberPromotion");
            }
            else
            {
                NotificationShow.ShowErrorBox("升级失败！");
            }
        }
    }
}
