/*
 * Records a charge-to-account entry for a company or an intermediary and adds it to the top of the
 * account list passed in by the caller. The two select buttons open a customer picker and copy the
 * chosen name into a text box. BtnOk_Click requires that name for whichever option is checked,
 * builds the entry, and looks up its display name from the settlement whose code is the entry's
 * business type. It then sets IsVerifyPassword and closes, so code holding the window can tell a
 * confirmed entry from a cancel.
 */
using System;
using System.Linq;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using Common;
using MELREVIO.Client.Services;
using Common.Event;
using Common.CommonView;
using System.Windows.Controls;
using Model.UserModels;
using System.Windows;
using Model;

namespace Reception.ChangeOrderView
{
    /// <summary>
    /// 假结账内的支挂账
    /// </summary>
    public partial class FakeGuaWindow : RadWindow
    {
        /// <summary>
        /// Stays false when the window is cancelled; it becomes true only after BtnOk_Click has
        /// inserted an entry.
        /// </summary>
        public bool IsVerifyPassword = false;//控制确定或取消按钮
        /// <summary>
        /// A working record reused on each OK click; only its field values are copied into the new
        /// Accounts item, so the inserted item never shares this object.
        /// </summary>
        THAccounts thaccounts = new THAccounts();
        public ObservableCollection<Accounts> hAccounts = new ObservableCollection<Accounts>();
        string businessName = "";   //业务类型名称
        string payName = "";        //支付方式名称

        public FakeGuaWindow(ObservableCollection<Accounts> accounts)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            // The window keeps the caller's collection itself rather than a copy, so the insert in
            // BtnOk_Click changes the list the caller already holds.
            this.hAccounts = accounts;
            // The company option starts checked and the amount starts at 0, so OK with no changes
            // fails until a company is picked.
            this.init.IsChecked = true;
            this.money.Value = 0;
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Only the checked option is validated; an empty name blocks the entry and leaves the
            // window open.
            if (this.init.IsChecked == true && string.IsNullOrEmpty(this.unitName.Text))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请先选择单位" });
                return;
            }
            if (this.medi.IsChecked == true && string.IsNullOrEmpty(this.mediName.Text))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请先选择中介" });
                return;
            }

            //一个账务对应一种业务类型和支付方式
            if (this.init.IsChecked == true)
            {
                // This constant drives both the settlement lookup and the BusinessType stored on
                // the inserted item.
                thaccounts.BusinessType = Constants.YYXM_JS_GZ_DW;//单位业务类型
                thaccounts.BusinessDetail = unitName.Text + "挂账";
                // The amount keeps its fractional part, so 300.5 is recorded as 300.5.
                thaccounts.Money = (decimal)this.money.Value.Value;
                thaccounts.Remark = this.remark.Text;
            }
            else if (this.medi.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_GZ_ZJ;//中介业务类型
                thaccounts.BusinessDetail = mediName.Text + "挂账";
                thaccounts.Money = (decimal)this.money.Value.Value;
                thaccounts.Remark = this.remark.Text;
            }
            // Each entry from this window counts as one item, and Money holds the whole amount.
            thaccounts.Num = 1;
            // The first settlement whose Code matches the business type supplies the name shown
            // for the entry.
            THSettlement settlement = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = thaccounts.BusinessType }).FirstOrDefault();
            businessName = settlement.Name;
            // Inserting at index 0 puts the newest entry first; ConsumeTime is the local time of
            // the click and Creater is the current user's id.
            hAccounts.Insert(0, new Accounts() { 
                BusinessName = businessName,
                BusinessDetail = thaccounts.BusinessDetail,
                Num = thaccounts.Num,
                ConsumeTime = DateTime.Now ,Money = thaccounts.Money,
                Remark = thaccounts.Remark,
                Creater =((THUser)User.GetUser()).UserId ,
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
            // Closing here leaves the collection untouched and IsVerifyPassword false.
            this.Close();
        }

        /// <summary>
        /// 选择单位
        /// </summary>
        private void SelectUnit_Click(object sender, RoutedEventArgs e)
        {
            // The picker is limited to company customers with single selection.
            SelectCustomer select_customer = new SelectCustomer(new GuestState() {State =(int)CustomerType.Company ,IsGz = true, SelectionMode = SelectionMode.Single, StateList = { (int)CustomerType.Company } });
            select_customer.Owner = System.Windows.Application.Current.MainWindow;
            // ShowDialog blocks until the picker closes, so _Customer is read only after the user
            // has chosen; First takes the single selected customer.
            select_customer.ShowDialog();
            if (select_customer != null && select_customer._Customer != null)
            {
                this.unitName.Text = select_customer._Customer.First().CustormerName;
            }
        }

        /// <summary>
        /// 选择中介
        /// </summary>
        private void SelectMedi_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the company picker, limited to intermediary customers, with the result
            // going to mediName.
            SelectCustomer select_customer = new SelectCustomer(new GuestState() { State = (int)CustomerType.Medium, IsGz = true, SelectionMode = SelectionMode.Single, StateList = { (int)CustomerType.Medium } });
            select_customer.Owner = System.Windows.Application.Current.MainWindow;
            select_customer.ShowDialog();
            if (select_customer != null && select_customer._Customer != null)
            {
                this.mediName.Text = select_customer._Customer.First().CustormerName;
            }
        }
    }
}
