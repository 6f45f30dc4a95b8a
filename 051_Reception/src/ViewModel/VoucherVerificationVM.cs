/*
 * Lets a cashier look up customer coupons for one order, check that a chosen coupon fits the bill,
 * and record its use. The search command runs Refresh, which asks the marketing service for
 * coupons matching DishKey and fills SendLogList. The confirm command runs ComfirmFunc, which
 * checks SelectSendLogItem (and SelectFQ for room coupons) against the order's amounts, builds a
 * verification log, and gets a ledger entry from accountItem. Both go to the marketing service in
 * one save call. When Flag is not 0, accountItem also changes the shared accountsorder totals in
 * memory, and ComfirmFunc puts them back if the save fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.ViewModelBase;
using Common;
using GalaSoft.MvvmLight.Command;
using Common.ShowWindow;
using MELREVIO.MarketingManagement;
using MELREVIO.MarketingManagement.ServiceConnect;
using ALMERO.SvcModel.Marketing;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services.ServiceConnect;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using Model.HotelModels;
using Model;

namespace Reception.ViewModel
{
    /// <summary>
    /// 营销管理-优惠券核销
    /// </summary>
    public class VoucherVerificationVM : BaseViewModel
    {
        /// <summary>
        /// Flag 核销标识（0为酒店核销，1出账核销）
        /// </summary> 
        private int Flag;
        /// <summary>
        /// 核销时的批次号
        /// </summary> 
        private string CouponBatchNo;
        /// <summary>
        /// The order being settled; both constructors set it, and Refresh, ComfirmFunc and
        /// accountItem all read it, while accountItem can change its totals when Flag is not 0.
        /// </summary>
        public AccountsOrder accountsorder;
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Accountsorder"></param>
        public VoucherVerificationVM(AccountsOrder Accountsorder, string couponBatchNo)
        {
            // Flag keeps its default of 0 here, so accountItem never changes the order's totals
            // for a view model built with this constructor.
            CouponBatchNo = couponBatchNo;
            accountsorder = Accountsorder;
            // An empty RoomNo selects GroupName as the display name, the same rule accountItem
            // uses for the entry's Name on the voucher path.
            if (string.IsNullOrEmpty(Accountsorder.RoomNo))
                Name = Accountsorder.GroupName;
            else
                Name = Accountsorder.Name;

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accountSorder"></param>
        public VoucherVerificationVM(AccountsOrder accountSorder, THAccounts addHAccounts, string couponBatchNo, int flag)
        {
            // This value is replaced by the generated entry inside accountItem whenever Flag is
            // not 0.
            AddHAccounts = addHAccounts;
            accountsorder = accountSorder;
            if (string.IsNullOrEmpty(accountSorder.RoomNo))
                Name = accountSorder.GroupName;
            else
                Name = accountSorder.Name;
            // Any value other than 0 makes accountItem add the coupon amount to the order's
            // totals. A value of exactly 1 also books the entry under FCheckOutOrderNo.
            Flag = flag;
            CouponBatchNo = couponBatchNo;
        }
        #endregion

        #region 属性

        List<TUOrder> OrderList = new List<TUOrder>();
        List<TUHistoryOrder> HisOrderList = new List<TUHistoryOrder>();
        private RelayCommand _confirmCommand;
        /// <summary>
        /// 输入查询的值
        /// </summary>
        private string _dishKey;
        /// <summary>
        /// 输入查询的值
        /// </summary>
        public string DishKey
        {
            get { return _dishKey; }
            set { _dishKey = value; RaisePropertyChanged("DishKey"); }
        }
        private DataPage<YMSendLog> _page;
        /// <summary>
        /// 分页
        /// </summary>
        public DataPage<YMSendLog> Page
        {
            // Created on first read, so bindings never see null.
            get { return _page ?? (_page = new DataPage<YMSendLog>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        private ObservableCollection<YMSendLog> _SendLogList;
        /// <summary>
        /// 优惠券列表
        /// </summary>
        public ObservableCollection<YMSendLog> SendLogList
        {
            // Created on first read; Refresh clears and refills this same instance and does not
            // replace it.
            get { return _SendLogList ?? (_SendLogList = new ObservableCollection<YMSendLog>()); }
            set { _SendLogList = value; RaisePropertyChanged("SendLogList"); }
        }
        private YMSendLog _SelectSendLogItem;
        /// <summary>
        /// 选中项
        /// </summary>
        public YMSendLog SelectSendLogItem
        {
            get { return _SelectSendLogItem; }
            set
            {
                _SelectSendLogItem = value; RaisePropertyChanged("SelectSendLogItem");
            }
        }

        private ObservableCollection<THAccounts> _FQList;
        /// <summary>
        /// 房券列表
        /// </summary>
        public ObservableCollection<THAccounts> FQList
        {
            // Created on first read like the other lists; SelectFQ holds the room-charge entry
            // picked for a room coupon.
            get { return _FQList ?? (_FQList = new ObservableCollection<THAccounts>()); }
            set { _FQList = value; RaisePropertyChanged("FQList"); }
        }
        private THAccounts _SelectFQ;
        /// <summary>
        /// 选中房券
        /// </summary>
        public THAccounts SelectFQ
        {
            get { return _SelectFQ; }
            set
            {
                _SelectFQ = value; RaisePropertyChanged("SelectFQ");
            }
        }

        private string _name;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        private string _RoomNo;
        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo
        {
            get { return _RoomNo; }
            set
            {
                _RoomNo = value;
                RaisePropertyChanged("RoomNo");
            }
        }
        private string _RoomTypeTitle;
        /// <summary>
        /// 房型
        /// </summary>
        public string RoomTypeTitle
        {
            get { return _RoomTypeTitle; }
            set
            {
                _RoomTypeTitle = value;
                RaisePropertyChanged("RoomTypeTitle");
            }
        }

        private ObservableCollection<Accounts> _addAccounts;
        /// <summary>
        /// 要添加的账务信息
        /// </summary>
        public ObservableCollection<Accounts> AddAccountsList
        {
            get
            {
                if (_addAccounts == null)
                {
                    _addAccounts = new ObservableCollection<Accounts>();
                }
                return _addAccounts;
            }
            set
            {
                _addAccounts = value;
                RaisePropertyChanged("AddAccountsList");
            }
        }

        THAccounts _addHAccounts;
        /// <summary>
        /// 要添加的账务信息
        /// </summary>
        public THAccounts AddHAccounts
        {
            get
            {
                if (_addHAccounts == null)
                {
                    // Created on first read, so AddHAccounts never returns null even when the
                    // first constructor was used.
                    _addHAccounts = new THAccounts();
                }
                return _addHAccounts;
            }
            set
            {
                _addHAccounts = value;
                RaisePropertyChanged("AddHAccounts");
            }
        }
        #endregion

        #region 方法

        public RelayCommand SearchCommand
        {
            // Each read builds a new command that wraps SearchCom.
            get { return new RelayCommand(SearchCom); }
        }

        public void SearchCom()
        {
            Refresh();
        }
        /// <summary>
        /// A blank DishKey only shows a prompt and leaves SendLogList as it was; a service reply
        /// without the success remark shows that remark and leaves the list empty.
        /// </summary>
        public void Refresh()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(DishKey))
                {
                    // HotelCode and SiteCode both take the user's HotelCode. An empty batch number
                    // is sent as null, and the order number goes as the second argument.
                    VerificateResponse response = MarketingConnect.SearchCanUseSendLogForPMSNew(new YMSendLog()
                    {
                        QueryCondition = DishKey,
                        HotelCode = User.GetUser().HotelCode,
                        SiteCode = User.GetUser().HotelCode,
                        CouponBatchNo = CouponBatchNo == "" ? null : CouponBatchNo
                    }, accountsorder.OrderNo);
                    // The list is cleared before the result is checked, so a failed search also
                    // empties it.
                    SendLogList.Clear();
                    // Only an exact match of ResultRemark with the success text counts as success.
                    if (response.ResultRemark.Equals("成功"))
                    {
                        foreach (YMSendLog item in response.SendLogForList)
                        {
                            // A missing begin or end date shows as asterisks. For example, a begin
                            // date with no end date yields that date, the range word, then the
                            // asterisks.
                            string effectiveBeginDate = !item.EffectiveBeginDate.HasValue ? "***" : item.EffectiveBeginDate.Value.ToShortDateString();
                            string effectiveEndDate = !item.EffectiveEndDate.HasValue ? "***" : item.EffectiveEndDate.Value.ToShortDateString();
                            item.EffectiveDate = effectiveBeginDate + " 至 " + effectiveEndDate;
                            // For an order with StandardType 2, each coupon triggers a query of
                            // the order's earlier verification logs before the coupon is added.
                            if (accountsorder.StandardType == 2)//钟点房
                            {
                                List<YMVerificateLog> CouponTypeVerificateLogList = MarketingConnect.SearchVerificateLogForPage(new YMVerificateLog()
                                {
                                    OrderNo = accountsorder.OrderNo
                                }, null).List.ToList();
                                // The query depends only on the order number, so a hit on the
                                // first coupon ends Refresh with the list still empty. Coupons
                                // already added stay, and the rest are skipped.
                                if (CouponTypeVerificateLogList.Exists(p => p.CouponType == 1))//房券
                                {
                                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "钟点房只能核销一张房券！" });
                                    return;
                                }
                            }
                            SendLogList.Add(item);
                        }
                    }
                    else
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = response.ResultRemark });
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "请输入优惠券号" });
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 核销命令
        /// </summary>
        public RelayCommand ComfirmCommand
        {
            // Built once and cached, unlike SearchCommand.
            get { return _confirmCommand ?? (_confirmCommand = new RelayCommand(ComfirmFunc)); }
        }

        /// <summary>
        /// 核销
        /// </summary>    
        private void ComfirmFunc()
        {
            try
            {
                // Without a selected coupon nothing is checked or saved.
                if (SelectSendLogItem == null)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "请选择需要核销的优惠券。" });
                    return;
                }
                //账单信息
                decimal ZeroYE = Math.Round((accountsorder.Zxf ?? 0) + (accountsorder.Totalys ?? 0) - (accountsorder.Zsk ?? 0) + (accountsorder.Xj ?? 0) + (accountsorder.Yhk ?? 0) + (accountsorder.WxPAY ?? 0) + (accountsorder.ZfbPay ?? 0), 2);
                YMVerificateLog item;
                #region 创建核销对象，检查核销合法性

                #region 是否符合使用条件

                // ZeroYE, computed above, is Zxf + Totalys − Zsk + Xj + Yhk + WxPAY + ZfbPay with
                // nulls as 0, rounded to 2 places. For example, Zxf 500, Zsk 300, Xj 100 and the
                // rest 0 give 300. A voucher whose Money exceeds it is refused.
                if (SelectSendLogItem.CouponType == 0)//代金券
                {
                    if (SelectSendLogItem.Money > ZeroYE)
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "不能使用该优惠券，因为优惠券金额大于可结算金额" });
                        return;
                    }
                    // A MinimumLimitMoney of 0 means no minimum. For example, a minimum of 400
                    // against a ZeroYE of 300 is refused.
                    if (SelectSendLogItem.MinimumLimitMoney != 0 && SelectSendLogItem.MinimumLimitMoney > ZeroYE)
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "不能使用该优惠券，因为消费金额小于最低限制使用金额" });
                        return;
                    }
                    // Declining the dialog returns before any object is built or any service is
                    // called.
                    if (Common.ShowWindow.UMessageBox.Show(Common.Constants.TOOLTIPTITLE, "是否确认要核销该优惠券（该操作不可逆）") == false)
                    {
                        return;
                    }
                }
                else if (SelectSendLogItem.CouponType == 1)//房券
                {
                    if (SelectFQ == null)
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "请选择需要抵扣的房费。" });
                        return;
                    }
                    // For a room coupon the limit is checked with the selected charge entry's
                    // Money, not the coupon's own Money.
                    if (SelectFQ.Money > ZeroYE)
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "不能使用该优惠券，因为优惠券金额大于可结算金额" });
                        return;
                    }
                    // Loads the room-coupon entries already on this order, so a new one can be
                    // checked against the room charge Ff.
                    ObservableCollection<THAccounts> ofq = HotelConnect.SearchHAccounts(new THAccounts() { BusinessType = Constants.YYXM_JS_FQ, No = accountsorder.OrderNo });
                    // For example, Ff 400, earlier room coupons totalling 300 and a selected entry
                    // of 200 give 500 > 400, so the coupon is refused. A total exactly equal to Ff
                    // is allowed.
                    if ((ofq.Sum(x => x.Money)) + SelectFQ.Money > (accountsorder.Ff ?? 0))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "不能使用该优惠券，房券优惠金额大于总房费" });
                        return;
                    }
                    if (Common.ShowWindow.UMessageBox.Show(Common.Constants.TOOLTIPTITLE, "是否确认要核销该房费,核销金额 " + SelectFQ.Money + " 元（该操作不可逆）") == false)
                    {
                        return;
                    }
                }
                #endregion

                #region 基础数据
                // The log is filled only after every check and confirmation has passed.
                item = new YMVerificateLog();


                item.CouponName = SelectSendLogItem.CouponName;
                item.CouponType = SelectSendLogItem.CouponType;
                item.CouponBatchNo = SelectSendLogItem.CouponBatchNo;
                item.CouponNo = SelectSendLogItem.CouponNo;
                // The log always records the coupon's Money, even for a room coupon, whose ledger
                // entry uses SelectFQ.Money instead.
                item.Money = SelectSendLogItem.Money;
                item.Verificater = Common.User.GetUser().UserId;
                item.SiteCode = Common.User.GetUser().HotelCode;
                item.HotelCode = Common.User.GetUser().HotelCode;
                item.BusinessSource = 1;//核销的业务来源 0 为客户端 1 为pms
                //添加会员姓名，会员手机号
                item.MemberName = SelectSendLogItem.MemberName;
                item.Tel = SelectSendLogItem.Tel;
                #endregion

                #region 根据不同类型的核销券加载不同的信息
                // A voucher ties the log to the current order. Every other CouponType takes the
                // else branch and reads SelectFQ.
                if (SelectSendLogItem.CouponType == 0)
                {
                    item.OrderNo = accountsorder.OrderNo;
                    item.TableOrRoomNo = accountsorder.RoomNo;
                    item.MemberNo = accountsorder.MemberAccNo;
                }
                else
                {
                    item.OrderNo = SelectFQ.No;
                    item.TableOrRoomNo = SelectFQ.RoomNo;
                    // The member number comes from the order that owns the selected charge entry.
                    // If no such order is found, MemberNo stays unset.
                    TUOrder order = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = SelectFQ.No }).FirstOrDefault();
                    if (order != null)
                    {
                        item.MemberNo = order.MemberAccNo;
                    }
                }
                #endregion

                #endregion

                #region 核销调用
                // accountItem runs before the save, and when Flag is not 0 it already adds the
                // amount to the order's totals. Those in-memory totals are put back if the save
                // does not succeed.
                var oldZsk = accountsorder.Zsk;
                var oldDjq = accountsorder.Djq;
                var oldYe = accountsorder.Ye;
                var oldFq = accountsorder.Fq;
                // Must run before the save call, because the save takes its result. When Flag is
                // not 0 it also raises the order's totals, which is why the old values are
                // captured first.
                THAccounts result = this.accountItem();
                // The log, the ledger entry and the selected room-charge entry (null for a
                // voucher) go to the service in one call, which returns a message text.
                string MSG = MarketingConnect.SaveVoucherForPMS(item, result, SelectFQ);
                // Success is judged by the message containing the success text anywhere, not by an
                // exact match as in Refresh.
                if (MSG.Contains("成功"))
                {
                    // Only the Flag-not-0 paths, where accountItem already changed the totals,
                    // mark the order with IsVerifyPassword.
                    if (Flag != 0)
                    {
                        accountsorder.IsVerifyPassword = true;
                    }
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = MSG });
                    // Sends this string through the default MVVM Light Messenger to any recipient
                    // registered for string messages.
                    Messenger.Default.Send<string>("CloseAddCouponVerificate");
                }
                else
                {
                    accountsorder.Zsk = oldZsk;
                    accountsorder.Djq = oldDjq;
                    accountsorder.Ye = oldYe;
                    accountsorder.Fq = oldFq;
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = MSG });
                }
                #endregion
            }
            catch (Exception)
            {

                throw;
            }
        }


        /// <summary>
        /// 计算账务金额
        /// </summary>
        /// <param name="accountsList"></param>
        /// <returns></returns>
        public AccountStatistics GetSelectedAccoutsBalance(List<THAccounts> accountsList)
        {

            #region 调账调整
            // Every bucket starts at 0 and is rounded to 2 places after each addition. Money that
            // is null counts as 0, and refund types subtract.
            decimal? ff = 0m;//房费
            decimal? xf = 0m;//消费
            decimal? cy = 0m;//餐饮
            decimal? xj = 0m;//现金
            decimal? yhk = 0m;//银行卡
            decimal? yj = 0m;//预缴
            decimal? ysq = 0m;//预授权
            decimal? hydb = 0m;//会员担保
            decimal? hyk = 0m;//会员卡
            decimal? dw = 0m;//协议单位挂账
            decimal? zj = 0m;//主顾挂账
            decimal? qtsk = 0m;//其他收款
            decimal? grc = 0m;//个人团非房费挂账，核销
            decimal? grr = 0m;//个人团非房费挂账，非核销
            decimal? md = 0m;//门店收款
            decimal? zp = 0m;//转盘收款
            decimal? djq = 0m;//代金券
            decimal? fq = 0m;//房券
            decimal? qt = 0m;//其他
            decimal? gfr = 0m;//非个人团非房费挂账，非核销
            decimal? gfc = 0m;//非个人团非房费挂账，核销
            decimal? dsfsk = 0m;//第三方应收款
            decimal? zxf = 0m;//总消费
            decimal? zsk = 0m;//总收款
            decimal? othersk = 0m;//其他应收款
            decimal? ye = 0m;//余额

            #endregion
            // Each entry is sorted into buckets by its exact BusinessType, and some types feed two
            // buckets.
            foreach (THAccounts THAccounts in accountsList)
            {
                switch (THAccounts.BusinessType)
                {
                    case "YW-SR-FF-QRZ"://确认账
                    case "YW-SR-FF-BRZ"://办入账
                    case "YW-SR-FF-ZD"://挂账
                    case "YW-SR-FF-FFZK"://房费折扣
                    case "YW-SR-FF-JCF"://加床房费
                        // Five room-charge types all go to ff, which later becomes part of the
                        // returned Zxf.
                        ff = Math.Round((ff + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;

                    case "YW-SR-XF-KFB"://客房吧
                    case "YW-SR-XF-PC"://棋牌
                    case "YW-SR-XF-HY"://会议
                    case "YW-SR-XF-DH"://电话
                    case "YW-SR-XF-KL":
                    case "YW-SR-XF-QT":
                        xf = Math.Round((xf + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;

                    case "YW-SR-XF-ALMERO"://餐饮
                        cy = Math.Round((cy + (THAccounts.Money ?? 0)) ?? 0, 2);
                        // Catering is counted in cy and also in xf, so it reaches Zxf through xf.
                        xf = Math.Round((xf + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;


                    case "YW-JS-TK-XJ"://退款-现金
                        // Refunds reduce xj and yhk, which go straight into zsk.
                        xj = Math.Round((xj - (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-TK-YHK"://退款-银行卡
                        yhk = Math.Round((yhk - (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-YJ-XJ"://预缴-现金
                        xj = Math.Round((xj + (THAccounts.Money ?? 0)) ?? 0, 2);
                        // Cash and card deposits count both as deposit (yj) and as cash or card
                        // received. Pre-authorisations and member guarantees below only reach yj
                        // and their own buckets, so they are not part of zsk.
                        yj = Math.Round((yj + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;

                    case "YW-JS-YJ-YHK"://预缴-银行卡
                        yhk = Math.Round((yhk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-YJ-YSQ"://预缴-预授权卡//支付宝预授权、微信预授权
                    case "YW-JS-YJ-AliYSQ":
                    case "YW-JS-YJ-WxYSQ":
                        ysq = Math.Round((ysq + (THAccounts.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-YJ-HYDB"://预缴-会员担保
                        hydb = Math.Round((hydb + (THAccounts.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-SK-XJ"://收款-现金
                        xj = Math.Round((xj + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-SK-YHK"://收款-银行卡
                        yhk = Math.Round((yhk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-SK-HYK"://收款-会员卡
                        hyk = Math.Round((hyk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-DW"://结算-挂账-协议单位
                        dw = Math.Round((dw + (THAccounts.Money ?? 0)) ?? 0, 2);
                        // Company and customer credit go into qtsk, and so into zsk, as well as
                        // into dw and zj.
                        qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-ZJ"://结算-挂账-主顾
                        zj = Math.Round((zj + (THAccounts.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-GRR"://结算-挂账-个人团的非房费，非核销
                        grr = Math.Round((grr + (THAccounts.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-GRC"://结算-挂账-个人团的非房费，核销
                        // The GRC and GFC types and third-party credit are kept out of qtsk. They
                        // are summed into othersk, which is subtracted from the balance instead of
                        // counted as received.
                        grc = Math.Round((grc + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-GFR"://结算-挂账-非个人团的非房费，非核销
                        gfr = Math.Round((gfr + (THAccounts.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-GFC"://结算-挂账-非个人团的非房费，核销
                        gfc = Math.Round((gfc + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-MD"://门店收款
                        md = Math.Round((md + (THAccounts.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-ZP"://转盘收款
                        zp = Math.Round((zp + (THAccounts.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-DJJ"://代金券，减少当前应收
                        // Voucher and room-coupon entries, such as the ones accountItem creates,
                        // count as received through qtsk and are also summed into the returned QT.
                        djq = Math.Round((djq + (THAccounts.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-FQ"://房券，减少当前应收
                        fq = Math.Round((fq + (THAccounts.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-THIRD":
                        dsfsk = Math.Round((dsfsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        break;
                    default:
                        //收款类
                        if (THAccounts.BusinessType.StartsWith("YW-JS-SK") || THAccounts.BusinessType.StartsWith("YW-JS-YJ") || THAccounts.BusinessType.StartsWith("YW-JS-DJ"))
                        {
                            // Types not matched above: SK, YJ and DJ prefixes add to qt and qtsk.
                            qt = Math.Round((qt + (THAccounts.Money ?? 0)) ?? 0, 2);
                            qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        }
                        else if (THAccounts.BusinessType.StartsWith("YW-JS-TK")) //退款类
                        {
                            // Any other TK refund type subtracts from qt and qtsk.
                            qt = Math.Round((qt - (THAccounts.Money ?? 0)) ?? 0, 2);
                            qtsk = Math.Round((qtsk - (THAccounts.Money ?? 0)) ?? 0, 2);
                        }
                        else
                        {
                            // Every remaining type is added as if received.
                            qt = Math.Round((qt + (THAccounts.Money ?? 0)) ?? 0, 2);
                            qtsk = Math.Round((qtsk + (THAccounts.Money ?? 0)) ?? 0, 2);
                        }
                        break;
                }
            }

            // zxf is room charges plus spending, othersk is the GRC, GFC and third-party buckets,
            // and zsk is cash, card, member card and qtsk.
            zxf = Math.Round((xf + ff) ?? 0, 2);
            othersk = Math.Round((grc + gfc + dsfsk) ?? 0, 2);
            zsk = Math.Round((xj + yhk + hyk + qtsk) ?? 0, 2);
            // For example, ff 300, xf 50, xj 200 and one voucher of 100 give zxf 350, zsk 300,
            // othersk 0 and ye −50. The returned Ye is negated to 50.
            ye = Math.Round((zsk - zxf - othersk) ?? 0, 2);
            xf = Math.Round(xf ?? 0, 2);
            yj = Math.Round(yj ?? 0, 2);
            zj = Math.Round(zj ?? 0, 2);
            dw = Math.Round(dw ?? 0, 2);

            // Ye is returned with its sign flipped. QT is the sum of store payments, vouchers and
            // room coupons, and several buckets such as cy, ysq and hydb are not returned.
            return new AccountStatistics()
            {
                Zxf = zxf,
                Zsk = zsk,
                Ye = -ye,
                Sp = xf,
                ExistDeposit = yj,
                Medi = zj,
                YHK = yhk,
                XJ = xj,
                QT = md + djq + fq,
                Unit = dw,
                OtherReceivables = othersk
            };

        }
        /// <summary>
        /// 初始化账务信息
        /// </summary>
        /// <returns></returns>
        private THAccounts accountItem()
        {

            // The entry amount is the selected room-charge entry's Money for a room coupon, and
            // the coupon's Money for a voucher or when no entry is selected. The coupon number
            // goes into CustomAccNo and Num is always 1.
            THAccounts Taccount = new THAccounts()
            {
                Money = (SelectSendLogItem.CouponType == 0 || SelectFQ == null) ? Convert.ToDecimal(SelectSendLogItem.Money) : SelectFQ.Money,
                CustomAccNo = SelectSendLogItem.CouponNo,
                Creater = User.GetUser().UserId,
                HotelCode = User.GetUser().HotelCode,
                ClassNo = HotelConnect.SearchHShiftNo(),
                Num = 1

            };
            #region 为门店充值代金券核销时的一些初始化
            if (SelectSendLogItem.CouponType == 0)
            {
                // Voucher entries are booked on the current order, and the name follows the same
                // rule as the constructors.
                Taccount.No = accountsorder.OrderNo;
                Taccount.RoomCode = accountsorder.RoomCode;
                Taccount.RoomNo = accountsorder.RoomNo;
                Taccount.ArchivesNo = accountsorder.ArchivesNo;
                Taccount.Name = string.IsNullOrEmpty(accountsorder.RoomNo) ? accountsorder.GroupName : accountsorder.Name;
                Taccount.BusinessType = Constants.YYXM_JS_DJJ;  //代金券
                Taccount.BusinessDetail = "代金劵：" + SelectSendLogItem.CouponNo;
                Taccount.PaymentMethod = Constants.Paymethod17;
            }
            #endregion
            #region 充值房券核销时的一些初始化
            else
            {
                // Room-coupon entries take their order, room and name from the selected charge
                // entry, which the checks in ComfirmFunc require to be set.
                Taccount.No = SelectFQ.No;
                Taccount.RoomCode = SelectFQ.RoomCode;
                Taccount.RoomNo = SelectFQ.RoomNo;
                Taccount.ArchivesNo = SelectFQ.ArchivesNo;
                Taccount.Name = SelectFQ.Name;
                Taccount.BusinessType = Constants.YYXM_JS_FQ; //房券
                Taccount.BusinessDetail = "房劵：" + SelectSendLogItem.CouponNo;
                Taccount.PaymentMethod = Constants.Paymethod19;
            }
            #endregion

            #region 退房账（待确认账核销处理）
            // When Flag is 1, the entry's order number is replaced by FCheckOutOrderNo, whichever
            // coupon type it is.
            if (this.Flag == 1)
            {
                Taccount.No = accountsorder.FCheckOutOrderNo;
            }
            #endregion

            #region  结账界面核销处理
            // When Flag is not 0, the entry also becomes AddHAccounts and its Money is added to
            // the order's Zsk and Ye. It also goes to Djq for a voucher or to Fq for any other
            // type. For example, Zsk 300 and a voucher of 50 give Zsk 350, and Djq rises by 50.
            if (this.Flag != 0)
            {
                //增加当前订单余额
                AddHAccounts = Taccount;
                accountsorder.Zsk = Math.Round(((accountsorder.Zsk ?? 0) + AddHAccounts.Money) ?? 0, 2);
                if (SelectSendLogItem.CouponType == 0)
                    accountsorder.Djq = Math.Round(((accountsorder.Djq ?? 0) + AddHAccounts.Money) ?? 0, 2);

                accountsorder.Ye = Math.Round(((accountsorder.Ye ?? 0) + AddHAccounts.Money) ?? 0, 2);
                if (SelectSendLogItem.CouponType != 0)
                    accountsorder.Fq = Math.Round(((accountsorder.Fq ?? 0) + AddHAccounts.Money) ?? 0, 2);
            }
            #endregion
            // The same entry is returned for the save call, and when Flag is not 0 it is also
            // stored in AddHAccounts.
            return Taccount;
        }
        #endregion
    }
}
