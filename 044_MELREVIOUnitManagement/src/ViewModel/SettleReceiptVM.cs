/*
 * Collects a settlement payment for a unit balance by cash, bank card or member card. The
 * constructor turns the incoming balance into a positive amount to collect, defaults to cash and
 * reads the user's platform. Member-card mode adds SelectMemberComm to pick a member, RechargeComm
 * to top up the card after a permission check, and ClearComm to drop the member. CollectionComm
 * runs CollectionMethod, which checks the amount and, for member cards, the balance, expiry and
 * password. It then stores a THUnitAccount in CollectionAccount and sends the close message to
 * SettleReceiptView.
 */
using GalaSoft.MvvmLight.Messaging;
using ALMERO.Common;
using ALMERO.SvcModel.Member;
using MELREVIO.CommonBusiness.Model;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.MemberManagement.ChildWindow;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows;


namespace MELREVIO.UnitManagement.ViewModel
{
    public class SettleReceiptVM : BaseViewModel
    {
        public SettleReceiptVM(decimal accSum)
        {
            // ActualMoney must be non-empty for CollectionMethod to proceed, and starting it at
            // "1" satisfies that check.
            this.ActualMoney = "1";
            // Platform falls back to 1 when the user has no BusinessSource, so it has a value for
            // the permission check and the no-password call.
            Platform = StockUsers.GetStockUser().BusinessSource ?? 1;
            this.CollectionType = 1;
            // The balance arrives negative; e.g. accSum -250 gives SettleMoney 250.
            SettleMoney = -accSum;
        }

        #region 数据源
        /// <summary>
        /// These are public fields rather than properties, so changing them raises no notification.
        /// </summary>
        public string ActualMoney;//实际到账开关
        public short? Platform;

        /// <summary>
        /// 收款金额
        /// </summary>
        private decimal? _settleMoney;
        public decimal? SettleMoney
        {
            get { return _settleMoney; }
            set { _settleMoney = value; this.RaisePropertyChanged("SettleMoney"); }
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        private MemberModel _member;
        public MemberModel Member
        {
            get { return _member; }
            set { _member = value; this.RaisePropertyChanged("Member"); }
        }

        /// <summary>
        /// 收款类型
        /// </summary>
        private int _collectionType;
        /// <summary>
        /// 1 is cash, 2 is bank card and 3 is member card, as mapped in CollectionMethod.
        /// </summary>
        public int CollectionType
        {
            get { return _collectionType; }
            set { _collectionType = value; this.RaisePropertyChanged("CollectionType"); }
        }



        /// <summary>
        /// 收款对象
        /// </summary>
        private THUnitAccount _collectionAccount;
        public THUnitAccount CollectionAccount
        {
            get { return _collectionAccount; }
            set { _collectionAccount = value; this.RaisePropertyChanged("CollectionAccount"); }
        }

        /// <summary>
        /// 会员密码
        /// </summary>
        private string _password;
        public string Password
        {
            get { return _password; }
            set { _password = value; this.RaisePropertyChanged("Password"); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; this.RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// 收款类型
        /// </summary>
        public class Collection
        {
            public string Code { get; set; }
            public string Value { get; set; }
        }
        #endregion


        #region 命令

        private RelayCommand _RechargeComm;
        public ICommand RechargeComm
        {
            get { return _RechargeComm ?? (_RechargeComm = new RelayCommand(param => Recharge())); }
        }

        private RelayCommand _SelectMemberComm;
        public ICommand SelectMemberComm
        {
            get { return _SelectMemberComm ?? (_SelectMemberComm = new RelayCommand(param => SelectMember())); }
        }

        private RelayCommand _ClearComm;
        public ICommand ClearComm
        {
            get { return _ClearComm ?? (_ClearComm = new RelayCommand(param => ClearMethod())); }
        }

        private RelayCommand _CollectionComm;
        public ICommand CollectionComm
        {
            get { return _CollectionComm ?? (_CollectionComm = new RelayCommand(param => CollectionMethod())); }
        }
        #endregion

        #region 方法

        public void Recharge()
        {
            // Nothing happens unless a member is chosen and the member-card type is active.
            if (Member != null && CollectionType == 3)
            {
                // Platform 1 needs right TSQX0017 and platform 2 needs Constants.CYTSQX0047, while
                // any other platform skips the check. A missing right opens an authorization
                // dialog over the main window that accepts either code for the user's site, and
                // the recharge stops unless that dialog reports success.
                if ((Platform == 1 && !StockUsers.VerifyRolePerm("TSQX0017"))
                || (Platform == 2 && !StockUsers.VerifyRolePerm(Constants.CYTSQX0047)))
                {

                    VerifyAuthority verify = new VerifyAuthority(new string[]
                    {
                        "TSQX0017", Constants.CYTSQX0047
                    }, StockUsers.GetStockUser().SiteCode);
                    verify.Owner = Application.Current.MainWindow;
                    verify.ShowDialog();
                    
                    if (!verify.IsSuccess)
                        return;
                }
                // The card number and 0 are passed to the recharge dialog, which is owned by the
                // main window.
                RechargeActionView view = new RechargeActionView(Member.CardNo, 0) { Owner = Application.Current.MainWindow };
                view.ShowDialog();
                if (view.HasResult)
                {
                    // The member is reloaded by archive number so that CollectionMethod's balance
                    // check sees the new balance; if nothing is found, Member becomes null.
                    Member = ServiceConnect.SearchMemberInfo(new MemberModel() { ArchivesNo = Member.ArchivesNo }).FirstOrDefault();

                }
                else
                {
                    // This warning is shown when the recharge dialog closes without a result.
                    NotificationShow.ShowWarningBox("请选中会员！");
                }
            }
        }

        public void SelectMember()
        {
            SelectMemberView view = new SelectMemberView();
            view.ShowDialog();
            // The member is replaced only when the dialog confirms and an item is selected; a
            // cancel keeps the previous member.
            if (view.Result && view._vm.SelectMemberItem != null)
                Member = view._vm.SelectMemberItem;
        }

        public void ClearMethod()
        {
            Member = null;
        }

        public void CollectionMethod()
        {
            bool verify = false;
            // A missing or non-positive amount, or an empty ActualMoney, stops here with the same
            // warning.
            if (SettleMoney == null || SettleMoney <= 0 || string.IsNullOrWhiteSpace(ActualMoney))
            {
                NotificationShow.ShowWarningBox("收款必须大于0！");
                return;
            }
            string Unit = "";
            string BusinessType = "";
            string BusinessDetail = "";
            string ReceivablesType = "";
            // Each type sets a business code, a receivable label and a detail text. Any other type
            // value leaves all three empty and still builds the record.
            if (CollectionType == 1)
            {
                BusinessType = "YW-DWJS-SK-XJ";
                ReceivablesType = "现金收款";
                BusinessDetail = "单位结算-现金";
               
            }
            else if (CollectionType == 2)
            {
                BusinessType = "YW-DWJS-SK-YHK";
                ReceivablesType = "银行卡收款";
                BusinessDetail = "单位结算-银行卡";

            }
            else if (CollectionType == 3)
            {
                BusinessType = "YW-DWJS-HYK";
                ReceivablesType = "会员卡收款";
                BusinessDetail = "单位结算-会员卡";
                if (Member == null)
                {
                    NotificationShow.ShowWarningBox("请选择会员！");
                    return;
                }
                if (string.IsNullOrEmpty(Member.CardNo))
                {
                    NotificationShow.ShowWarningBox("请选择会员！");
                    return;
                }
                // Example: a card with 200 available is refused for a collection of 250.
                if (Member.ConsumeMoney<SettleMoney)
                {
                    NotificationShow.ShowWarningBox("会员卡余额不足！");
                    return;
                }
                // A null InvalidDate means no expiry, so the check passes.
                if (Member.InvalidDate!=null&&Member.InvalidDate < DateTime.Now)
                {
                    NotificationShow.ShowWarningBox("该会员卡已过期！");
                    return;
                }

               
                               
                // When IsNoPwdPay returns false a password is required. If its out flag is true,
                // the amount exceeds the single-payment limit and a warning says so first. Closing
                // the password window without verification aborts the collection.
                if (!MemberNoPwdPayment.IsNoPwdPay(SettleMoney.Value, Platform.Value, out verify, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().SiteCode))
                {
                    if (verify)
                    {
                        NotificationShow.ShowWarningBox("会员卡单次支付超过限额,需要密码验证");
                    }
                    VerifyPasswordWindow vw = new VerifyPasswordWindow(Member.CardNo, Member.AccNo);
                    vw.ShowDialog();
                    if (!vw.IsVerifyPassword) return;
                }

  
                // For member cards the member's AccNo becomes CustomAcc, while cash and bank-card
                // entries keep it empty.
                Unit = Member.AccNo;
            }

            // Money stays positive here, e.g. 250 in the example above. CardNo comes from any
            // member still selected, even when paying by cash or bank card. The early returns
            // above leave CollectionAccount unchanged.
            CollectionAccount = new THUnitAccount
            {
                CustomType = 0,
                CustomAcc = Unit,
                BusinessType = BusinessType,
                BusinessDetail = BusinessDetail,
                ReceivablesType = ReceivablesType,
                CardNo = Member == null ? null : Member.CardNo,
                Money = SettleMoney,
                Remark = Remark,
                Creater = StockUsers.GetStockUser().UserId,
                Name = StockUsers.GetStockUser().Name,
                Time = DateTime.Now,
            };
            // This is reached only after CollectionAccount is filled, and the message goes to
            // recipients of type SettleReceiptView.
            Messenger.Default.Send<string, SettleReceiptView>("CloseSettleReceipt");
        }

        #endregion

    }
}
