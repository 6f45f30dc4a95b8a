/*
 * Adds one room-charge income entry to the caller's accounts list. The entry can be a full day,
 * half day, hourly room, rent discount or extra bed. The checked option sets the business type and
 * a fixed detail text, while every option takes the same amount and remark fields. The settlement
 * name comes from the hotel service by business type. The entry goes to index 0 of the collection
 * passed to the constructor, and IsVerifyPassword marks a finished OK.
 */
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Common;
using Model.HotelModels;
using Telerik.Windows.Controls;
using System.Windows.Controls;
using System.Linq;

namespace Reception.ChangeOrderView
{
    public partial class FakeRoomChargeView : RadWindow
    {
        /// <summary>
        /// Stays false unless BtnOk_Click runs to its end.
        /// </summary>
        public bool IsVerifyPassword = false;

        THAccounts thaccounts = new THAccounts();

        public ObservableCollection<Accounts> hAccounts = new ObservableCollection<Accounts>();
        private string businessName = "";

        public FakeRoomChargeView(ObservableCollection<Accounts> accounts)
        {
            this.InitializeComponent();
            this.Owner = (ContentControl)System.Windows.Application.Current.MainWindow;
            // Holds the caller's collection by reference, so the insert shows in the caller's
            // list.
            hAccounts = accounts;
            // Defaults to a full-day charge with an amount of 0.
            this.RbFull.IsChecked = true;
            this.payDeposit.Value = 0;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // The options are tested in order: full, half, hourly, discount, extra bed.
            if (RbFull.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_SR_FF_QRZ;
                thaccounts.BusinessDetail = "收入-房费-全日租";
            }
            else if (RbHalf.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_SR_FF_BRZ;
                thaccounts.BusinessDetail = "收入-房费-半日租";
            }
            else if (RbHour.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_SR_FF_ZD;
                thaccounts.BusinessDetail = "收入-房费-钟点房";
            }
            else if (RbDiscount.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_SR_FF_FFZK;
                thaccounts.BusinessDetail = "收入-房费-房租折扣";
            }
            else if (RbExtra.IsChecked == true)
            {
                thaccounts.BusinessType = Constants.YYXM_SR_FF_JCF;
                thaccounts.BusinessDetail = "收入-房费-加床费";
            }

            thaccounts.Num = 1;
            // The amount is taken as entered for every option. For example, a discount of 50 is
            // recorded as Money 50, and its sign is not changed here.
            thaccounts.Money = (decimal)payDeposit.Value;
            thaccounts.Remark = remark.Text;
            // The settlement whose Code matches the business type gives the BusinessName shown for
            // the entry.
            var Settlemnt = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = thaccounts.BusinessType }).FirstOrDefault();
            businessName = Settlemnt.Name;
            // Creater is the current user's UserId, and ConsumeTime is the current local time.
            hAccounts.Insert(0, new Accounts() { BusinessName = businessName, BusinessDetail = thaccounts.BusinessDetail, Num = thaccounts.Num, ConsumeTime = DateTime.Now, Money = thaccounts.Money, Remark = thaccounts.Remark, Creater = ((THUser)Common.User.GetUser()).UserId, BusinessType = thaccounts.BusinessType });
            IsVerifyPassword = true;
            this.Close();
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
