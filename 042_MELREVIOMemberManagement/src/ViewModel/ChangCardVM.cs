/*
 * Moves a member to a new card number. The view fills MemberItem, NewCardNo and Remark.
 * UpdateChangedCard requires a non-blank new number that no existing member holds, copies
 * MemberItem field by field into a TUMember, and sends it with the new number, remark and the
 * current user's hotel, site and name to SysConnect.UpdateChangedCard. A returned string equal to
 * Constants.SUCCESS means success; any other string, or an exception message, is shown as a
 * warning and false is returned.
 */
using System;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Member;
using ALMERO.Common;
using MELREVIO.MemberManagement.ServerConnect;
using UserCommon = MELREVIO.Shared.UserCommon;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// Description：ChangCardVM
    /// </summary>
    public class ChangCardVM : BaseViewModel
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
                // Creates an empty member on first read so the view and UpdateChangedCard never
                // read null; an unfilled member sends default field values.
                if (_memberItem == null)
                {
                    _memberItem = new MemberModel();
                }
                return _memberItem;
            }
            set { _memberItem = value; RaisePropertyChanged("MemberItem"); }
        }

        /// <summary>
        /// 新卡号
        /// </summary>
        private string _newCardNo;
        /// <summary>
        /// 新卡号
        /// </summary>
        public string NewCardNo
        {
            get { return _newCardNo; }
            set { _newCardNo = value; RaisePropertyChanged("NewCardNo"); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ChangCardVM()
        {
        }
        #endregion

        #region 方法实现


        /// <summary>
        /// 更新=》内部造新会员返回旧会员=》内部造旧会员(激活旧会员)
        /// </summary>
        /// <returns></returns>
        public bool UpdateChangedCard()
        {
            // Every failure path, including thrown exceptions, shows a message box and returns
            // false, so callers need only the bool.
            try
            {
                // A blank or whitespace-only number is rejected before any server call.
                if (string.IsNullOrWhiteSpace(NewCardNo))
                {
                    Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ALMERO.Common.Constants.CARDNONOTNULL);
                    return false;
                }
                // Duplicate check: any existing member holding this card number, even a single
                // match, blocks the change.
                var res = SysConnect.SearchMemberForList(new MemberModel() { CardNo = NewCardNo });
                if (res.Count > 0)
                {
                    Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("新卡号已存在，请重新输入");
                    return false;
                }

                // Hotel, user name and site come from the logged-in user, not from MemberItem.
                string hotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
                string user = UserCommon.StockUsers.GetStockUser().Name;
                string site = UserCommon.StockUsers.GetStockUser().SiteCode;
                // The TUMember carries the old CardNo from MemberItem. The new number goes as a
                // separate argument, and the business source is fixed to PC_BASED.
                var result = SysConnect.UpdateChangedCard(new Server.Models.User.TUMember()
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
                }, NewCardNo, Remark, hotelCode, site, user, (int)EmBusinessSource.PC_BASED);

                // Only an exact match with Constants.SUCCESS counts as success; any other returned
                // text is shown to the user as the reason.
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
