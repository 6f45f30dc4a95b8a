/*
 * Backs a member-card discount dialog. It finds a member by account number, by typed name or by a
 * card swipe, checks that the card is usable, and exposes the member's discount and preferential
 * mode for binding. Lookups from the constructor, the search command and the card reader all end
 * in GetMember, which is the only place that fills Member, MemDiscount and MemMode. A two-second
 * timer started in the constructor polls the card reader on the UI dispatcher until StopTimer
 * runs. Confirming sets State to 1 and IsContinueSettle to true, then sends the
 * "CardDiscountClose" message.
 */
using ALMERO.FrontManage.ChildView;
using ALMERO.Common;
using ALMERO.Common.InterfaceFile.Mcard;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.Member;
using MELREVIO.CommonWindows;
using MELREVIO.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using ALMERO.FrontPrint;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;

namespace ALMERO.FrontManage.ViewModel
{
    public class CardDiscountVM : BaseViewModel
    {

        private string _MemMode;
        /// <summary>
        /// 优惠方式
        /// </summary>
        public string MemMode
        {
            get { return _MemMode; }
            set { _MemMode = value; RaisePropertyChanged("MemMode"); }
        }

        private string _MemDiscount;
        /// <summary>
        /// 会员折扣
        /// </summary>
        public string MemDiscount
        {
            get { return _MemDiscount; }
            set { _MemDiscount = value; RaisePropertyChanged("MemDiscount"); }
        }
        /// <summary>
        /// 输入查询条
        /// </summary>
        private string _SearchText;

        public string SearchText
        {
            get { return _SearchText; }
            set { _SearchText = value; RaisePropertyChanged("SearchText"); }
        }

        /// <summary>
        /// 当前会员
        /// </summary>
        private MemberModel _member;

        public MemberModel Member
        {
            get { return _member; }
            set { _member = value; RaisePropertyChanged("Member"); }
        }
        /// <summary>
        /// 状态码
        /// |--->0代表啥操作也没有做,什么也不是,不含任何信息
        /// |--->1代表结账时的折扣,仅此而已,不必往下走,就停留在结账界面
        /// |--->2代表想要换卡了,(没有点击结账,重新查询会员)
        /// |--->3代表累计现金,需要打印
        /// |--->4代表生成会员卡和充值,需要打印
        /// </summary>
        private int _state;

        public int State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }

        private bool _is_Continue_Settle;

        /// <summary>
        /// Its setter raises no change notification, so bindings won't see updates; within this
        /// class only DiscountAndSettleFunc sets it.
        /// </summary>
        public bool IsContinueSettle
        {
            get { return _is_Continue_Settle; }
            set { _is_Continue_Settle = value; }
        }
        /// <summary>
        /// Starts true and is changed only by MemberCardLimit through the private setter.
        /// </summary>
        private bool _IsEditable = true;
        public bool IsEditable
        {
            get { return _IsEditable; }
            private set { _IsEditable = value; RaisePropertyChanged("IsEditable"); }
        }
        /// <summary>
        /// 构造
        /// </summary>
        public CardDiscountVM(string accNo = null)
        {
            // The parameter check and the reader polling both start before the account check, so
            // they run even when accNo is null or blank.
            MemberCardLimit();
            AutoReadCard();
            if (string.IsNullOrWhiteSpace(accNo)) return;

            // Searches by account number within the current user's hotel; the result goes through
            // GetMemberInfo, so an empty result still shows the not-found warning.
            var tempMember = HotelConnect.SearchMemberInterstInfo(new MemberModel { AccNo = accNo, HotelCode = User.GetUser().HotelCode }, User.GetSiteCode().SiteCode);
            GetMemberInfo(tempMember);
        }
        /// <summary>
        /// 判断会员卡是否受限制
        /// </summary>
        private void MemberCardLimit()
        {
            //查询系统参数是否受限制
            var sysParamList = SysConnect.SearchSysParameter(new SysParaModel { SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetSiteCode().HotelCode });
            // Only the parameter with Code "HY-SYKZ" counts. IsEditable becomes false only when
            // that parameter exists and its FirstValue is exactly "1"; a missing parameter leaves
            // it editable.
            var model = sysParamList.Where(x => x.Code == "HY-SYKZ").FirstOrDefault();
            if (model != null && model.FirstValue == "1")
                IsEditable = false;
            else IsEditable = true;
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        public RelayCommand SelectMemComm
        {
            // Each read of this property builds a new RelayCommand around QueryMethod.
            get { return new RelayCommand(QueryMethod); }
        }

        private void QueryMethod()
        {
            // Blank or whitespace search text does nothing, with no warning.
            if (string.IsNullOrWhiteSpace(SearchText)) return;

            // The trimmed text is sent as Name, so surrounding spaces never reach the lookup.
            var tempMember = HotelConnect.SearchMemberInterstInfo(new MemberModel { Name = SearchText.Trim(), HotelCode = User.GetUser().HotelCode }, User.GetSiteCode().SiteCode);
            GetMemberInfo(tempMember);
        }

        /// <summary>
        /// 查询有幾個符合条件的会员
        /// </summary>
        private void GetMemberInfo(ObservableCollection<MemberModel> MemberList)
        {
            try
            {
                // A null list would throw from Any(), and the catch block passes any exception on
                // to the caller.
                if (MemberList.Any())
                {
                    var thisMember = MemberList.First();

                    // With several matches the user picks one in SelectMemberForPay. A cancel or
                    // an empty selection falls back to the first match, so three matches and a
                    // cancel still load the first.
                    if (MemberList.Count > 1)
                    {
                        SelectMemberForPay needYouCheck = new SelectMemberForPay(MemberList);
                        needYouCheck.ShowDialog();

                        if (needYouCheck.DialogResult == true)
                        {
                            thisMember = needYouCheck._VM.SelectMember ?? thisMember;
                        }
                    }

                    GetMember(thisMember);
                }
                else
                {
                    NotificationShow.ShowWarningBox("会员不存在！");
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取会员
        /// </summary>
        private void GetMember(MemberModel member)
        {
            // Each rejection shows a warning and returns before Member is assigned, so a
            // previously loaded member stays in place.
            if (member.IsCardTypeDisabled == 1)
            {
                NotificationShow.ShowWarningBox("会员级别已禁用！");
                return;
            }
            if (member.MemberState == 2)
            {
                NotificationShow.ShowWarningBox("该会员已挂失！");
                return;
            }
            if (member.MemberState == 3)
            {
                NotificationShow.ShowWarningBox("该会员已注销！");
                return;
            }

            Member = member;
            // After a successful lookup the search box shows the card number, even when a name was
            // typed.
            SearchText = Member.CardNo;
            // Discount is shown as a percentage string, so 85 becomes "85%".
            MemDiscount = member.Discount + "%";//折扣率           
            // Modes 1 and 2 set their label and return; 0 and any other value break out to the
            // final "无优惠" assignment.
            switch (member.PreferentialWay)
            {
                case 0:
                    break;
                case 1:
                    MemMode = "会员价";
                    return;
                case 2:
                    MemMode = "固定折扣";
                    return;
                default:
                    break;
            }
            MemMode = "无优惠";
        }

        private MELREVIO.Shared.BaseModel.RelayCommand _ReadCardCommand;
        public ICommand ReadCardCommand
        {
            get
            {
                // Created once and cached. The command parameter is ignored, and flg 0 marks a
                // manual swipe, which shows warnings.
                return _ReadCardCommand ?? (_ReadCardCommand = new MELREVIO.Shared.BaseModel.RelayCommand(param =>
                {
                    ReadCardCom(0);
                }));
            }
        }

        /// <summary>
        /// 刷卡操作
        /// </summary>
        private void ReadCardCom(int flg = 0)
        {
            // flg 0 is a manual swipe and flg 1 a timer tick. A missing reader file stops polling
            // in both cases but warns only on a manual swipe.
            var filePath = McardInterface.FileExists(1);
            if (!filePath)
            {
                if (flg == 0) NotificationShow.ShowWarningBox(Constants.MemberFileNotExists);
                StopTimer();
                return;
            }
            // When the member setting is not "1", polling stops. A timer tick then returns at
            // once, while a manual swipe still goes on to read the card.
            if (PrintSetConfig.GetIsMember() != "1")
            {
                if (flg == 1)
                {
                    StopTimer();
                    return;
                }
                StopTimer();
            }

            string strErCoce;

            var cardNumber = McardInterface.ReadCard(out strErCoce);
            // Any error text other than "Success" is shown as-is on a manual swipe; polling
            // ticks stay silent.
            if (strErCoce.Equals("Success"))
            {
                // The request carries the card number and the enabled state, and the first result
                // is taken, or null when there is none.
                var tempMember = HotelConnect.SearchMemberInterstInfo(new MemberModel
                {
                    CardNo = cardNumber,
                    MemberState = (short)EMemberState.已启用
                }, User.GetSiteCode().SiteCode).FirstOrDefault();

                if (tempMember == null)
                {
                    // Unlike reader errors, this warning appears on timer ticks as well as on
                    // manual swipes.
                    NotificationShow.ShowWarningBox("没有会员信息！");
                    return;
                }

                // A lost or cancelled card is rejected here, before GetMember runs its own state
                // checks.
                if (tempMember.MemberState == (int)EMemberState.已挂失 || tempMember.MemberState == (int)EMemberState.已注销)
                {
                    NotificationShow.ShowWarningBox("该会员卡已挂失或者注销！");
                    return;
                }
                var memberMode = tempMember;
                GetMember(memberMode);
                // GetMember already sets SearchText to this card number when it accepts the
                // member; this line also runs after a rejection.
                SearchText = memberMode.CardNo;
            }
            else
            {
                if (flg == 0) NotificationShow.ShowWarningBox(strErCoce);
            }
        }
        /// <summary>
        /// 自动读卡
        /// </summary>
        private void AutoReadCard()
        {
            // A new timer is created on each call, and only the constructor calls this method.
            _memberReaderTimer = new System.Timers.Timer();
            _memberReaderTimer.Interval = 2000;
            _memberReaderTimer.Elapsed += (s, r) =>
            {
                // Elapsed fires on a thread-pool thread, so the read goes through the UI
                // dispatcher, where it can show warnings and update bound properties; Invoke
                // blocks that thread until the read finishes.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ReadCardCom(1);
                });
            };
            _memberReaderTimer.Start();
        }
        System.Timers.Timer _memberReaderTimer;
        /// <summary>
        /// 立即停止自动读卡
        /// </summary>
        public void StopTimer()
        {
            // Does nothing if the timer was never created or is already stopped. After disposal
            // polling does not resume for this instance, because only the constructor calls
            // AutoReadCard.
            if (_memberReaderTimer != null && _memberReaderTimer.Enabled)
            {
                _memberReaderTimer.Stop();
                _memberReaderTimer.Enabled = false;
                _memberReaderTimer.Dispose();
            }
        }

        /// <summary>
        /// 折扣命令
        /// </summary>
        ICommand _discountAndSettleCommand;
        public ICommand DiscountAndSettleCommand
        {
            get
            {
                return _discountAndSettleCommand ?? (_discountAndSettleCommand = new RelayCommand(DiscountAndSettleFunc));
            }
        }

        /// <summary>
        /// 折扣并结账
        /// </summary>
        private void DiscountAndSettleFunc()
        {
            // With no member loaded the command does nothing and shows no warning.
            if (Member != null)
            {
                // An InvalidDate earlier than the current time blocks settlement and leaves State
                // and IsContinueSettle unchanged.
                if (Member.InvalidDate < DateTime.Now)
                {
                    NotificationShow.ShowWarningBox("该会员卡已过期！");
                    return;
                }
                // State and IsContinueSettle are set before the message is sent, so a receiver
                // that handles "CardDiscountClose" synchronously already sees both values.
                State = 1;
                IsContinueSettle = true;
                Messenger.Default.Send<string>("CardDiscountClose");
            }
        }

    }
}
