/*
 * Records a cash or bank-card refund and adds it to the top of the account list passed in by the
 * caller. Both options share one amount box and one remark box, and nothing is validated before
 * the entry is built. The display name comes from the settlement whose code equals the chosen
 * business type. BtnOk_Click then sets IsVerifyPassword and closes.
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
    ///  假结账内的退款
    /// </summary>
    public partial class FakeRefundWindow : RadWindow
    {
        /// <summary>
        /// Set to true only by BtnOk_Click after the refund entry is inserted.
        /// </summary>
        public bool IsVerifyPassword = false;//控制确定或取消按钮
        THAccounts thaccounts = new THAccounts();
        public ObservableCollection<Accounts> hAccounts = new ObservableCollection<Accounts>();
        string businessName = "";//业务类型名称
        string payName = "";     //支付方式名称

        public FakeRefundWindow(ObservableCollection<Accounts> accounts)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            // Keeping the caller's collection by reference makes the insert visible to the caller
            // without a return value.
            this.hAccounts = accounts;

            // Cash is the default option and the amount starts at 0, so OK with no changes records
            // a zero cash refund.
            this.cash.IsChecked = true;
            this.money.Value = 0;
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            //一个账务对应一种业务类型和支付方式
            if (this.cash.IsChecked == true)
            {
                // The refund type constant selects the settlement record used for the display
                // name.
                thaccounts.BusinessType = Constants.YYXM_JS_TK_XJ;//现金业务类型
                thaccounts.BusinessDetail = "现金退款";
                payName = Constants.ZFFS_XJ_Name;
                // The decimal cast keeps the fractional part, so 50.9 is recorded as 50.9.
                thaccounts.Money = (decimal)this.money.Value.Value;
                thaccounts.Remark = this.remark.Text;
            }
            else if (this.bank.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_JS_TK_YHK;//银行卡业务类型
                thaccounts.BusinessDetail = "银行卡退款";
                payName = Constants.ZFFS_YHK_Name;
                thaccounts.Money = (decimal)this.money.Value.Value;
                thaccounts.Remark = this.remark.Text;
            }
            // A refund is one item, and Money holds its whole amount.
            thaccounts.Num = 1;
            // The first settlement whose Code matches the business type supplies the name shown in
            // the list.
            THSettlement settlement = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = thaccounts.BusinessType }).FirstOrDefault();
            businessName = settlement.Name;

            // Inserted at index 0 so the refund appears first, carrying the payment name, the
            // local click time and the current user's id.
            hAccounts.Insert(0, new Accounts() { 
                                    BusinessName = businessName ,
                                    PayName = payName ,
                                    BusinessDetail = thaccounts.BusinessDetail,
                                    Num = thaccounts.Num , 
                                    ConsumeTime = DateTime.Now , 
                                    Money = thaccounts.Money ,
                                    Remark = thaccounts.Remark ,
                                    Creater = ((THUser)User.GetUser()).UserId,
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
            // Closes without an entry, leaving IsVerifyPassword false.
            this.Close();
        }
    }
}
