// 补写：首次提交缺少会员模块自助收款查询窗口 SelfHelpToolForPay 的视图模型 SelfHelpToolForPayModel，按调用方（SelfHelpToolForPay 的三个构造）写出。
// 窗口以三种构造建它（YUAccounts 酒店账、HUnitAccount 单位预收/帐套、THUnitAccount+TUMember 会员充值），
// 搜索调用 ExcSearchCommand()，读 Money；收到 "CloseSelfHelpToolForPay" 时读 relatedNoList。
// 写法照 027 的同名视图模型 SelfHelpToolForPayVM（构造参数与本窗口一一相同），服务改走本模块的
// ServiceConnect.HotelConnect / ServerConnect.SysConnect（方法与参数一致），酒店编码取 StockUsers。
// “确认插账”（ConfirmCommand → ExcConfirm）照 027 那份：按插账类型走 HotelConnect.SaveAccountForThirdPay / SaveAccountForAliWeChat，
// 账户类型取 AccoutTpye（本部分 MemberEnums，取值同 027 FrontEnums），插账成功记下关联编号并发 "CloseSelfHelpToolForPay"；
// 窗口的“确认”按钮在查到支付成功后可用（与“插账明细”同）。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Member;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Shared.UserCommon;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.MemberManagement.ServiceConnect;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// 支付后的结账信息显示
    /// </summary>
    public class SelfHelpToolForPayModel : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        #region 属性
        /// <summary>
        /// 支付类型  1 微信 2 支付宝
        /// </summary>
        private int payType;
        /// <summary>
        /// 插账信息
        /// </summary>
        public ALMERO.SvcModel.User.YUAccounts addAccount;
        /// <summary>
        /// 账套插账对象
        /// </summary>
        public HUnitAccount addUnitAccount;
        /// <summary>
        /// 操作金额
        /// </summary>
        public decimal Money;
        /// <summary>
        /// 会员插账对象
        /// </summary>
        public THUnitAccount uAccount;
        /// <summary>
        /// 会员信息
        /// </summary>
        private TUMember uMember;

        /// <summary>
        /// 关联编号集合
        /// </summary>
        public List<string> relatedNoList = null;

        /// <summary>
        /// The switch statements in ExcSearchCommand and ExcConfirm compare this text exactly.
        /// "单位预收款" and "单位帐套收款" share one branch and "会员充值" has its own. Any other value, null
        /// included, goes to the default branch, which uses addAccount.
        /// </summary>
        private string _AddAccountType;
        /// <summary>
        /// 插账类型
        /// </summary>
        public string AddAccountType
        {
            set { _AddAccountType = value; RaisePropertyChanged("AddAccountType"); }
            get { return _AddAccountType; }
        }
        /// <summary>
        /// 付款交易订单号
        /// </summary>
        private string _OutTradeNo;
        /// <summary>
        /// 付款交易订单号
        /// </summary>
        public string OutTradeNo
        {
            set { _OutTradeNo = value; RaisePropertyChanged("OutTradeNo"); }
            get { return _OutTradeNo; }
        }

        private string _ResultState;
        /// <summary>
        /// 结果状态标志
        /// </summary>
        public string ResultState
        {
            get { return _ResultState; }
            set { _ResultState = value; RaisePropertyChanged("ResultState"); }
        }

        private string _Description;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; RaisePropertyChanged("Description"); }
        }

        private string _DescriptionXML;
        /// <summary>
        /// 描述XML
        /// </summary>
        public string DescriptionXML
        {
            get { return _DescriptionXML; }
            set { _DescriptionXML = value; RaisePropertyChanged("DescriptionXML"); }
        }

        private ObservableCollection<AddAccountForPay> addAccountList;
        /// <summary>
        /// 插账集合.
        /// </summary>
        public ObservableCollection<AddAccountForPay> AddAccountList
        {
            get { return addAccountList; }
            set { addAccountList = value; RaisePropertyChanged("AddAccountList"); }
        }
        #endregion


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="payAccount"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="type"></param>
        /// <param name="accountType"></param>
        public SelfHelpToolForPayModel(ALMERO.SvcModel.User.YUAccounts hAccounts, AddAccountForPay payAccount,string out_trade_no,int type,string accountType)
        {
            //赋值
            this.OutTradeNo = out_trade_no;
            // payType is only passed on to AliWeChatPayQuery, which checks the payment identified
            // by OutTradeNo.
            this.payType = type;
            this.AddAccountType = accountType;
            // Each constructor fills just one of addAccount, addUnitAccount and uAccount, and the
            // others stay null. The accountType a caller passes must therefore select the branch
            // that works on the object it supplied.
            this.addAccount = hAccounts;
            // The list always holds exactly the one payment row given here, and every later step
            // reads and writes it as AddAccountList[0].
            AddAccountList = new ObservableCollection<AddAccountForPay>();
            AddAccountList.Add(payAccount);
        }

        /// <summary>
        /// 单位预收和帐套构造
        /// </summary>
        /// <param name="unitAccount"></param>
        /// <param name="payAccount"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="type"></param>
        /// <param name="accountType"></param>
        public SelfHelpToolForPayModel(HUnitAccount unitAccount, AddAccountForPay payAccount, string out_trade_no, int type, string accountType)
        {
            //赋值
            this.OutTradeNo = out_trade_no;
            this.payType = type;
            this.AddAccountType = accountType;
            // With this constructor, accountType is expected to be one of the two unit texts,
            // because only that branch writes to addUnitAccount.
            this.addUnitAccount = unitAccount;
            AddAccountList = new ObservableCollection<AddAccountForPay>();
            AddAccountList.Add(payAccount);
        }

        /// <summary>
        /// 会员构造
        /// </summary>
        /// <param name="unitAccount"></param>
        /// <param name="payAccount"></param>
        /// <param name="member"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="type"></param>
        /// <param name="accountType"></param>
        public SelfHelpToolForPayModel(THUnitAccount unitAccount, AddAccountForPay payAccount, TUMember member, string out_trade_no, int type, string accountType)
        {
            //赋值
            this.OutTradeNo = out_trade_no;
            this.payType = type;
            this.AddAccountType = accountType;
            // The member object is kept with the recharge account because ComputeGiftMoney reads
            // uMember.MemberType, and ExcConfirm sends uMember with the saved recharge.
            this.uAccount = unitAccount;
            this.uMember = member;
            AddAccountList = new ObservableCollection<AddAccountForPay>();
            AddAccountList.Add(payAccount);
        }

        #region 命令
        /// <summary>
        /// 查询执行
        /// <para>false:待支付 true:向下执行</para>
        /// </summary>
        public bool ExcSearchCommand()
        {
            //向服务器发送请求
            AliWeChatQueryModel model=HotelConnect.AliWeChatPayQuery(this.OutTradeNo, this.payType, StockUsers.GetStockUser().HotelCode);

            //赋值
            this.Description = model.Msg;
            // These three properties are set before the success check, so a failed or
            // still-pending query shows the server's message and state too.
            this.ResultState = model.State;
            // XMLFormat parses model.XML as a full document, so the returned XML must be
            // well-formed for this step to succeed.
            this.DescriptionXML = XMLFormat(model.XML);

            //成功情况下
            if (model.Code == "SUCCESS")
            {
                //赋值支付金额
                string money=model.Money;
                // Convert.ToDecimal turns a null string into 0 and parses any other text using the
                // current culture. The same paid amount then goes to the row, to Money, and to
                // whichever account the switch picks.
                this.AddAccountList[0].Money = Convert.ToDecimal(money);

                //赋值
                Money = Convert.ToDecimal(money);

                switch (AddAccountType)
                {
                    //单位预收，帐套 插账
                    case "单位预收款":
                    case "单位帐套收款":
                        // Only the branch for the type in use is filled with amount, transaction
                        // id and time. ExcConfirm later sends that object as it stands, so a true
                        // result here must come before confirming.
                        this.addUnitAccount.Money = this.AddAccountList[0].Money;
                        this.addUnitAccount.OrderNo = model.TransactionId;
                        // Convert.ToDateTime gives DateTime.MinValue when EndTime is null.
                        this.addUnitAccount.SettleTime = Convert.ToDateTime(model.EndTime);
                        break;
                    //会员插账
                    case "会员充值":
                        //赋值
                        this.uAccount.Money = this.AddAccountList[0].Money;
                        this.uAccount.OrderNo = model.TransactionId;
                        // The member branch stores the time in Time, while the unit branch uses
                        // SettleTime and the hotel branch uses CreateTime.
                        this.uAccount.Time = Convert.ToDateTime(model.EndTime);
                        //计算赠送金额
                        this.AddAccountList[0].GiftMoney = ComputeGiftMoney(this.AddAccountList[0].Money);
                        this.AddAccountList[0].TotalMoney = this.AddAccountList[0].Money + this.AddAccountList[0].GiftMoney;
                        break;
                    default:
                        // The hotel account stores money as an integer count of hundredths. For
                        // example, 12.34 becomes 1234. Convert.ToInt32 rounds halves to even, so
                        // 0.125 × 100 = 12.5 becomes 12.
                        this.addAccount.Money = Convert.ToInt32(this.AddAccountList[0].Money * 100);
                        this.addAccount.ThirdpayNo = model.TransactionId;
                        this.addAccount.CreateTime = Convert.ToDateTime(model.EndTime);
                        break;
                }
                // A true result means the payment succeeded and the chosen account object is ready
                // for ExcConfirm.
                return true;
            }
            else
            {
                // On any code other than SUCCESS, Money, the row and the account objects stay as
                // they were.
                return false;
            }
        }
        /// <summary>
        /// 计算赠送金额
        /// </summary>
        /// <param name="rechargeMoney"></param>
        /// <returns></returns>
        private decimal ComputeGiftMoney(decimal rechargeMoney)
        {
            //赠送金额比率
            string str = uMember.MemberType;
            // The member type is looked up by the member's type code to get its numeric id, which
            // is the key of the recharge rule.
            ObservableCollection<MemberTypeModel> memberTypeList = SysConnect.SearchMemberType(
                new MemberTypeModel
                {
                    TypeCode = str
                }
                );
            // If no member type matches, there is no gift and 0 is returned without asking for a
            // rule.
            if (memberTypeList.Count <= 0)
            {
                return 0;
            }
            // When several types match the code, only the first one is used.
            string id = memberTypeList[0].Id.ToString();
            //赠送金额值
            decimal? giftMoney = SysConnect.GetRechargeRoleModel(
                new RechargeRoleModel
                {
                    RechargeMoney = rechargeMoney,
                    CardTypeid = int.Parse(id),
                    HotelCode = StockUsers.GetStockUser().HotelCode
                }
                ).GiftMoney;
            // A rule with no gift value counts as a gift of 0.
            if (giftMoney == null)
            {
                return 0;
            }
            return (decimal)giftMoney;
        }
        /// <summary>
        /// 执行查询的验证
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExcSearchCommand(string obj)
        {
            return true;
        }
        #endregion

        #region 确认
        /// <summary>
        /// 确认操作，保存插账.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<string> ConfirmCommand
        {
            // Each read builds a new RelayCommand that runs ExcConfirm with the button's
            // parameter.
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<string>(ExcConfirm); }
        }

        /// <summary>
        /// 执行确认
        /// </summary>
        /// <param name="obj"></param>
        public void ExcConfirm(string obj)
        {
            // This initial instance is always replaced, because every branch of the switch assigns
            // the service result.
            MemberPayForAliWeChat model = new MemberPayForAliWeChat();
            //根据类型插账
            switch (AddAccountType)
            {
                case "单位预收款":
                case "单位帐套收款":
                    // Both account objects are passed. With the unit constructor, addAccount is
                    // null, and the integer account type marks this as a unit posting.
                    model = HotelConnect.SaveAccountForThirdPay(this.addAccount, this.addUnitAccount, (int)AccoutTpye.UnitAccout, AddAccountType);
                    break;
                //会员插账
                case "会员充值":
                    // The gift is the one ComputeGiftMoney worked out during the successful
                    // search. The account type is cast to short here, whereas the other two calls
                    // use int.
                    model = HotelConnect.SaveAccountForAliWeChat(this.uAccount, this.uMember, this.AddAccountList[0].GiftMoney, (short)AccoutTpye.UserAccount);
                    break;

                default:
                    // The hotel-account path takes the same call as the unit path and differs only
                    // in the account type it passes.
                    model = HotelConnect.SaveAccountForThirdPay(this.addAccount, this.addUnitAccount, (int)AccoutTpye.HotelAccount, AddAccountType);
                    break;
            }
            // Success is recognised only when the result text is exactly "插账成功". Any other text is
            // shown as an error.
            if (model.Result == "插账成功")
            {
                // The related numbers are stored before the close message is sent, so whoever
                // handles the message can already read relatedNoList.
                relatedNoList = model.RelationId;
                NotificationShow.ShowSuccessBox(model.Result);

                //关闭本window
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send("CloseSelfHelpToolForPay");
            }
            else
            {
                // On failure the window stays open and relatedNoList keeps its earlier value.
                NotificationShow.ShowErrorBox(model.Result);
            }
        }
        #endregion

        #region 公用
        /// <summary>
        /// The query's raw XML is re-indented with two spaces per level for display.
        /// </summary>
        private string XMLFormat(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while parsing.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            StringWriter sw = new StringWriter();
            using (XmlTextWriter xtw = new XmlTextWriter(sw))
            {
                xtw.Indentation = 2;
                xtw.Formatting = Formatting.Indented;
                // WriteContentTo writes the document's child nodes into the indenting writer.
                doc.WriteContentTo(xtw);
                // Closing flushes the writer, so the StringWriter holds the full text before it is
                // read.
                xtw.Close();
            }
            return sw.ToString();
        }
        #endregion
    }
}
