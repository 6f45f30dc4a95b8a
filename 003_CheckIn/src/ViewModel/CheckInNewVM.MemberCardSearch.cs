// 补写：首次提交缺少 CheckInNewVM 的 SearchMemberCard 与 CustomFun.SelectCheckInCustomer，按调用方（本类 ExecHandReader
// 江西公安接口读到的不是身份证时的会员卡分支）写出。公安接口的应答（037 response）只有状态、不带卡号，
// 这里照 _memberReaderTimer_Elapsed 从会员卡读卡器读卡号、按卡号查会员；Status 0 为可用（挂失 2、注销 3 为 1，未读到卡或查无会员为 null）。
// SelectCheckInCustomer 照 ExecSelectKyCommand 选中客户后的做法：换客户、会员房价不保密，再依次重置房价码、入住标准、离店时间、
// 客人来源与各房房价，最后回填首位宾客。原会员卡分支是否还做别的无从得知。
using Common.InterfaceFile.Mcard;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model;
using Model.UserModels;
using System.Linq;

namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM
    {
        /// <summary>
        /// 会员卡读卡结果
        /// </summary>
        private class MemberCardInfo
        {
            /// <summary>
            /// Stays null when no card was read or no member matched. It is 1 for member state 2 or
            /// 3 and 0 for any other state.
            /// </summary>
            public int? Status { get; set; }
            public string MemberCode { get; set; }
            public string MemberType { get; set; }
        }

        /// <summary>
        /// 公安接口读到会员卡时，从会员卡读卡器取卡号查会员
        /// </summary>
        private MemberCardInfo SearchMemberCard(response callres)
        {
            // Every early return hands back this object with all fields null, never a null
            // reference.
            MemberCardInfo card = new MemberCardInfo();
            // If the card reader's file is not present, no read is attempted.
            if (!McardInterface.FileExists())
            {
                return card;
            }
            string errmsg = null;
            string cardNo = McardInterface.ReadCard(out errmsg);
            // Only an errmsg of exactly "Success" counts as a read. Any other message, including
            // null, returns the empty result.
            if (!"Success".Equals(errmsg))
            {
                return card;
            }
            // Searches members by card number and uses the first match. An empty result leaves
            // every card field null.
            TUMember member = ServiceConnect.UserConnect.SearchUMember(new TUMember { CardNo = cardNo }).FirstOrDefault();
            if (member != null)
            {
                // Worked cases: MemberState 2 gives Status 1, MemberState 3 gives Status 1,
                // MemberState 1 gives Status 0.
                card.Status = (member.MemberState == 2 || member.MemberState == 3) ? 1 : 0;
                card.MemberCode = member.AccNo;
                card.MemberType = member.MemberType;
            }
            return card;
        }

        /// <summary>
        /// Created on first access of CustomFun and reused afterwards, always bound to this view
        /// model.
        /// </summary>
        private CheckInCustomFun _customFun;
        /// <summary>
        /// 选中客户
        /// </summary>
        private CheckInCustomFun CustomFun
        {
            get { return _customFun ?? (_customFun = new CheckInCustomFun(this)); }
        }

        /// <summary>
        /// Helper that applies a chosen customer to the owning view model through its reset
        /// methods.
        /// </summary>
        private class CheckInCustomFun
        {
            private readonly CheckInNewVM _vm;

            public CheckInCustomFun(CheckInNewVM vm)
            {
                _vm = vm;
            }

            public void SelectCheckInCustomer(CheckInCustomer customer)
            {
                _vm.SelectedCustomer = customer;
                // Clearing RoompriceSecrecy makes the member rate visible before the price code
                // and prices are recomputed below.
                _vm.RoompriceSecrecy = false;
                _vm.InitRoomPirceCode();
                _vm.ResetCheckinStand();
                _vm.ResetOuttime();
                _vm.ResetGuestSouce();
                // Every row in CheckInList is repriced, each with false as the second argument.
                foreach (var item in _vm.CheckInList)
                {
                    _vm.ResetRoomPrice(item, false);
                }
                // The first guest is refilled last, after all rooms have been repriced for the new
                // customer.
                _vm.ResetGuest0ByMainGuest();
            }
        }
    }
}
