/*
 * Records a deposit paid by cash, by bank card or by member guarantee, and adds it to the top of
 * the account list passed in by the caller. Each option has its own amount and remark controls,
 * and BtnOk_Click reads only those of the checked option. It fills in the business type, detail
 * and payment name, looks up the display name from the settlement whose code is the business type,
 * and inserts the entry. Then it sets IsVerifyPassword and closes.
 */
using System;
using System.Linq;
using Telerik.Windows.Controls;
using System.Windows.Controls;
using Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Common.CommonView;
using System.Collections.ObjectModel;
using Model.HotelModels;
using Model;
using System.Windows;
using Common.Event;
using Model.UserModels;

namespace Reception.ChangeOrderView
{
    /// <summary>
    /// 假结账内的支付押金
    /// </summary>
    public partial class FakePayDepositWindow : RadWindow
    {
        /// <summary>
        /// Becomes true only after an entry has been inserted; cancelling leaves it false.
        /// </summary>
        public bool IsVerifyPassword = false ;//控制确定或取消按钮
        THAccounts thaccounts = new THAccounts();
        public ObservableCollection<Accounts> hAccounts = new ObservableCollection<Accounts>();
        string businessName = "";//业务类型名称
        string payName = "";     //支付方式名称

        public FakePayDepositWindow(ObservableCollection<Accounts> accounts)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            // The caller's collection is kept by reference, so inserts show up in the list the
            // caller holds.
            this.hAccounts = accounts;
            this.cash.IsChecked = true;
            // All three amount boxes start at 0 and cash is the default option.
            this.cash_money.Value =this.bank_money.Value= this.member_money.Value = 0;
        }

        /// <summary>
        /// 选择会员
        /// </summary>
        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {
            // The picker is limited to member customers with single selection.
            SelectCustomer select_customer = new SelectCustomer(new GuestState(){ State =(int)CustomerType.Member , SelectionMode = SelectionMode.Single,StateList ={(int)CustomerType.Member}});
            select_customer.Owner = System.Windows.Application.Current.MainWindow;
            select_customer.ShowDialog();
            if (select_customer != null && select_customer._Customer != null)
            {
                // The member's card number is taken from CustormerOther of the first selected
                // customer and becomes part of the entry detail.
                this.member_cardno.Text = select_customer._Customer.First().CustormerOther;
            }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Only the member option needs a prior selection; cash and bank entries have no
            // required field.
            if (this.member.IsChecked == true && string.IsNullOrEmpty(this.member_cardno.Text))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请先选择会员" });
                return;
            }

            //一个账务对应一种业务类型和支付方式
            if (this.cash.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_YJ_XJ;//现金业务类型
                thaccounts.BusinessDetail = "现金押金";
                // payName is shown on the inserted item as its payment method.
                payName = Constants.ZFFS_XJ_Name;
                // The amount keeps its fractional part, so 12.75 is recorded as 12.75.
                thaccounts.Money = (decimal)this.cash_money.Value.Value;
                thaccounts.Remark = this.cash_remark.Text;
            }
            else if (this.bank.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_YJ_YHK;//银行卡业务类型
                thaccounts.BusinessDetail = "银行卡押金";
                payName = Constants.ZFFS_YHK_Name;
                thaccounts.Money = (decimal)this.bank_money.Value.Value;
                thaccounts.Remark = this.bank_remark.Text;
            }
            else if (this.member.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_YJ_HYDB;//会员担保业务类型
                thaccounts.BusinessDetail = member_cardno.Text + "会员担保";
                payName = Constants.ZFFS_HYK_Name;
                thaccounts.Money = (decimal)this.member_money.Value.Value;
                thaccounts.Remark = this.member_remark.Text;
            }
            // A deposit always counts as one item, and Money holds the full amount.
            thaccounts.Num = 1;
            // The first settlement whose Code matches the business type supplies the entry's
            // display name.
            THSettlement settlement = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = thaccounts.BusinessType }).FirstOrDefault();
            businessName = settlement.Name;
            // Index 0 puts the new deposit first, stamped with the local click time and the
            // current user's id.
            hAccounts.Insert(0, new Accounts()
            {
                BusinessName = businessName,
                PayName = payName,
                BusinessDetail = thaccounts.BusinessDetail, Num = thaccounts.Num,
                ConsumeTime = DateTime.Now,
                Money = thaccounts.Money,
                Remark = thaccounts.Remark,
                Creater =((THUser)User.GetUser()).UserId,
                BusinessType = thaccounts.BusinessType
            });
            IsVerifyPassword = true;
            this.Close();
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling leaves the collection and IsVerifyPassword unchanged.
            this.Close();
        }

    }
}
