// 补写：首次提交缺少自助收款查询窗口的视图模型（Common.SelfHelpToolForPay.ViewModel.SelfHelpToolForPayVM），按调用方（SelfHelpToolForPay 窗口）写出。
// 窗口以三种构造建它（酒店账、单位公共账套、单位个人账套/会员），搜索时调用 ExcSearchCommand()（查到已支付为 true，
// 窗口据此放开“追加收款”），关闭时读 relatedNoList，表格绑定 AddAccountList（Name、Money、CardNo 等）。
// 写法照 027 的同名视图模型（那是餐饮版，用 ALMERO 的服务）：这里向 041 的 HotelConnect.AliWeChatPayQuery
// 查询支付结果，成功时把实付金额、交易号与时间记到要插账的对象上；本窗口不调用插账，故不写插账命令。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;

namespace Common.SelfHelpToolForPay.ViewModel
{
    /// <summary>
    /// 支付后的结账信息显示
    /// </summary>
    public class SelfHelpToolForPayVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        #region 属性
        /// <summary>
        /// 支付类型  1 微信 2 支付宝
        /// </summary>
        private int payType;
        /// <summary>
        /// 酒店插账信息
        /// </summary>
        public THAccounts addAccount;
        /// <summary>
        /// 账套插账对象
        /// </summary>
        public THUnitAccount uAccount;
        /// <summary>
        /// 会员信息
        /// </summary>
        public TUMember uMember;
        /// <summary>
        /// 操作金额
        /// </summary>
        public decimal Money;

        /// <summary>
        /// 关联编号集合
        /// </summary>
        public List<string> relatedNoList = null;

        /// <summary>
        /// ExcSearchCommand compares this to the literal "会员充值" to pick the member-recharge branch.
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
        /// Sent with payType to AliWeChatPayQuery, so every search re-queries the same order.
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

        /// <summary>
        /// Holds model.State exactly as the query returns it.
        /// </summary>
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

        /// <summary>
        /// Holds the response XML after XMLFormat re-indents it.
        /// </summary>
        private string _DescriptionXML;
        /// <summary>
        /// 描述XML
        /// </summary>
        public string DescriptionXML
        {
            get { return _DescriptionXML; }
            set { _DescriptionXML = value; RaisePropertyChanged("DescriptionXML"); }
        }

        /// <summary>
        /// Each constructor puts exactly one item in it, and ExcSearchCommand reads and writes only
        /// index 0.
        /// </summary>
        private ObservableCollection<AddAccountForPay> addAccountList;
        /// <summary>
        /// 插账集合
        /// </summary>
        public ObservableCollection<AddAccountForPay> AddAccountList
        {
            get { return addAccountList; }
            set { addAccountList = value; RaisePropertyChanged("AddAccountList"); }
        }
        #endregion

        /// <summary>
        /// 酒店账
        /// </summary>
        public SelfHelpToolForPayVM(THAccounts hAccounts, AddAccountForPay payAccount, string out_trade_no, int type, string accountType)
        {
            // The three constructors differ only in which account object they fill: this one sets
            // addAccount, and the other two set uAccount. ExcSearchCommand uses that to choose
            // where to record the payment.
            this.OutTradeNo = out_trade_no;
            this.payType = type;
            this.AddAccountType = accountType;
            this.addAccount = hAccounts;
            AddAccountList = new ObservableCollection<AddAccountForPay>();
            AddAccountList.Add(payAccount);
        }

        /// <summary>
        /// 单位公共账套
        /// </summary>
        public SelfHelpToolForPayVM(THUnitAccount unitAccount, AddAccountForPay payAccount, string out_trade_no, int type, string accountType)
        {
            this.OutTradeNo = out_trade_no;
            this.payType = type;
            this.AddAccountType = accountType;
            this.uAccount = unitAccount;
            AddAccountList = new ObservableCollection<AddAccountForPay>();
            AddAccountList.Add(payAccount);
        }

        /// <summary>
        /// 单位个人账套（会员）
        /// </summary>
        public SelfHelpToolForPayVM(THUnitAccount unitAccount, AddAccountForPay payAccount, TUMember member, string out_trade_no, int type, string accountType)
        {
            this.OutTradeNo = out_trade_no;
            this.payType = type;
            this.AddAccountType = accountType;
            this.uAccount = unitAccount;
            // uMember is only stored; ExcSearchCommand does not read it.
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
            AliWeChatQueryModel model = ServiceConnect.HotelConnect.AliWeChatPayQuery(this.OutTradeNo, this.payType);

            // Description, ResultState and DescriptionXML are refreshed on every query, paid or
            // not, so the window always shows the latest answer.
            this.Description = model.Msg;
            this.ResultState = model.State;
            // XMLFormat parses model.XML with LoadXml, so a response whose XML does not parse
            // throws here, before the Code check, and nothing is recorded.
            this.DescriptionXML = XMLFormat(model.XML);

            //成功情况下
            if (model.Code == "SUCCESS")
            {
                // The amount actually paid, as reported by the payment query, replaces the row's
                // money. It is converted with the current culture.
                this.AddAccountList[0].Money = Convert.ToDecimal(model.Money);
                Money = this.AddAccountList[0].Money;

                // uAccount is checked first. Only a caller setting both public fields would reach
                // the hotel branch with a unit account present, and then it would not be used.
                if (this.uAccount != null)
                {
                    //单位、中介账套与会员充值记到账套对象上
                    this.uAccount.Money = this.AddAccountList[0].Money;
                    this.uAccount.OrderNo = model.TransactionId;
                    // For a member recharge the payment end time goes to Time, and TotalMoney adds
                    // the gift. For example, 100 paid with a 20 gift gives 120.
                    if (AddAccountType == "会员充值")
                    {
                        this.uAccount.Time = Convert.ToDateTime(model.EndTime);
                        this.AddAccountList[0].TotalMoney = this.AddAccountList[0].Money + this.AddAccountList[0].GiftMoney;
                    }
                    else
                    {
                        // For other unit and agency account types the payment end time is stored
                        // as the settle time.
                        this.uAccount.SettleTime = Convert.ToDateTime(model.EndTime);
                    }
                }
                else if (this.addAccount != null)
                {
                    // A hotel account gets only the money and the creation time; the transaction
                    // id is stored only on unit accounts.
                    this.addAccount.Money = this.AddAccountList[0].Money;
                    this.addAccount.CreateTime = Convert.ToDateTime(model.EndTime);
                }
                // Only the code "SUCCESS" returns true. Any other code, such as a payment still
                // pending, returns false and leaves the account objects untouched.
                return true;
            }
            return false;
        }
        #endregion

        #region 公用
        private string XMLFormat(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // Without a resolver, loading the returned XML does not fetch any external resources
            // it refers to.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            StringWriter sw = new StringWriter();
            using (XmlTextWriter xtw = new XmlTextWriter(sw))
            {
                // Each nesting level is indented by two spaces.
                xtw.Indentation = 2;
                xtw.Formatting = Formatting.Indented;
                doc.WriteContentTo(xtw);
                // Closing flushes the writer into the StringWriter before sw.ToString reads it.
                xtw.Close();
            }
            return sw.ToString();
        }
        #endregion
    }
}
