/*
 * Records one other settlement into the caller's accounts list: a cheque, a voucher, a custom
 * settlement type or a points payment on a member card. BtnOk_Click validates the input before
 * building anything, then the checked option sets the business type, detail, amount and remark.
 * The settlement name is looked up by business type, and the entry is inserted at the top of the
 * shared list. custom_Click fills the list of custom types only when that option is clicked.
 */
using MELREVIO.Server.Models.User;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Common;
using Common.CommonView;
using Common.Event;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Reception.ChangeOrderView
{
    public partial class FakeOtherWindow : RadWindow
    {
        /// <summary>
        /// Becomes true only when BtnOk_Click reaches its end.
        /// </summary>
        public bool IsVerifyPassword = false;

        THAccounts thaccounts = new THAccounts();
        public ObservableCollection<Accounts> hAccounts = new ObservableCollection<Accounts>();
        private string businessName = "";
        private string payName = "";

        public FakeOtherWindow(ObservableCollection<Accounts> accounts)
        {
            this.InitializeComponent();
            this.Owner = (ContentControl)System.Windows.Application.Current.MainWindow;
            // Stores the caller's collection by reference, so inserts appear in the caller's list.
            hAccounts = accounts;
            this.check.IsChecked = true;
            this.money.Value = 0;
            
            /*判断三方会员卡是否需要使用*/
            var isThirdMember = Common.Control.ThirdMember.SetThirdMember();
            // The points payment option is visible only when SetThirdMember returns true.
            if (isThirdMember)
            {
                this.IsIntegrafailure.Visibility = Visibility.Visible;
            }
            else
            {
                this.IsIntegrafailure.Visibility = Visibility.Collapsed;
            }
            /*判断三方会员卡是否需要使用*/
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // A points payment needs a member card number, which SelectMember_Click fills.
            if (IsIntegrafailure.IsChecked == true)
            {
                if (string.IsNullOrEmpty(IsIntegrafailure_cardno.Text))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请先选择会员" });
                    return;
                }
            }
            // This null test returns first, so the ToString call in the next check only runs when
            // zdy has a selection.
            if (custom.IsChecked == true && zdy.SelectedValue == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请选择结算方式" });
                return;
            }
            // For this one custom code the empty branch skips the amount check, so a negative
            // amount passes. Every other case with money below 0 is rejected.
            if (custom.IsChecked == true && zdy.SelectedValue.ToString() == "YW-JS-ZDY-WEBHY")
            {

            }
            else if (System.Convert.ToDecimal(money.Value) < 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "金额不能小于0" });
                return;
            }

            // The options are tested in order: cheque, voucher, custom, points. Each one looks up
            // the settlement name by its business type.
            if (check.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_ZP;
                // The detail is a fixed label followed by the entered number. For example, cheque
                // number 1234 gives "支票号：1234".
                thaccounts.BusinessDetail = "支票号：" + check_voucher_no.Text;
                thaccounts.Money = System.Convert.ToDecimal(money.Value);
                thaccounts.Remark = remark.Text;
                var Settlemnt = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = thaccounts.BusinessType }).FirstOrDefault();
                businessName = Settlemnt.Name;
            }
            else if (securities.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_DJJ;
                thaccounts.BusinessDetail = "代金劵：" + securities_voucher_no.Text;
                thaccounts.Money = System.Convert.ToDecimal(money.Value);
                thaccounts.Remark = remark.Text;
                var Settlemnt = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = thaccounts.BusinessType }).FirstOrDefault();
                businessName = Settlemnt.Name;
            }
            else if (custom.IsChecked == true)
            {

                // The custom business type is the SelectedValue of the chosen zdy item.
                thaccounts.BusinessType = zdy.SelectedValue.ToString();
                thaccounts.Money = System.Convert.ToDecimal(money.Value);
                thaccounts.Remark = remark.Text;
                var Settlemnt = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = thaccounts.BusinessType }).FirstOrDefault();
                businessName = Settlemnt.Name;
                // The custom detail is built from the looked-up settlement name, so the lookup
                // must come first.
                thaccounts.BusinessDetail = businessName + "收款";

            }
            else if (IsIntegrafailure.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_JFZF;
                thaccounts.BusinessDetail = "积分支付会员卡号" + IsIntegrafailure_cardno.Text;
                thaccounts.Money = System.Convert.ToDecimal(money.Value);
                thaccounts.Remark = remark.Text;
                var Settlemnt = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = thaccounts.BusinessType }).FirstOrDefault();
                businessName = Settlemnt.Name;
            }

            thaccounts.Num = 1;
            // This entry sets no PayName. Creater is the current user's UserId and ConsumeTime is
            // the current local time.
            hAccounts.Insert(0, new Accounts() { BusinessName = businessName, BusinessDetail = thaccounts.BusinessDetail, Num = thaccounts.Num, ConsumeTime = DateTime.Now, Money = thaccounts.Money, Remark = thaccounts.Remark, Creater = ((THUser)Common.User.GetUser()).UserId, BusinessType = thaccounts.BusinessType });

            IsVerifyPassword = true;
            this.Close();
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //选择会员 
        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same single-selection, state 4 picker; the first chosen customer's
            // CustormerOther becomes the points card number.
            SelectCustomer sc = new SelectCustomer(new GuestState() { State = 4, SelectionMode = SelectionMode.Single, StateList = { 4 } });
            sc.Owner = (ContentControl)Application.Current.MainWindow;
            sc.ShowDialog();
            if (sc != null && sc._Customer != null)
            {
                IsIntegrafailure_cardno.Text = sc._Customer.First().CustormerOther;
            }
        }
        //只有自定义结算方式会接到这个参数，其他结算方式默认数量1
        private void custom_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first keeps repeated clicks from adding the same settlements again.
            zdy.Items.Clear();
            var q = new THSettlement();
            // Asks for settlements whose parent is YYXM_JS_ZDY, with that code passed inside
            // single quotes.
            q.ParentCode = "'" + Constants.YYXM_JS_ZDY + "'";
            var snrqbycllen = ServiceConnect.HotelConnect.SearchHSettlement(q);

            // A null or empty result leaves zdy empty. OK with custom checked then stops with
            // "请选择结算方式".
            if (snrqbycllen != null)
            {
                if (snrqbycllen.Count() > 0)
                {
                    foreach (var tm in snrqbycllen)
                    {
                        this.zdy.Items.Add(tm);
                    }
                }
            }
            // Selects the first settlement by default, so OK works without choosing one.
            if (this.zdy.Items.Count > 0)
            {
                this.zdy.SelectedItem = this.zdy.Items[0];
            }
        }

    }
}
