/*
 * Loads an order's account entries from the hotel service, totals them for display, and submits or
 * prints them. Init fills AccountsList from QueryHAccounts and reads the summary rows from
 * SelectHAccountsYuee into both Statistical and SelectOrders.UOrder. It then computes Ye as Zsk
 * minus Zxf minus Totalys, rounded to two places, and from it sets Disye and LabelText. Entries
 * queued in AddAccountsList are folded into the same UOrder totals by AddAccountListStatistics and
 * taken back out by DeleteCommand, so UOrder is state shared by all of these methods. SaveHandle
 * first settles Alipay and WeChat pre-authorization entries, then calls SaveInvoicing and prints
 * on success, while SaveAddAccount sends only the queued entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xaml;
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Common;
using Common.Event;
using MELREVIO.Server.Models;
using Model;
using log4net;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows;
using System.Windows;
using MELREVIO.Server.NewModel.Hotel;

namespace Reception.ViewModel
{
    /// <summary>
    /// 账务维护ViewModel
    /// </summary>
    public class InvoicingVM : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Logger written to by the catch blocks of SaveHandle and SaveAddAccount before the
        /// exception message is shown to the user.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(CollectionVM));
        /// <summary>
        /// The order being worked on; its UOrder carries the running totals that Init,
        /// AddAccountListStatistics and DeleteCommand read and overwrite.
        /// </summary>
        private OrderRelaModel _selectOrders;
        private THAccounts _addHAccounts;
        private ObservableCollection<Accounts> _accounts;
        private Accounts _selectAccounts;
        /// <summary>
        /// Totals bound apart from UOrder: Init loads them from the first summary row, and
        /// DeleteCommand copies them back from UOrder after each removal.
        /// </summary>
        private Model.UserModels.AccountsOrder _statistical;
        /// <summary>
        /// Absolute value of Ye, set in Init; LabelText supplies the direction.
        /// </summary>
        private decimal? _disye;
        /// <summary>
        /// Sum of Statistical.Sp and Statistical.Cy, recomputed wherever those two are reloaded.
        /// </summary>
        private decimal? _TotalSp;
        /// <summary>
        /// Starts as the enum default, Visibility.Visible, and is only changed by the constructor.
        /// </summary>
        private Visibility _TransVisit;

        /// <summary>
        /// Entries added in this session but not yet saved; SaveHandle and SaveAddAccount convert
        /// and send them, and Init reapplies them to the totals.
        /// </summary>
        private ObservableCollection<Accounts> _addAccounts;
        private Accounts _selectAddAccounts;

        /// <summary>
        /// Initial label; Init replaces it only when Ye is non-zero, so an order whose balance is
        /// exactly zero keeps whatever text was last set.
        /// </summary>
        private string _labeltext = "平衡数:";
        public string _sale = string.Empty;//返回值

        #endregion

        #region 构造方法
        /// <summary>
        /// 账务维护构造函数
        /// </summary>
        /// <param name="orderRelaModel">房单信息</param>
        /// <param name="sale">来自顶部注册等功能</param>
        public InvoicingVM(OrderRelaModel orderRelaModel, string sale = "")
        {
            // The order must be non-null and carry a UOrder, because the next lines dereference
            // both without checks.
            this.SelectOrders = orderRelaModel;
            // RelaCode and GroupMark are copied down onto UOrder so that the object used for the
            // totals carries the order's identifiers too.
            this.SelectOrders.UOrder.RelaCode = this.SelectOrders.RelaCode;
            this.SelectOrders.UOrder.GroupMark = this.SelectOrders.GroupMark;
            this._sale = sale;
            // The version rules come from the first hotel of the current user, so HHotels must
            // hold at least one entry.
            MELREVIO.Shared.UserCommon.MaleControlByVesersiontype versionType = MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(Common.User.GetUser().HHotels[0].VersionType);
            // When the version lacks ZwzqInterFace the transfer button is collapsed; otherwise it
            // keeps its default Visible state.
            if (!versionType.ZwzqInterFace)
            {
                TransVisit = Visibility.Collapsed;
            }
            // Loading runs inside the constructor, so creating the view model already queries the
            // service.
            Init();
        } 
        #endregion

        #region 方法

        /// <summary>
        /// 账务维护初始化方法
        /// </summary>
        public void Init()
        {
            // Cleared first so that calling Init again reloads the list instead of appending a
            // second copy.
            AccountsList.Clear();
            THAccounts tm = new THAccounts
            {
                RelaCode = this.SelectOrders.RelaCode
            };

            // An entry is kept only when none of TransferState, SplitState or MergeState is "0" or
            // "1"; null or any other value passes. For example TransferState "2" with the other
            // two null is kept, while SplitState "1" drops the entry.
            MELREVIO.Client.Services.ServiceConnect.HotelConnect.QueryHAccounts(tm).Where(cc => cc.TransferState != "0" && cc.TransferState != "1" && cc.SplitState != "0" && cc.SplitState != "1" && cc.MergeState != "0" && cc.MergeState != "1").ToList().ForEach(cc =>
            {
                AccountsList.Add(cc);
            });

            // The first entry becomes the selection; with an empty list the previous selection is
            // left as it was.
            if (AccountsList.Count != 0)
                SelectAccounts = AccountsList[0];

            // Totals are zeroed before loading, so an order with no visible entries shows zeros
            // rather than values from an earlier call.
            Statistical.Zxf = 0;
            Statistical.Zsk = 0;
            Statistical.Totalys = 0;
            Statistical.Ff = 0;
            Statistical.Cy = 0;
            Statistical.Sp = 0;

            TotalSp = 0;
            Disye = 0;

            //修改订单显示账务数据
            this.SelectOrders.UOrder.ZfbPay = 0;
            // UOrder is reset the same way, which also keeps AddAccountListStatistics below from
            // adding queued entries on top of totals from a previous Init.
            this.SelectOrders.UOrder.WxPAY = 0;
            this.SelectOrders.UOrder.Zxf = 0;
            this.SelectOrders.UOrder.Zsk = 0;
            this.SelectOrders.UOrder.Xj = 0;
            this.SelectOrders.UOrder.Yhk = 0;
            this.SelectOrders.UOrder.Totalys = 0;
            this.SelectOrders.UOrder.Ye = 0;
            this.SelectOrders.UOrder.SelectedAccountsBlance = 0;
            this.SelectOrders.UOrder.Sp = 0;
            this.SelectOrders.UOrder.Cy = 0;
            this.SelectOrders.UOrder.Ff = 0;

            // The summary is fetched only when the filtered list has entries; otherwise every
            // total, Ye and Disye stay at zero.
            if (AccountsList != null && AccountsList.Count > 0)
            {
                // The same RelaCode query is reused; for an order that is not a group, only the
                // first returned row feeds the totals.
                ObservableCollection<Accounts> RoomNolist = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectHAccountsYuee(tm);
                if (RoomNolist != null && RoomNolist.Count > 0)
                {
                    Statistical.Zxf = RoomNolist[0].Zxf ?? 0;
                    Statistical.Zsk = RoomNolist[0].Zsk ?? 0;
                    Statistical.Totalys = RoomNolist[0].OtherReceivables ?? 0;
                    Statistical.Ff = RoomNolist[0].Ff ?? 0;
                    Statistical.Cy = RoomNolist[0].Cy ?? 0;
                    Statistical.Sp = RoomNolist[0].Sp ?? 0;
                    // For example Sp 120 and Cy 30 give TotalSp 150; a null on either side counts
                    // as zero.
                    TotalSp = (Statistical.Sp ?? 0) + (Statistical.Cy ?? 0);

                    this.SelectOrders.UOrder.ZfbPay = Convert.ToDecimal(RoomNolist[0].AliPay ?? 0);
                    this.SelectOrders.UOrder.WxPAY = Convert.ToDecimal(RoomNolist[0].WechatPay ?? 0);
                    this.SelectOrders.UOrder.Zxf = RoomNolist[0].Zxf ?? 0;
                    this.SelectOrders.UOrder.Zsk = RoomNolist[0].Zsk ?? 0;
                    this.SelectOrders.UOrder.Xj = RoomNolist[0].Xj ?? 0;
                    this.SelectOrders.UOrder.Yhk = RoomNolist[0].Yhk ?? 0;
                    this.SelectOrders.UOrder.Totalys = RoomNolist[0].OtherReceivables ?? 0;
                    // Balance is received minus consumed minus other receivables: Zsk 500, Zxf
                    // 320, Totalys 0 gives Ye 180.00. The ?? 0 turns a null result of the lifted
                    // arithmetic into zero.
                    this.SelectOrders.UOrder.Ye = Math.Round((this.SelectOrders.UOrder.Zsk - this.SelectOrders.UOrder.Zxf - this.SelectOrders.UOrder.Totalys) ?? 0, 2);
                    // Stored as the negated balance, so Ye 180 gives SelectedAccountsBlance -180.
                    this.SelectOrders.UOrder.SelectedAccountsBlance = 0 - this.SelectOrders.UOrder.Ye;
                    this.SelectOrders.UOrder.Sp = RoomNolist[0].Sp ?? 0;
                    this.SelectOrders.UOrder.Cy = RoomNolist[0].Cy ?? 0;
                    this.SelectOrders.UOrder.Ff = RoomNolist[0].Ff ?? 0;

                    decimal xj = 0;
                    decimal yhk = 0;
                    decimal zsk = 0;
                    decimal zxf = 0;
                    decimal otherReceivables = 0;
                    decimal alipay = 0;
                    decimal wechatpay = 0;
                    decimal ff = 0;
                    decimal sp = 0;
                    decimal cy = 0;

                    // For GroupMark "1" the first-row figures are replaced by sums over every
                    // returned row, adding a value only when it is above zero. Rows with Xj 200,
                    // -50 and null give Xj 200. The summed zsk and zxf feed only Ye, so
                    // UOrder.Zsk, UOrder.Zxf and Statistical keep the first row's values.
                    if (this.SelectOrders.GroupMark == "1")
                    {
                        RoomNolist.ToList().ForEach(x =>
                        {
                            alipay += x.AliPay > 0 ? x.AliPay ?? 0 : 0;
                        });
                        RoomNolist.ToList().ForEach(x =>
                        {
                            wechatpay += x.WechatPay > 0 ? x.WechatPay ?? 0 : 0;
                        });
                        RoomNolist.ToList().ForEach(x => { xj += (x.Xj > 0 ? x.Xj ?? 0 : 0); });
                        RoomNolist.ToList().ForEach(x => { yhk += (x.Yhk > 0 ? x.Yhk ?? 0 : 0); });
                        RoomNolist.ToList().ForEach(x => { zsk += (x.Zsk > 0 ? x.Zsk ?? 0 : 0); });
                        RoomNolist.ToList().ForEach(x => { zxf += (x.Zxf > 0 ? x.Zxf ?? 0 : 0); });
                        RoomNolist.ToList().ForEach(x => { otherReceivables += (x.OtherReceivables > 0 ? x.OtherReceivables ?? 0 : 0); });
                        RoomNolist.ToList().ForEach(x => { ff += (x.Ff > 0 ? x.Ff ?? 0 : 0); });
                        RoomNolist.ToList().ForEach(x => { sp += (x.Sp > 0 ? x.Sp ?? 0 : 0); });
                        RoomNolist.ToList().ForEach(x => { cy += (x.Cy > 0 ? x.Cy ?? 0 : 0); });

                        this.SelectOrders.UOrder.ZfbPay = Convert.ToDecimal(alipay);
                        this.SelectOrders.UOrder.WxPAY = Convert.ToDecimal(wechatpay);
                        this.SelectOrders.UOrder.Xj = xj;
                        this.SelectOrders.UOrder.Yhk = yhk;
                        this.SelectOrders.UOrder.Totalys = otherReceivables;
                        // For example summed zsk 800, zxf 500 and otherReceivables 100 give Ye
                        // 200.00 and SelectedAccountsBlance -200.
                        this.SelectOrders.UOrder.Ye = Math.Round(zsk - zxf - otherReceivables, 2);
                        this.SelectOrders.UOrder.SelectedAccountsBlance = 0 - this.SelectOrders.UOrder.Ye;
                        this.SelectOrders.UOrder.Ff = ff;
                        this.SelectOrders.UOrder.Sp = sp;
                        this.SelectOrders.UOrder.Cy = cy;
                    }
                }
            }

            // Entries already queued are applied on top of the freshly loaded totals, so reloading
            // after adding entries still shows their effect on Ye.
            if (AddAccountsList.Count > 0)
                AddAccountListStatistics();

            // Ye -75.5 gives Disye 75.5 and the "应收:" label, and Ye 40 gives the "应退：" label; Ye
            // of zero leaves LabelText unchanged.
            Disye = Math.Abs(Math.Round(this.SelectOrders.UOrder.Ye ?? 0, 2));
            if (this.SelectOrders.UOrder.Ye > 0)
            {
                LabelText = "应退：";
            }
            else if (this.SelectOrders.UOrder.Ye < 0)
            {
                LabelText = "应收:";
            }
        }

        /// <summary>
        /// 刷新账务List
        /// </summary>
        public void RefreshAccList()
        {
            // Reloads the list with the same state filter as Init, but leaves the totals, Ye and
            // the selection untouched.
            AccountsList.Clear();
            //刷新
            ObservableCollection<Accounts> RoomNolist = MELREVIO.Client.Services.ServiceConnect.HotelConnect.QueryHAccounts(new MELREVIO.Server.Models.Hotel.THAccounts
            {
                RelaCode = this.SelectOrders.RelaCode
            });
            RoomNolist.Where(cc => cc.TransferState != "0" && cc.TransferState != "1" && cc.SplitState != "0" && cc.SplitState != "1" && cc.MergeState != "0" && cc.MergeState != "1").ToList().ForEach(cc =>
            {
                AccountsList.Add(cc);
            });
        }


        /// <summary>
        /// 执行落实收付操作方法、打印消费账单
        /// </summary>
        /// <param name="Flag"></param>
        public bool SaveHandle(string Flag)
        {
            // First pass: each Alipay pre-authorization entry of type "YW-JS-DJ-AliYSQ" or
            // "YW-JS-YJ-AliYSQ" with no RichId is settled against the queued entries that point to
            // it.
            foreach (var item in AccountsList.Where(x => (x.BusinessType == "YW-JS-DJ-AliYSQ" || x.BusinessType == "YW-JS-YJ-AliYSQ") && x.RichId == null))
            {
                // Sums Money over every entry of all three pre-authorization types in
                // AccountsList, not only the current item; an Alipay entry of 1000 and a WeChat
                // entry of 500 give 1500.
                decimal xfAccountsAmount = AccountsList.Where(x => x.BusinessType == "YW-JS-DJ-AliYSQ" || x.BusinessType == "YW-JS-YJ-AliYSQ" || x.BusinessType == "YW-JS-YJ-WxYSQ").Sum(y => y.Money ?? 0);//消费预授权账务总额
                // Queued entries are linked to this pre-authorization through RichId equal to its
                // Id.
                decimal newXFAccountsAmount = AddAccountsList.Where(x => x.RichId == item.Id).Sum(y => y.Money ?? 0);//账务列表一定会有数值
                // Returning here happens before any service call for this item, but calls already
                // made for earlier items in the loop are not undone by anything in this method.
                if (newXFAccountsAmount > xfAccountsAmount)//转支付金额大于可用余额,不能转支付
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "需要转支付金额大于剩余预授权金额" });
                    return false;
                }
                // When the summed amount is zero or below, the item is skipped without calling
                // AliAuthPay.
                if (xfAccountsAmount > 0)
                {
                    //1、反授权 or 扣款
                    bool flags = true;
                    // The fourth argument to AliAuthPay is false for a "YW-JS-DJ-AliYSQ" item and
                    // true for a "YW-JS-YJ-AliYSQ" item.
                    if (item.BusinessType == "YW-JS-DJ-AliYSQ") //预授权登记为登记 需要扣款改为正扣 解冻需要进行反授权
                    {
                        flags = false;
                    }
                    // The entry is identified by No and CustomAccNo, and the current user supplies
                    // Creater and HotelCode; the amount passed is the linked queued total.
                    AliWeChatQueryModel ss = MELREVIO.Client.Services.ServiceConnect.HotelConnect.AliAuthPay(new THAccounts() { No = item.No, CustomAccNo = item.CustomAccNo, Creater = Common.User.GetUser().UserId, HotelCode =Common.User.GetUser().HotelCode }, newXFAccountsAmount, true, flags);
                    // Any code other than "10000" shows the returned Msg and stops the whole save.
                    if (ss.Code != "10000")
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预授权转支付：" + ss.Msg });
                        return false;
                    }
                }

            }

            // Second pass: each WeChat pre-authorization "YW-JS-YJ-WxYSQ" with no RichId is
            // reversed when its remaining amount is positive.
            foreach (var item in AccountsList.Where(x => x.BusinessType == "YW-JS-YJ-WxYSQ" && x.RichId == null))
            {
                // The remaining amount is the item's Money plus the Money of WeChat entries
                // already linked to it: 300 plus a linked -100 gives 200, so the reversal goes
                // ahead.
                decimal oldXFAccountsAmount = AccountsList.Where(x => x.BusinessType == "YW-JS-YJ-WxYSQ" && x.RichId == item.Id).Sum(y => y.Money ?? 0);//消费预授权账务总额
                decimal newXFAccountsAmount = (item.Money ?? 0) + oldXFAccountsAmount;
                if (newXFAccountsAmount > 0)
                {
                    // Only the entry Id and the current user id are sent; success is the code
                    // "SUCCESS", and anything else shows the message and stops.
                    AliWeChatQueryModel reserveRefund = MELREVIO.Client.Services.ServiceConnect.HotelConnect.WeChatAuthReverse(new THAccounts { Id = item.Id }, Common.User.GetUser().UserId);
                    if (reserveRefund.Code != "SUCCESS")
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预授权转支付：" + reserveRefund.Msg });
                        return false;
                    }
                }
            }

            // The try covers only the save and print steps, so exceptions thrown by the
            // pre-authorization calls above reach the caller instead of being logged here.
            try
            {
                // Queued entries are saved with the order; without any, existing entries are
                // confirmed only when balanced, and with no entries at all the order is submitted
                // directly.
                if (AddAccountsList.Count > 0)
                {
                    // Each queued Accounts is copied field by field into a new THAccounts; fields
                    // not listed here keep their defaults in what is sent.
                    THAccounts[] hAccountsArr = new THAccounts[AddAccountsList.Count];
                    int num = 0;
                    foreach (var accounts in AddAccountsList)
                    {
                        THAccounts hAccounts = new THAccounts();
                        hAccounts.Id = accounts.Id;
                        hAccounts.ArchivesNo = accounts.ArchivesNo;
                        hAccounts.BusinessDetail = accounts.BusinessDetail;
                        hAccounts.BusinessType = accounts.BusinessType;
                        hAccounts.ClassNo = accounts.ClassNo;
                        hAccounts.ConsumeTime = accounts.ConsumeTime;
                        hAccounts.CreateTime = accounts.CreateTime;
                        hAccounts.Creater = accounts.Creater;
                        hAccounts.CustomAccNo = accounts.CustomAccNo;
                        hAccounts.No = accounts.No;
                        hAccounts.Name = accounts.Name;
                        hAccounts.Num = accounts.Num;
                        hAccounts.Page = accounts.Page;
                        hAccounts.PaymentMethod = accounts.PaymentMethod;
                        hAccounts.Red = accounts.Red;
                        hAccounts.RelaCode = accounts.RelaCode;
                        hAccounts.Money = accounts.Money;
                        hAccounts.Remark = accounts.Remark;
                        hAccounts.RoomNightNo = accounts.RoomNightNo;
                        hAccounts.RoomNo = accounts.RoomNo;
                        hAccounts.SerialNo = accounts.SerialNo;
                        hAccounts.VoucherNo = accounts.VoucherNo;
                        hAccounts.Flag = accounts.Flag;
                        hAccounts.Info = accounts.Info;
                        hAccounts.HUnitAccount = accounts.HUnitAccount;
                        hAccounts.HAccounts_paid = accounts.HAccounts_paid;
                        hAccounts.WarehouseCode = accounts.WarehouseCode;
                        hAccounts.RoomCode = accounts.RoomCode;
                        hAccountsArr[num] = hAccounts;
                        num = num + 1;
                    }
                    MELREVIO.Server.Models.User.TUOrderRela tuOrderRela = new MELREVIO.Server.Models.User.TUOrderRela();
                    tuOrderRela.RelaCode = this.SelectOrders.RelaCode;
                    tuOrderRela.OrderNo = this.SelectOrders.OrderNo;
                    // RelaCode and OrderNo identify the order to the service; the returned text is
                    // shown to the user whether or not it means success.
                    string result = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SaveInvoicing(hAccountsArr.ToList(), tuOrderRela);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
                    if (result.Equals(Common.Constants.SUCCESS))
                    {
                        // Printing uses the No of the first converted entry; an exception thrown
                        // while printing is caught below, making the method return false after a
                        // save that already succeeded.
                        PrintMXZD_Invoice(hAccountsArr[0].No, Flag);
                        return true;
                    }
                    return false;
                }
                else if (AccountsList.Count > 0)
                {
                    // Without new entries, existing ones are confirmed only when Ye is exactly
                    // zero; a null Ye also fails this test and blocks the save.
                    if (this.SelectOrders.UOrder.Ye != 0)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                        {
                            Message = "账务未平不能提交"
                        });
                        return false;
                    }
                    MELREVIO.Server.Models.User.TUOrderRela tuOrderRela = new MELREVIO.Server.Models.User.TUOrderRela();
                    tuOrderRela.RelaCode = this.SelectOrders.RelaCode;
                    tuOrderRela.OrderNo = this.SelectOrders.OrderNo;
                    // A null list tells SaveInvoicing to confirm the order without adding entries.
                    string result = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SaveInvoicing(null, tuOrderRela);

                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                    {
                        Message = result
                    });
                    if (result.Equals(Common.Constants.SUCCESS))
                    {
                        // Printing uses the No of the first loaded entry.
                        PrintMXZD_Invoice(AccountsList[0].No, Flag);
                        return true;
                    }
                    return false;
                }
                else
                {
                    // No entries of either kind: the order is submitted with no balance check, and
                    // nothing is printed.
                    MELREVIO.Server.Models.User.TUOrderRela tuOrderRela = new MELREVIO.Server.Models.User.TUOrderRela();
                    tuOrderRela.RelaCode = this.SelectOrders.RelaCode;
                    tuOrderRela.OrderNo = this.SelectOrders.OrderNo;
                    string result = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SaveInvoicing(null, tuOrderRela);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
                    if (result == Common.Constants.SUCCESS)
                        return true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Logged with the full exception, and only the message text is shown to the user.
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
                return false;
            }
        }

        /// <summary>
        /// 增加账务
        /// </summary>
        public bool SaveAddAccount()
        {
            // The array is sized before the emptiness check, and the copy below uses the same
            // field mapping as SaveHandle.
            THAccounts[] hAccountsArr = new THAccounts[AddAccountsList.Count];
            int num = 0;
            if (AddAccountsList.Count > 0)
            {
                foreach (var accounts in AddAccountsList)
                {
                    THAccounts hAccounts = new THAccounts();
                    hAccounts.Id = accounts.Id;
                    hAccounts.ArchivesNo = accounts.ArchivesNo;
                    hAccounts.BusinessDetail = accounts.BusinessDetail;
                    hAccounts.BusinessType = accounts.BusinessType;
                    hAccounts.ClassNo = accounts.ClassNo;
                    hAccounts.ConsumeTime = accounts.ConsumeTime;
                    hAccounts.CreateTime = accounts.CreateTime;
                    hAccounts.Creater = accounts.Creater;
                    hAccounts.CustomAccNo = accounts.CustomAccNo;
                    hAccounts.No = accounts.No;
                    hAccounts.Name = accounts.Name;
                    hAccounts.Num = accounts.Num;
                    hAccounts.Page = accounts.Page;
                    hAccounts.PaymentMethod = accounts.PaymentMethod;
                    hAccounts.Red = accounts.Red;
                    hAccounts.RelaCode = accounts.RelaCode;
                    hAccounts.Money = accounts.Money;
                    hAccounts.Remark = accounts.Remark;
                    hAccounts.RoomNightNo = accounts.RoomNightNo;
                    hAccounts.RoomNo = accounts.RoomNo;
                    hAccounts.SerialNo = accounts.SerialNo;
                    hAccounts.VoucherNo = accounts.VoucherNo;
                    hAccounts.Flag = accounts.Flag;
                    hAccounts.Info = accounts.Info;
                    hAccounts.HUnitAccount = accounts.HUnitAccount;
                    hAccounts.HAccounts_paid = accounts.HAccounts_paid;
                    hAccounts.WarehouseCode = accounts.WarehouseCode;
                    hAccounts.RoomCode = accounts.RoomCode;
                    hAccountsArr[num] = hAccounts;
                    num = num + 1;
                }
                try
                {
                    // Only the entries are sent: no order identifiers, no pre-authorization
                    // handling, no balance check and no printing, unlike SaveHandle.
                    string result = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SaveInvoicingAddAccount(hAccountsArr.ToList());
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
                    if (result.Equals(Common.Constants.SUCCESS))
                        return true;
                    return false;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message, ex);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
                    return false;
                }
            }
            else
            {
                // An empty queue never reaches the service; the user is prompted to add entries
                // and false is returned.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "请增加账务"
                });
                return false;
            }
        }

        /// <summary>
        /// orderNo receives the No of an account entry from SaveHandle and is used to look the
        /// order up again.
        /// </summary>
        private void PrintMXZD_Invoice(string orderNo, string flag)
        {
            // Under this condition the PRINTZD hotel setting decides: no setting, or a FirstValue
            // of 0, skips printing. When the condition is false the bill is printed with no
            // setting check.
            if (flag == "1" || (this.SelectOrders.InvoicState == "0" && (this.SelectOrders.InState == "4" || this.SelectOrders.InState == "5")))//账务维护也打印，如果是结账调用的那开。。。
            {
                ObservableCollection<THSysConstant> sysConstants = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
                {
                    Code = Common.Constants.PRINTZD,
                    HotelCode = Common.User.GetUser().HotelCode
                });
                if (sysConstants.Count > 0)
                {
                    // FirstValue must parse as an integer, or int.Parse throws and the exception
                    // reaches the caller.
                    if (int.Parse(sysConstants.FirstOrDefault().FirstValue) == 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            // A missing order relation for this number ends printing with a message rather than an
            // exception.
            MELREVIO.Server.Models.User.TUOrderRela tuOrderRela = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(new MELREVIO.Server.Models.User.TUOrderRela { OrderNo = orderNo }).FirstOrDefault();
            if (tuOrderRela == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "获取打印数据失败"
                });
                return;
            }

            // The paged query must return at least one row, since its first row supplies the
            // RelaCode used for the bill data.
            string relaCode = ((MELREVIO.Server.Models.User.TUOrderRela)MELREVIO.Client.Services.ServiceConnect.UserConnect.QueryUOrderRelaPage(new MELREVIO.Server.Models.User.TUOrderRela { OrderNo = orderNo }, null).List[0]).RelaCode;
            // Bill data fetched for this RelaCode, hotel and order number is rendered and printed
            // through the detail bill renderer.
            PrintDocument.CommonPrintNew.Print(MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(relaCode, Common.User.GetUser().HotelCode, "MXZD", orderNo, 1, false, ""), new PrintDocument.DocumentRenderer.DetailBillRendererNew());
        }

        /// <summary>
        /// 增加账务对账务统计进行验算
        /// </summary>
        public void AddAccountListStatistics()
        {
            // Each queued entry moves the UOrder totals by its Money; a null Money turns the
            // affected lifted total into null, which the final ?? 0 then turns into a Ye of 0.
            foreach (Accounts item in AddAccountsList)
            {
                //重新刷新应收应付数据
                if (item.BusinessType.IndexOf(Common.Constants.YYXM_SR_XF) > -1 ||
                     item.BusinessType.IndexOf(Common.Constants.YYXM_SR_FF) > -1)
                {
                    // A type containing YYXM_SR_XF or YYXM_SR_FF counts as consumption and adds to
                    // Zxf; it also adds to Ff or Sp only when the type starts with that constant,
                    // so a type that merely contains it changes Zxf alone.
                    this.SelectOrders.UOrder.Zxf += item.Money;
                    if (item.BusinessType.StartsWith(Common.Constants.YYXM_SR_FF))
                    {
                        this.SelectOrders.UOrder.Ff += item.Money;
                    }
                    else if (item.BusinessType.StartsWith(Common.Constants.YYXM_SR_XF))
                    {
                        this.SelectOrders.UOrder.Sp += item.Money;
                    }
                }
                else
                {
                    // A type containing either refund constant lowers Zsk; exact type equality
                    // then picks the sub-total. The AliPay and WeChatPay branches are reached only
                    // when those type strings also contain one of the two constants tested here.
                    if (item.BusinessType.IndexOf(Common.Constants.YYXM_JS_TK_XJ) > -1 ||
                        item.BusinessType.IndexOf(Common.Constants.YYXM_JS_TK_YHK) > -1)
                    {
                        this.SelectOrders.UOrder.Zsk -= item.Money;
                        if (item.BusinessType == Common.Constants.YYXM_JS_TK_XJ)
                        {
                            this.SelectOrders.UOrder.Xj -= item.Money;
                        }
                        else if (item.BusinessType == Common.Constants.YYXM_JS_TK_YHK)
                        {
                            this.SelectOrders.UOrder.Yhk -= item.Money;
                        }
                        else if (item.BusinessType == "YW-JS-TK-AliPay")
                        {
                            this.SelectOrders.UOrder.ZfbPay -= item.Money;
                        }
                        else if (item.BusinessType == "YW-JS-TK-WeChatPay")
                        {
                            this.SelectOrders.UOrder.WxPAY -= item.Money;
                        }
                    }
                    else
                    {
                        // Any other non-consumption type counts as money received and raises Zsk.
                        this.SelectOrders.UOrder.Zsk += item.Money;
                    }

                    // These checks run for refunds and receipts alike; the listed types, and any
                    // type containing "YW-JS-ZDY", also add to Qtsk.
                    if (item.BusinessType == "YW-JS-GZ-DW" || item.BusinessType == "YW-JS-GZ-ZJ" ||
                        item.BusinessType == "YW-JS-ZP" || item.BusinessType == "YW-JS-DJJ" ||
                        item.BusinessType.Contains("YW-JS-ZDY") || item.BusinessType == "YW-JS-MD")
                    {
                        this.SelectOrders.UOrder.Qtsk += item.Money;
                    }
                    if (item.BusinessType == "YW-JS-SK-HYK")
                    {
                        this.SelectOrders.UOrder.Hyk += item.Money;
                    }
                }
            }
            // Only Ye is recomputed here; Disye, LabelText and Statistical change only when Init
            // or DeleteCommand runs.
            this.SelectOrders.UOrder.Ye = Math.Round(((this.SelectOrders.UOrder.Zsk - this.SelectOrders.UOrder.Zxf - this.SelectOrders.UOrder.Totalys) ?? 0), 2);
        }

        /// <summary>
        /// 删除命令
        /// </summary>
        /// <param name="obj"></param>
        public void DeleteCommand(Accounts obj, Model.UserModels.AccountsOrder accountsorder)
        {
            // Reverses the effect of one queued entry on the totals passed in, then drops it from
            // the queue; the same type tests as AddAccountListStatistics decide which totals move.
            this.SelectAddAccounts = obj;
            try
            {
                if (this.SelectAddAccounts.BusinessType.IndexOf(Common.Constants.YYXM_SR_XF) > -1 ||
                    this.SelectAddAccounts.BusinessType.IndexOf(Common.Constants.YYXM_SR_FF) > -1)//如果是收入
                {
                    // Consumption is taken back out of Zxf, and out of Ff or Sp when the type
                    // starts with that constant.
                    accountsorder.Zxf = accountsorder.Zxf - this.SelectAddAccounts.Money;
                    if (this.SelectAddAccounts.BusinessType.StartsWith(Common.Constants.YYXM_SR_FF))
                    {
                        accountsorder.Ff = accountsorder.Ff - this.SelectAddAccounts.Money;
                    }
                    else if (this.SelectAddAccounts.BusinessType.StartsWith(Common.Constants.YYXM_SR_XF))
                    {
                        accountsorder.Sp = accountsorder.Sp - this.SelectAddAccounts.Money;
                    }
                }
                else
                {
                    if (this.SelectAddAccounts.BusinessType.IndexOf(Common.Constants.YYXM_JS_TK_XJ) > -1 ||
                            this.SelectAddAccounts.BusinessType.IndexOf(Common.Constants.YYXM_JS_TK_YHK) > -1)//如果是退款
                    {
                        // Removing a refund puts its amount back into Zsk and into the sub-total
                        // chosen by exact type.
                        accountsorder.Zsk = accountsorder.Zsk + this.SelectAddAccounts.Money;
                        if (this.SelectAddAccounts.BusinessType == Common.Constants.YYXM_JS_TK_XJ)
                        {
                            accountsorder.Xj = accountsorder.Xj + SelectAddAccounts.Money;
                        }
                        else if (this.SelectAddAccounts.BusinessType == Common.Constants.YYXM_JS_TK_YHK)
                        {
                            accountsorder.Yhk = accountsorder.Yhk + SelectAddAccounts.Money;
                        }
                        else if (this.SelectAddAccounts.BusinessType == "YW-JS-TK-AliPay")
                        {
                            accountsorder.ZfbPay = accountsorder.ZfbPay + SelectAddAccounts.Money;
                        }
                        else if (this.SelectAddAccounts.BusinessType == "YW-JS-TK-WeChatPay")
                        {
                            accountsorder.WxPAY = accountsorder.WxPAY + SelectAddAccounts.Money;
                        }
                    }
                    else//如果是收口
                    {
                        // An entry of type YYXM_JS_YJ_YSQ is removed with no change to any total
                        // and no new Ye.
                        if (this.SelectAddAccounts.BusinessType.Equals(Common.Constants.YYXM_JS_YJ_YSQ))
                        {
                            AddAccountsList.Remove(this.SelectAddAccounts);
                            return;
                        }
                        // Any other receipt is subtracted from Zsk.
                        accountsorder.Zsk = accountsorder.Zsk - this.SelectAddAccounts.Money;
                    }

                    if (this.SelectAddAccounts.BusinessType == "YW-JS-GZ-DW" || this.SelectAddAccounts.BusinessType == "YW-JS-GZ-ZJ" ||
                        this.SelectAddAccounts.BusinessType == "YW-JS-ZP" || this.SelectAddAccounts.BusinessType == "YW-JS-DJJ" ||
                        this.SelectAddAccounts.BusinessType.Contains("YW-JS-ZDY") || this.SelectAddAccounts.BusinessType == "YW-JS-MD")
                    {
                        accountsorder.Qtsk = accountsorder.Qtsk - this.SelectAddAccounts.Money;
                    }
                    if (this.SelectAddAccounts.BusinessType == "YW-JS-SK-HYK")
                    {
                        accountsorder.Hyk = accountsorder.Hyk - this.SelectAddAccounts.Money;
                    }
                }
                // Ye is computed from the passed totals but stored on UOrder; for example Zsk 600,
                // Zxf 450 and Totalys 0 give 150.00.
                this.SelectOrders.UOrder.Ye = Math.Round(((accountsorder.Zsk - accountsorder.Zxf - accountsorder.Totalys) ?? 0), 2);

                // Removing the entry from the observable list updates any bound grid.
                AddAccountsList.Remove(this.SelectAddAccounts);

                // Statistical is refreshed from UOrder, not from the object passed in, so the two
                // match only when the caller passes UOrder's totals.
                Statistical.Zxf = this.SelectOrders.UOrder.Zxf;
                Statistical.Zsk = this.SelectOrders.UOrder.Zsk;
                Statistical.Totalys = this.SelectOrders.UOrder.Totalys;
                Statistical.Ff = this.SelectOrders.UOrder.Ff;
                Statistical.Cy = this.SelectOrders.UOrder.Cy;
                Statistical.Sp = this.SelectOrders.UOrder.Sp;
                TotalSp = (Statistical.Sp ?? 0) + (Statistical.Cy ?? 0);
            }
            catch (Exception)
            {
                // The catch only rethrows, so any exception reaches the caller with its original
                // stack trace.
                throw;
            }
        }
        #endregion

        #region 需要通知的属性

        /// <summary>
        /// 操作房单
        /// </summary>
        public OrderRelaModel SelectOrders
        {
            get { return _selectOrders; }
            // Setting this property does not call Init, so the totals still belong to the previous
            // order until Init runs.
            set
            {
                _selectOrders = value;
                RaisePropertyChanged("SelectOrders");
            }
        }

        /// <summary>
        /// 账务增加-对应THAccounts实体
        /// </summary>
        public THAccounts AddHAccounts
        {
            get
            {
                // Created on first read so bindings never see null.
                if (_addHAccounts == null)
                    _addHAccounts = new THAccounts();
                return _addHAccounts;
            }
            set
            {
                _addHAccounts = value;
                RaisePropertyChanged("AddHAccounts");
            }
        }


        /// <summary>
        /// 账务资源
        /// </summary>
        public ObservableCollection<Accounts> AccountsList
        {
            get
            {
                // Created on first read, so Init and RefreshAccList can call Clear without a null
                // check.
                if (_accounts == null)
                    _accounts = new ObservableCollection<Accounts>();
                return _accounts;
            }
            set
            {
                _accounts = value;
                RaisePropertyChanged("AccountsList");
            }
        }
        
        /// <summary>
        /// 选中账务
        /// </summary>
        public Accounts SelectAccounts
        {
            get
            {
                // A null selection reads back as a new empty Accounts instead of null.
                if (_selectAccounts == null)
                    _selectAccounts = new Accounts();
                return _selectAccounts;
            }
            set
            {
                _selectAccounts = value;
                RaisePropertyChanged("SelectAccounts");
            }
        }
        #region 增加账务

        /// <summary>
        /// 新增账务资源
        /// </summary>
        public ObservableCollection<Accounts> AddAccountsList
        {
            get
            {
                // Lazily created, so the Count checks in Init, SaveHandle and SaveAddAccount never
                // dereference null.
                if (_addAccounts == null)
                    _addAccounts = new ObservableCollection<Accounts>();
                return _addAccounts;
            }
            set
            {
                _addAccounts = value;
                RaisePropertyChanged("AddAccountsList");
            }
        }
        /// <summary>
        /// 选中新增账务
        /// </summary>
        public Accounts SelectAddAccounts
        {
            get
            {
                if (_selectAddAccounts == null)
                    _selectAddAccounts = new Accounts();
                return _selectAddAccounts;
            }
            set
            {
                _selectAddAccounts = value;
                // When the entry's PayName is the WeChat or Alipay payment name, isCanEnable is
                // cleared on the entry object itself, so the flag stays set after the selection
                // moves elsewhere.
                if (_selectAddAccounts != null)
                {
                    if (_selectAddAccounts.PayName == Common.Constants.ZFFS_WXin_Name || _selectAddAccounts.PayName == Common.Constants.ZFFS_Ali_Name)
                    {
                        _selectAddAccounts.isCanEnable = false;//已经扣款不允许修改 只能做退款
                    }
                }
                RaisePropertyChanged("SelectAddAccounts");
            }
        }

        /// <summary>
        /// 账务统计
        /// </summary>
        public Model.UserModels.AccountsOrder Statistical
        {
            get
            {
                // Created on first read, so Init can assign its fields before anything else has
                // set it.
                if (_statistical == null)
                    _statistical = new Model.UserModels.AccountsOrder();
                return _statistical;
            }
            set
            {
                _statistical = value;
                RaisePropertyChanged("Statistical");
            }
        }

        public string LabelText
        {
            // Label for the balance shown in Disye; Init sets it from the sign of Ye.
            get { return _labeltext; }
            set
            {
                _labeltext = value;
                RaisePropertyChanged("LabelText");
            }
        }


        /// <summary>
        /// 平衡数
        /// </summary>
        public decimal? Disye
        {
            // Bound balance magnitude; only Init assigns a non-zero value.
            get { return _disye; }
            set
            {
                _disye = value;
                RaisePropertyChanged("Disye");
            }
        }


        /// <summary>
        /// 顾客消费SP+CY
        /// </summary>
        public decimal? TotalSp
        {
            // Reassigned by Init and DeleteCommand together with Statistical.
            get { return _TotalSp; }
            set
            {
                _TotalSp = value;
                RaisePropertyChanged("TotalSp");
            }
        }

        #endregion
        /// <summary>
        /// 转账按钮是否可见
        /// </summary>
        public Visibility TransVisit
        {
            // Visibility of the transfer button, collapsed by the constructor when the version
            // lacks ZwzqInterFace.
            get { return _TransVisit; }
            set
            {
                _TransVisit = value;
                RaisePropertyChanged("TransVisit");
            }
        }
        #endregion

    }

}
