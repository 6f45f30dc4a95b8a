/*
 * Validates and submits a member password change. The view fills MemberItem and passes the old
 * password, new password, confirmation and a flag into UpdateChangedCard. That method checks them
 * in order and stops at the first failure with a warning. When all checks pass, MemberItem is
 * copied into a TUMember and sent with the three passwords and the flag to SysConnect.UpdatePwd,
 * and a returned string equal to Constants.SUCCESS means success.
 */
using System;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Member;
using ALMERO.Common;
using MELREVIO.MemberManagement.ServerConnect;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// Description：ChangPassWordVM
    /// </summary>
    public class ChangPassWordVM : BaseViewModel
    {
        #region

        /// <summary>
        /// 会员信息
        /// </summary>
        private MemberModel _memberItem;
        /// <summary>
        /// 会员信息
        /// </summary>
        public MemberModel MemberItem
        {
            get
            {
                // Creates an empty member on first read so UpdateChangedCard never copies from
                // null.
                if (_memberItem == null)
                {
                    _memberItem = new MemberModel();
                }
                return _memberItem;
            }
            set { _memberItem = value; RaisePropertyChanged("MemberItem"); }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ChangPassWordVM()
        {
        }
        #endregion

        #region 方法实现


        /// <summary>
        /// 修改会员密码
        /// </summary>
        /// <returns></returns>
        public bool UpdateChangedCard(string oldPwd, string newPwd, string okNewPwd, bool isRem)
        {
            // Every path shows a message and returns a bool; exceptions are shown by their message
            // and return false.
            try
            {
                if (string.IsNullOrWhiteSpace(newPwd))
                {
                    Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ALMERO.Common.Constants.NEWPWD);
                    return false;
                }

                // Only presence is checked for the confirmation here; newPwd and okNewPwd are both
                // forwarded to UpdatePwd.
                if (string.IsNullOrWhiteSpace(okNewPwd))
                {
                    Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ALMERO.Common.Constants.OKNEWPWD);
                    return false;
                }

                // The old password may be blank only when isRem is true. An empty oldPwd with
                // isRem false is rejected, while with isRem true it passes.
                if (string.IsNullOrWhiteSpace(oldPwd) && isRem == false)
                {
                    Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ALMERO.Common.Constants.OLDPWD);
                    return false;
                }

                // Rejects a new password equal to the old one. When isRem lets the old password be
                // blank this cannot match, because newPwd is already known to be non-blank.
                if (oldPwd == newPwd)
                {
                    Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ALMERO.Common.Constants.SamePWD);
                    return false;
                }

                // MemberItem is copied field by field, including its current Password, and sent
                // with the raw old, new and confirmation strings and isRem.
                var result = SysConnect.UpdatePwd(
                    new Server.Models.User.TUMember()
                {
                    Id = MemberItem.Id,
                    AccNo = MemberItem.AccNo,
                    ArchivesNo = MemberItem.ArchivesNo,
                    CardNo = MemberItem.CardNo,
                    CardSerialNo = MemberItem.CardSerialNo,
                    ConsumeMoney = MemberItem.ConsumeMoney,
                    Creater = MemberItem.Creater,
                    CreateTime = MemberItem.CreateTime,
                    FreezeMoney = MemberItem.FreezeMoney,
                    GrantDate = MemberItem.GrantDate,
                    HotelCode = MemberItem.HotelCode,
                    IntrArchNo = MemberItem.IntrArchNo,
                    InvalidDate = MemberItem.InvalidDate,
                    LastModTime = MemberItem.LastModTime,
                    MemberState = MemberItem.MemberState,
                    MemberType = MemberItem.MemberType,
                    Name = MemberItem.Name,
                    OpenId = MemberItem.OpenId,
                    Overage = MemberItem.Overage,
                    OverdrawAmount = MemberItem.OverdrawAmount,
                    Password = MemberItem.Password,
                    Present = MemberItem.Present,
                    RemainPoint = MemberItem.RemainPoint,
                    Remark = MemberItem.Remark,
                    Salesman = MemberItem.Salesman,
                    Source = MemberItem.Source,
                    Tel = MemberItem.Tel,
                    TotalConsume = MemberItem.TotalConsume,
                    TotalExchange = MemberItem.TotalExchange,
                    TotalMoney = MemberItem.TotalMoney,
                    TotalRecharge = MemberItem.TotalRecharge,
                    TotalScore = MemberItem.TotalScore,
                    Weixin = MemberItem.Weixin,
                    Uid=MemberItem.Uid
                },
                  oldPwd,
                  newPwd,
                  okNewPwd, isRem);

                // Only an exact match with Constants.SUCCESS counts as success; any other returned
                // text is shown as the warning.
                if (result.Equals(Constants.SUCCESS))
                {
                    Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    return true;
                }
                else
                {
                    Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(result);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ex.Message);
                return false;
            }
        }

        #endregion
    }
}
