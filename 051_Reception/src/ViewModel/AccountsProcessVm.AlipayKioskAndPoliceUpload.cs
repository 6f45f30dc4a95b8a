/*
 * Settles kiosk checkouts paid by AliPay and reports checked-out guests to a provincial police
 * API. SearchHAccountsForListByAli fetches the AliPay deposit records for an order, or for its
 * group, and GetAliAmount totals them. SetAliZiZhiJi splits the shared aliamount field against the
 * order balance AccountsOrders.Ye into a refund part and a kept part. It sends the refund in cents
 * to the Ali connection, logs a failed call, and can save a settlement ledger row.
 * uploadJiangXiPublic runs only when the hotel's police config is open and names the expected
 * interface; it then sends one check-out request per order from a background thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Common;
using Common.Event;
using Constants = Common.Constants;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Client.Services;
using MELREVIO.Server.Common;
using MELREVIO.Server.Models.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.ZiZhuJi;
using MELREVIO.Server.NewCommon.ApiPolice;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewModel.ApiPolice;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;
using MELREVIO.Server.Models.Utils;
using log4net;
using System.Windows.Controls;
using MELREVIO.Server.NewModel.Account;

namespace Reception.ViewModel
{
    public partial class AccountsProcessVm : BaseViewModel
    {
        /// <summary>
        /// Group orders (GroupMark "1") are matched by RelaCode so every room of the group is
        /// found; any other order is matched by its single OrderNo. The filter also fixes the
        /// source, the AliPay method and the deposit business type.
        /// </summary>
        private List<THAccounts> SearchHAccountsForListByAli()
        {
            THAccounts ta = new THAccounts();
            ta.Source = "阿里自助机";
            ta.HotelCode = AccountsOrders.Hotelcode;
            if (AccountsOrders.GroupMark == "1")
            {
                ta.RelaCode = AccountsOrders.RelaCode;
            }
            else
            {
                ta.No = AccountsOrders.OrderNo;
            }
            ta.PaymentMethod = "ZFFS-AliPay";
            ta.BusinessType = "YW-JS-YJ-AliPay";
            return ServiceConnect.HotelConnect.SearchHAccountsForListByAli(ta);
        }

        /// <summary>
        /// Starts at 0, so an empty list gives 0. Because decimal? addition lifts null, one record
        /// with a null Money makes the whole total null; a null list throws.
        /// </summary>
        public decimal? GetAliAmount(List<THAccounts> accounts)
        {
            decimal? aliamount = 0;
            foreach (THAccounts ta in accounts)
            {
                aliamount = aliamount + ta.Money;
            }
            return aliamount;
        }

        /// <summary>
        /// 设置阿里支付字段
        /// </summary>
        private void SetAliZiZhiJi(ObservableCollection<TUOrder> OrderList, bool isInsert = false)
        {
            // Yuan are multiplied into fen for the Ali request, for example 12.34 yuan becomes
            // 1234.
            int Beishu = 100;//阿里返回的是分-元要转换
            // When verification fails the method returns quietly, with no refund call, log or
            // ledger row.
            if (!VerifyBeforeCheckOut())
            {
                return;
            }

            // Worked split: Ye <= 0 refunds all of aliamount and keeps 0. With Ye = 30 and
            // aliamount = 100, 70 is refunded and 30 kept. With Ye = 150, nothing is refunded and
            // 100 is kept. A null Ye matches neither branch, so both stay 0.
            decimal? shishou = 0; decimal? yaotui = 0;
            if (this.AccountsOrders.Ye <= 0)
            {
                yaotui = this.aliamount;
            }
            else if (this.AccountsOrders.Ye > 0)
            {
                if ((this.AccountsOrders.Ye < this.aliamount))
                {
                    yaotui = this.aliamount - this.AccountsOrders.Ye;
                    shishou = this.AccountsOrders.Ye;
                }
                else
                {
                    yaotui = 0;
                    shishou = this.aliamount;
                }
            }
            // An empty order list skips the refund call and the ledger work entirely.
            if (OrderList.Count > 0)
            {
                MELREVIO.Server.Models.ZiZhuJi.SelfServiceSettle opera = new SelfServiceSettle();
                opera.tid = 0;
                // The cast to long truncates any fraction of a fen, and a null Ff makes the
                // explicit cast throw.
                opera.total_room_fee = (long)(AccountsOrders.Ff * Beishu);
                opera.other_fee = 0;
                opera.out_id = AccountsOrders.OrderNo;
                opera.room_no = AccountsOrders.RoomNo;
                // .Value throws when no due checkout time is set.
                opera.check_out = CommonMethod.ConvertDateTimeLong(AccountsOrders.DueCheckOutTime.Value);
                opera.memo = "阿里自助机结账接口";
                opera.contain_guarantee = "";
                opera.out_uuid = "";
                opera.notify_url = "";
                // The refund part, not the kept part, is what the Ali request carries as amount.
                opera.amount = (long)(yaotui * Beishu);
                opera.hotel_code = AccountsOrders.Hotelcode;
                // The call sits outside the try below, so exceptions from building the request or
                // from the call reach the caller instead of the message box.
                bool result = ServiceConnect.AliConnect.AliPayRefundByAli(opera);

                try
                {
                    string remark = string.Empty;
                    // A false result writes a checkout log, and the same remark is stamped on the
                    // ledger row so the failure can be seen there too.
                    if (!result)
                    {
                        remark = "阿里自助机结账";
                        TUCheckInLog cklog = new TUCheckInLog();
                        cklog.HotelCode = AccountsOrders.Hotelcode;
                        cklog.Ip = ((THUser)User.GetUser()).Ip;
                        cklog.Name = ((THUser)User.GetUser()).Name;//操作员名字
                        cklog.RoomNo = AccountsOrders.RoomNo;//房号
                        cklog.OrderNo = AccountsOrders.OrderNo;//订单号
                        cklog.BusinessType = "Y5-0";//业务类型
                        cklog.BusinessDetail = "退房日志" + "(自助机结账结账失败/结账时间：" + System.DateTime.Now + "/房间号:" + cklog.RoomNo + "/金额：" + cklog.Price + ")";//业务详情
                        cklog.Bigbusinesstype = "Y5";//退房
                        cklog.CreateTime = DateTime.Now;
                        ServiceConnect.UserConnect.SaveUCheckInLog(cklog);
                    }
                    #region 保存结账后台台帐

                    THAccounts wc = new THAccounts();
                    // Falls back to RelaCode when OrderNo is null, which is how group settlements
                    // are keyed.
                    wc.No = AccountsOrders.OrderNo == null ? AccountsOrders.RelaCode : AccountsOrders.OrderNo;
                    wc.Name = AccountsOrders.Name;
                    wc.RoomCode = AccountsOrders.RoomCode;
                    wc.RoomNo = AccountsOrders.RoomNo;
                    wc.BusinessType = "YW-JS-TK-AliPay";//原始的是JY-TF  为了不冲突 （子助机这边按金额做统计）
                    wc.BusinessDetail = "阿里自助机结账";
                    // The ledger row records the kept amount (shishou), not the refunded one.
                    wc.Money = shishou;
                    wc.CustomAccNo = AccountsOrders.MemberAccNo;//会员号
                    wc.Num = 1;
                    wc.ClassNo = AccountsOrders.InClassNo;
                    wc.ArchivesNo = AccountsOrders.ArchivesNo;
                    wc.Creater = ((THUser)User.GetUser()).UserId;
                    wc.Remark = remark;
                    wc.PaymentMethod = "ZFFS-AliPay";//使用直接写死的值
                    // The row is saved only when isInsert is true; the new record's id comes back
                    // through the out argument into the id member.
                    if (isInsert)
                    {
                        string SaveResult = ServiceConnect.HotelConnect.CollectionHAccounts(wc, new TUMember() { AccNo = AccountsOrders.MemberAccNo }, out id);
                        // Any reply other than Constants.SUCCESS is shown to the operator as-is.
                        if (!SaveResult.Equals(Constants.SUCCESS))
                        {
                            CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = SaveResult });
                        }
                    }
                    #endregion
                }
                catch (System.Exception e)
                {
                    // Catches only failures in the log write and the ledger save; they are logged
                    // and shown, and not rethrown.
                    log.Error(e.Message, e);
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = e.Message });
                }
            }

        }

        // 根据订单是否会议生成 账务备注
        private string GetMeetingAutoBillStr(THAccounts wc)
        {
            // A null IsMeeting counts as 0. Meeting orders have the row flagged as well as "yes"
            // returned, so this call changes wc; other orders get the row's own IsAuto back.
            if ((AccountsOrders.IsMeeting ?? 0) == 1)
            {
                wc.IsMeeting = 1;
                return "yes";
            }
            else
            {
                return wc.IsAuto;
            }
        }
        /// <summary>
        /// 加载账务信息 
        /// </summary>
        private void LoadAccountsDetails(THAccounts wc)
        {
            // The chained assignment blanks all four fields first, so a category absent from the
            // details stays empty. When a type appears twice, the later item wins.
            string DescribeType = SKXX = XFXX = QTXX = DBXX = string.Empty;
            foreach (var item in SetAccountsDetails(AccountsOrders, wc))
            {
                DescribeType = item.DescribeType;
                switch (DescribeType)
                {
                    case "1": SKXX = item.Describe; break;
                    case "2": XFXX = item.Describe; break;
                    case "3": QTXX = item.Describe; break;
                    case "4": DBXX = item.Describe; break;
                }
            }
        }

        /// <summary>
        /// The config name is looked up before the config itself, so the hotel's currently
        /// configured type decides which settings load.
        /// </summary>
        public void uploadJiangXiPublic(List<TUOrder> orders)
        {
            try
            {
                String HotelCode = Common.User.GetHotel().HotelCode;//酒店编码
                string haveConfigName = ServiceConnect.HotelConnect.GetHaveconfigName(HotelCode);//取酒店中已经存在的公安上报配置类型
                ApiPoliceType policetype =ServiceConnect.HotelConnect.Getconfig(haveConfigName, HotelCode);//取配置项
                // Both the open flag and the exact type name must match, or nothing is sent; a
                // null config throws and is logged by the outer catch.
                if (policetype.IsOpen&&policetype.TypeName=="江西公安接口")//如果已配置为江西公安接口
                {
                    // One API instance serves every request sent from the thread.
                    MELREVIO.Server.NewCommon.ApiPolice.JiangXi.API pi = new API();
                    // The uploads run on a background, below-normal-priority thread so the
                    // checkout screen does not wait on the police API. Exceptions thrown inside
                    // the thread are caught and logged there, not by the surrounding try block.
                    Thread t1 = new Thread(new ThreadStart(() =>
                    {
                        try
                        {
                        #region 退房上报
                        foreach (var outOrder in orders)
                        {
                            MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.requestCheckOut requestCheckOut = new MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.requestCheckOut();
                            requestCheckOut.method = "check_out";
                            requestCheckOut.room_id = outOrder.RoomCode;
                            requestCheckOut.room_name = outOrder.RoomNo;
                            // StandardType 1 maps to room_type 0 and anything else to 1. A null
                            // converts to 0 and so gives 1; a non-numeric value throws and stops
                            // the remaining orders.
                            requestCheckOut.room_type = Convert.ToInt32(outOrder.StandardType) == 1 ? 0:1;
                            // Formatting with "G" and parsing back drops sub-second precision. A
                            // null due time formats as an empty string, which makes Parse throw.
                            requestCheckOut.check_out_time = (DateTime.Parse(string.Format("{0:G}", outOrder.DueCheckOutTime)));
                            requestCheckOut.customers = new List<MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.customer>();
                            // The main guest's ID comes from the first history record with this
                            // order number; without one, only co-residents are sent.
                            var TUHistoryOrder = ServiceConnect.UserConnect.LS_SearchUHistoryOrder(new TUHistoryOrder() { CheckInno = outOrder.OrderNo }).FirstOrDefault();
                            //获取入住人
                            if (TUHistoryOrder != null)
                            {
                                MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.customer man = new MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.customer();
                                man.id_code = TUHistoryOrder.Idnumber;
                                requestCheckOut.customers.Add(man);
                            }
                            ///结合同住人信息获取完整客户信息
                            ObservableCollection<TUTogether> TUTogethers = ServiceConnect.UserConnect.SearchUTogether(new TUTogether() { CheckInNo = outOrder.OrderNo, HotelCode = HotelCode });
                            // Each co-resident's ID is appended after the main guest's.
                            if (TUTogethers!=null&&TUTogethers.Count>0)
                            {
                                foreach (TUTogether together in TUTogethers)
                                {
                                    var men = new MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.customer();
                                    men.id_code = together.IdNumber;
                                    requestCheckOut.customers.Add(men);
                                }
                            }
                            // One request is sent per order, even when its customer list is empty.
                            pi.checkOut(policetype, requestCheckOut);
                        }
                        #endregion
                        }
                        catch (Exception ex)
                        {
                            // A failure here ends the loop, so later orders in the list are not
                            // sent.
                            log.Error(string.Format("江西公安退房:{0},{1}", ex.Message, ex));
                        }
                        
                    }))
                    {
                        // As a background thread it does not keep the process alive, so pending
                        // uploads can be cut short when the application exits.
                        IsBackground = true,
                        Name = "退房房调用公安接口",
                        Priority = ThreadPriority.BelowNormal
                    };
                    t1.Start();
                }
            }
            catch (Exception err)
            {
                // Logs the failure; the checkout already saved goes on. This covers only the config
                // lookup and thread start, not the uploads themselves.
                log.Error(string.Format("江西公安退房:{0},{1}",err.Message,err));
            }
        }
    }
}
