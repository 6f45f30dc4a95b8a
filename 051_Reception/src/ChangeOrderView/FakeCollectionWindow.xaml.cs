/*
 * Records one manual collection, paid by cash, bank card or member card, into an accounts list
 * shared with the caller. The constructor keeps a reference to the caller's ObservableCollection,
 * so the entry BtnOk_Click inserts at index 0 shows up in the caller's list at once. On OK, the
 * checked payment option picks the business type, detail, amount and remark. The settlement name
 * is then fetched from the hotel service by that business type.
 */
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Common;
using Common.CommonView;
using Common.Event;
using Model.HotelModels;
using Model.UserModels;
using Telerik.Windows.Controls;
using System.Windows.Controls;
using System.Linq;

namespace Reception.ChangeOrderView
{
    public partial class FakeCollectionWindow : RadWindow
    {
        /// <summary>
        /// Set to true only when BtnOk_Click finishes. Closing with BtnClose leaves it false.
        /// </summary>
        public bool IsVerifyPassword = false;

        /// <summary>
        /// A scratch record whose fields are overwritten on each OK before being copied into a new
        /// Accounts entry.
        /// </summary>
        THAccounts thaccounts = new THAccounts();
        public ObservableCollection<Accounts> hAccounts = new ObservableCollection<Accounts>();
        private string businessName = "";
        private string payName = "";

        public FakeCollectionWindow(ObservableCollection<Accounts> accounts)
        {
            this.InitializeComponent();
            this.Owner = (ContentControl)System.Windows.Application.Current.MainWindow;
            // Assigning the reference replaces the field's default empty collection, so later
            // inserts land in the caller's list.
            hAccounts = accounts;
            // Cash starts checked and every amount starts at zero, so pressing OK at once adds a
            // zero cash entry.
            this.cash.IsChecked = true;
            this.cash_money.Value = 0;
            this.bank_money.Value = 0;
            this.member_money.Value = 0;
        }

        //选择会员 
        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {

            // Opens a single-selection customer picker with state 4. Once the modal dialog
            // returns, the first selected customer's CustormerOther fills the card number.
            SelectCustomer sc = new SelectCustomer(new GuestState() { State = 4, SelectionMode = SelectionMode.Single, StateList = { 4 } });
            sc.Owner = (ContentControl)System.Windows.Application.Current.MainWindow;
            sc.ShowDialog();
            if (sc != null && sc._Customer != null)
            {
                member_cardno.Text = sc._Customer.First().CustormerOther;
            }
        }


        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // A member card payment needs a card number first. Without one, a message is shown and
            // the window stays open.
            if (member.IsChecked == true)
            {
                if (string.IsNullOrEmpty(member_cardno.Text))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请先选择会员" });
                    return;
                }
            }
            if (cash.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_SK_XJ;
                thaccounts.BusinessDetail = "现金收款";
                payName = Constants.ZFFS_XJ_Name;
                // Each option reads only its own amount and remark. For example, with bank checked
                // and bank_money at 200, Money is 200 whatever cash_money holds.
                thaccounts.Money = (decimal)cash_money.Value;
                thaccounts.Remark = cash_remark.Text;
            }
            else if (bank.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_SK_YHK;
                thaccounts.BusinessDetail = "银行卡收款";
                payName = Constants.ZFFS_YHK_Name;
                thaccounts.Money = (decimal)bank_money.Value;
                thaccounts.Remark = bank_remark.Text;
            }
            else if (member.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_SK_HYK;
                thaccounts.BusinessDetail = member_cardno.Text + "会员卡收款";
                payName = Constants.ZFFS_HYK_Name;
                thaccounts.Money = (decimal)member_money.Value;
                thaccounts.Remark = member_remark.Text;
            }
            thaccounts.Num = 1;
            // The settlement whose Code equals the chosen business type supplies the BusinessName
            // shown in the list.
            var Settlemnt = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = thaccounts.BusinessType }).FirstOrDefault();
            businessName = Settlemnt.Name;
            // Creater is the current user's UserId, and ConsumeTime is the local time when OK is
            // pressed.
            hAccounts.Insert(0, new Accounts() { BusinessName = businessName, PayName = payName, BusinessDetail = thaccounts.BusinessDetail, Num = thaccounts.Num, ConsumeTime = DateTime.Now, Money = thaccounts.Money, Remark = thaccounts.Remark, Creater = ((THUser)Common.User.GetUser()).UserId, BusinessType = thaccounts.BusinessType });

            IsVerifyPassword = true;
            this.Close();
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
