/*
 * Checks a coupon against an order's room charges in a window owned by the main window. Both
 * constructors build a VoucherVerificationVM from the order and coupon batch number, copy the room
 * number and room type title onto it, and subscribe to string messages on the default MVVM Light
 * messenger. When a type-1 coupon is selected, the handler collects the order's room charges whose
 * weekday falls within the coupon's EffectiveWeek bit mask. It shows the charge grid only if more
 * such charges remain than coupons already verified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using Model.UserModels;
using Reception.ViewModel;
using MELREVIO.Server.Models.Hotel;
using System.Globalization;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Common;
using Common.Event;
using ALMERO.SvcModel.Marketing;
namespace Reception.Bussiness
{
    /// <summary>
    /// VoucherVerification.xaml 的交互逻辑
    /// </summary>
    public partial class VoucherVerification : RadWindow
    {
        private VoucherVerificationVM _vm;
        /// <summary>
        /// Set to true only when the message "CloseAddCouponVerificate" arrives, so the caller can
        /// tell that close apart from others.
        /// </summary>
        public bool result = false;
         /// <summary>
        /// 增加图钉消费核销
        /// </summary>
        public VoucherVerification(AccountsOrder Accountsorder,string couponBatchNo)       
        {
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow as ContentControl;
            _vm = new VoucherVerificationVM(Accountsorder, couponBatchNo);
            _vm.RoomNo = Accountsorder.RoomNo;
            _vm.RoomTypeTitle = Accountsorder.RoomTypeTitle;
            this.DataContext = _vm;
            // The window is registered as the recipient. result turns true only for the close
            // message, while Close runs for any string message delivered to it.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, new Action<string>((string msg) =>
            {
                if (msg == "CloseAddCouponVerificate")
                {
                    result = true;
                }
            Close(); 
            } 
              ));
          
        }

        /// <summary>
        /// Also passes an existing account and a flag to the view model; otherwise it is set up
        /// like the constructor above.
        /// </summary>
        public VoucherVerification(AccountsOrder accountsorder, THAccounts addHAccounts,string couponBatchNo,int flag)
        {
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow as ContentControl;
            _vm = new VoucherVerificationVM(accountsorder, addHAccounts, couponBatchNo,flag);
            _vm.RoomNo = accountsorder.RoomNo;
            _vm.RoomTypeTitle = accountsorder.RoomTypeTitle;
            this.DataContext = _vm;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, new Action<string>((string msg) =>
            {
                if (msg == "CloseAddCouponVerificate")
                {
                    result = true;
                }
                Close();
            }
              ));

        }

     

        private void rgv_voucherList_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            YMSendLog yMSend = _vm.SelectSendLogItem;
            // The charge grid is cleared first, so a previous coupon's charges do not stay visible
            // after a new selection.
            rgv_roomAccountList.ItemsSource = null;
            rgv_roomAccountList.SelectedItem = null;
            if (yMSend!=null)
            {
                if (yMSend.CouponType != null && (int)yMSend.CouponType == 1)//图钉卡加载房费
                {
                    ObservableCollection<THAccounts> accountslist = new ObservableCollection<THAccounts>();//所有可核销房费
                    List<THAccounts> AccountsTemp1 = new List<THAccounts>();
                    //已生效的图钉
                    var ls = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.SearchVerificateLogForPage(
                            new YMVerificateLog { OrderNo = _vm.accountsorder.OrderNo }, null).List.Where(x=>x.CouponType==1);
                    // verificatetime starts as the number of type-1 verification logs already on
                    // this order. Below, it is lowered by one for each charge already linked to a
                    // coupon.
                    int verificatetime = ls.ToList().Count;
                    if (_vm.accountsorder.StandardType == 2)//钟点房配挂暂时不用处理
                    {
                        // For StandardType 2, the message shown allows only one room coupon, so
                        // any earlier verification stops here with the grid hidden.
                        if (verificatetime > 0)
                        {
                            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "钟点房只能核销一张房券！" });
                            rgv_roomAccountList.Visibility = Visibility.Collapsed;
                            return;
                        }

                        AccountsTemp1 = ServiceConnect.HotelConnect.SearchHAccountsForList(
                        new THAccounts { No = _vm.accountsorder.OrderNo, BusinessType = "YW-SR-FF-ZD" });

                        // The auto-charging account is added only if today's weekday is in the
                        // coupon's mask and its detail is not the specific overtime-billing text.
                        // Its BusinessDetaillike is filled from the matching settlement's name.
                        var hAccounts = ServiceConnect.AutoChargingConnect.GetAutoChargingAccount(_vm.accountsorder.OrderNo, ((THUser)User.GetUser()).HotelCode);
                        //根据星期筛选自动计费的账目
                        if (hAccounts != null)
                        {
                            var settlement = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement { Code = hAccounts.BusinessType }).FirstOrDefault();
                            hAccounts.BusinessDetaillike = settlement.Name;
                            // Sunday maps to bit 0 and Saturday to bit 6, so Wednesday gives 1 <<
                            // 3 = 8. It matches when EffectiveWeek has that bit set, e.g. 62 & 8
                            // == 8.
                            var today = 1 << (int)DateTime.Now.DayOfWeek;
                            if (today == (yMSend.EffectiveWeek & today) && hAccounts.BusinessDetail != "自动计费,超过设定时间按小时加收")
                            {
                                accountslist.Add(hAccounts);
                            } 
                        }  
                    }
                    else
                    {
                        AccountsTemp1 = ServiceConnect.HotelConnect.SearchHAccountsForList(
                       new THAccounts { No = _vm.accountsorder.OrderNo, BusinessType = "YW-SR-FF-QRZ" });
                    }
                    foreach (var item in AccountsTemp1)
                    {
                        // Charges already linked to a coupon are left out of the list, and each
                        // one lowers verificatetime by one.
                        if (item.AccountIdDJQ != null) //过滤掉核销图钉卡
                        {
                            verificatetime--;
                            continue;
                        }

                        if (item.Red != null && (int)item.Red == 1)
                            continue;
                        // A charge is kept only when none of its transfer, merge and split states
                        // is "0" or "1".
                        if (item.TransferState != "0" &&
                            item.TransferState != "1" &&
                            item.MergeState != "0" &&
                            item.MergeState != "1" &&
                            item.SplitState != "0" &&
                            item.SplitState != "1")
                        {
                            DateTime consumetime = (DateTime)item.ConsumeTime;
                            if (item.BusinessType == "YW-SR-FF-QRZ" && item.Creater == "System")
                            {
                                // System-created QRZ charges take their weekday from the text
                                // before the first '-' in BusinessDetail, read with the pattern
                                // yy/MM/dd HH:mm, instead of from ConsumeTime.
                                consumetime = DateTime.ParseExact(item.BusinessDetail.Split('-')[0], "yy/MM/dd HH:mm", CultureInfo.InvariantCulture);
                            }
                            var today = 1 << (int)consumetime.DayOfWeek;
                            if (today == (yMSend.EffectiveWeek & today))
                            {
                                accountslist.Add(item);
                            }
                        }
                         
                    }

                    rgv_roomAccountList.ItemsSource = accountslist;
                    // For example, three type-1 logs with one linked charge leave verificatetime
                    // at 2. Two eligible charges are then reported as not enough and the grid is
                    // hidden, while three would show it.
                    if ( accountslist.Count==0 || accountslist.Count <= verificatetime)
                    { 
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message ="没有满足优惠条件的房费" });
                        rgv_roomAccountList.Visibility = Visibility.Collapsed;
                        return;
                    }
                    rgv_roomAccountList.Visibility = Visibility.Visible;
                    return;
                }
                // Coupons of any other type, and an empty selection, leave the grid hidden.
                rgv_roomAccountList.Visibility = Visibility.Collapsed;
                return;
             }
            rgv_roomAccountList.Visibility = Visibility.Collapsed;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close(); 
        }
    }
}
