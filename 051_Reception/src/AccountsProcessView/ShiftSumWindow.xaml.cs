/*
 * Shows a printable shift summary for one shift (class) number and fills a per-cashier payment
 * table in code. The constructor builds a ShiftSumVM for the shift, calls SetQtsk to add grid
 * rows, and only then sets that view model as DataContext. SetQtsk queries account and
 * unit-account records for the shift and the signed-in user's hotel. It nets the amounts per
 * creator into four money columns and picks which of three summary sections is visible from a
 * system constant. The OK button sends the element named root to a printer, and the close button
 * closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using Reception.ViewModel;
using System.Windows.Controls.Primitives;
using MELREVIO.Client.Services;

namespace Reception.AccountsProcessView
{
    /// <summary>
    ///     打印交班单
    /// </summary>
    public partial class ShiftSumWindow : RadWindow
    {
        /// <summary>
        /// Set once in the constructor and used as the window's DataContext.
        /// </summary>
        ShiftSumVM _vm;
        public ShiftSumWindow(string class_no)
        {
            InitializeComponent();
            Owner = System.Windows.Application.Current.MainWindow;
            this.WindowState = WindowState.Normal;
            // The same shift number feeds both the view model and the hand-built cashier table.
            _vm = new ShiftSumVM(class_no);
            SetQtsk(class_no);
            DataContext = _vm;
            
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is printed unless the user confirms the print dialog; a cancel or a closed
            // dialog gives false or null.
            System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
            Nullable<bool> print = pd.ShowDialog();
            if (print == true)
            {
                // Prints the visual named root with the job description "123".
                pd.PrintVisual(root, "123");
            }
        }
        #region 子方法

        /// <summary>
        ///     按收银员填写收款明细
        /// </summary>
        public void SetQtsk(string classno)
        {
            Grid QtskGrid = this.FindName("QtskGrid") as Grid;
            
            // Both queries are filtered by the shift number and the current user's hotel code, so
            // every row in the table belongs to one shift and one hotel.
            var list = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts() { ClassNo = classno, HotelCode = ((THUser)(Common.User.GetUser())).HotelCode });
            var unitAccount = ServiceConnect.HotelConnect.SearchHUnitAccountForShift(new THUnitAccount() { ClassNo = classno, HotelCode = ((THUser)(Common.User.GetUser())).HotelCode });
            // Creators named "System" are left out, so those records add to no row.
            var creater = list.Where(a => a.Creater != "System").Select(a => a.Creater).Distinct().ToList();
            var creater1 = unitAccount.Where(a => a.Creater != "System").Select(a => a.Creater).Distinct().ToList();
            // A creator who appears only in unit-account records still gets a row.
            creater = creater.Union(creater1).ToList();
            List<string> CreaterList = new List<string>();

            creater = creater.Distinct().ToList();
            // creater and CreaterList are parallel lists: index i holds a user id in creater and
            // its display name in CreaterList. The loop below shows the name but filters records
            // by the id.
            foreach (var cc in creater)
            {
                // The name is read from the first matching user login; an unknown user id falls
                // back to the id itself as the display name.
                var name = ((THUser)(ServiceConnect.UserConnect.QueryHUserLogin(new THUser { UserId = cc }).FirstOrDefault()))?.Name ?? cc;
                CreaterList.Add(name);
            }


            // With no creators, no rows are added and the grid keeps only what the XAML defines.
            if (creater.Count() > 0)
            {
                // Each creator gets one new row with five cells: the name in column 0 and
                // money_xj, money_yhk, money_wx and money_zfb in columns 1 to 4.
                for (int i = 0; i < CreaterList.Count(); i++)
                {
                    decimal? money_xj = 0;
                    decimal? money_yhk = 0;
                    decimal? money_wx = 0;
                    decimal? money_zfb = 0;
                    RowDefinition rd1 = new RowDefinition();
                    Label bt = new Label();
                    Label label6 = new Label();
                    Label label7 = new Label();
                    Label label8 = new Label();
                    Label label9 = new Label();
                    bt.Content = CreaterList.ToList().ElementAt(i);
                    // Each money column follows one pattern: add this creator's records of three
                    // business types, subtract the matching refund type, then add the matching
                    // unit-account type. For example, 300 and 200 from the first two types, 50
                    // refunded and 100 from unit accounts give 300 + 200 - 50 + 100 = 550.
                    list.Where(a => a.Creater == creater.ToList().ElementAt(i) && (a.BusinessType == "YW-JS-SK-XJ" || a.BusinessType == "YW-JS-YJ-XJ" || a.BusinessType == "YW-JS-DJ-XJ")).ToList().ForEach(b => money_xj += b.Money);
                    money_xj = (money_xj - list.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-JS-TK-XJ").Sum(cc => cc.Money)) + unitAccount.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-CZ-SR-XJ").Sum(cc => cc.Money);
                    list.Where(a => a.Creater == creater.ToList().ElementAt(i) && (a.BusinessType == "YW-JS-SK-YHK" || a.BusinessType == "YW-JS-YJ-YHK" || a.BusinessType == "YW-JS-DJ-YHK")).ToList().ForEach(b => money_yhk += b.Money);
                    money_yhk = (money_yhk - list.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-JS-TK-YHK").Sum(cc => cc.Money)) + unitAccount.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-CZ-SR-YHK").Sum(cc => cc.Money);

                    // The refund and unit-account type strings here do not follow the same suffix
                    // as the three added types, so each must be matched exactly as written.
                    list.Where(a => a.Creater == creater.ToList().ElementAt(i) && (a.BusinessType == "YW-JS-SK-WXinPay" || a.BusinessType == "YW-JS-YJ-WXinPay" || a.BusinessType == "YW-JS-DJ-WXinPay")).ToList().ForEach(b => money_wx += b.Money);
                    money_wx = (money_wx - list.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-JS-TK-WeChatPay").Sum(cc => cc.Money)) + unitAccount.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-CZ-SR-WXin").Sum(cc => cc.Money);
                    list.Where(a => a.Creater == creater.ToList().ElementAt(i) && (a.BusinessType == "YW-JS-SK-AliPay" || a.BusinessType == "YW-JS-YJ-AliPay" || a.BusinessType == "YW-JS-DJ-AliPay")).ToList().ForEach(b => money_zfb += b.Money);
                    money_zfb = (money_zfb - list.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-JS-TK-AliPay").Sum(cc => cc.Money)) + unitAccount.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-CZ-SR-Ali").Sum(cc => cc.Money);
                    // A net amount of exactly zero shows as "--"; other amounts are converted
                    // through float and rounded to two decimals, so 550 shows as "550" and 12.345
                    // shows as "12.35" or "12.34", depending on its float value.
                    label6.Content = money_xj == 0 ? "--" : Math.Round((double)Convert.ToSingle(money_xj), 2).ToString();
                    label7.Content = money_yhk == 0 ? "--" : Math.Round((double)Convert.ToSingle(money_yhk), 2).ToString();
                    label8.Content = money_wx == 0 ? "--" : Math.Round((double)Convert.ToSingle(money_wx), 2).ToString();
                    label9.Content = money_zfb == 0 ? "--" : Math.Round((double)Convert.ToSingle(money_zfb), 2).ToString();

                    // One RowDefinition is added per creator, and that creator's cells take row
                    // index i. The first creator therefore lands in row 0 of QtskGrid.
                    QtskGrid.RowDefinitions.Add(rd1);
                    QtskGrid.Children.Add(bt);
                    bt.SetValue(Grid.RowProperty, i);
                    bt.SetValue(Grid.ColumnProperty, 0);
                    bt.VerticalContentAlignment = VerticalAlignment.Center;
                    bt.HorizontalContentAlignment = HorizontalAlignment.Center;
                    // Only the name cell has a left border, and every cell has right and bottom
                    // borders. Together they draw the table's grid lines without doubling lines
                    // between cells.
                    bt.BorderThickness = new Thickness(1, 0, 1, 1);
                    bt.BorderBrush = Brushes.Black;
                    
                    QtskGrid.Children.Add(label6);
                    label6.SetValue(Grid.RowProperty, i);
                    label6.SetValue(Grid.ColumnProperty, 1);
                    label6.VerticalContentAlignment = VerticalAlignment.Center;
                    label6.HorizontalContentAlignment = HorizontalAlignment.Center;
                    label6.BorderThickness = new Thickness(0, 0, 1, 1);
                    label6.BorderBrush = Brushes.Black;
                    QtskGrid.Children.Add(label7);
                    label7.SetValue(Grid.RowProperty, i);
                    label7.SetValue(Grid.ColumnProperty, 2);
                    label7.VerticalContentAlignment = VerticalAlignment.Center;
                    label7.HorizontalContentAlignment = HorizontalAlignment.Center;
                    label7.BorderThickness = new Thickness(0, 0, 1, 1);
                    label7.BorderBrush = Brushes.Black;

                    QtskGrid.Children.Add(label8);
                    label8.SetValue(Grid.RowProperty, i);
                    label8.SetValue(Grid.ColumnProperty, 3);
                    label8.VerticalContentAlignment = VerticalAlignment.Center;
                    label8.HorizontalContentAlignment = HorizontalAlignment.Center;
                    label8.BorderThickness = new Thickness(0, 0, 1, 1);
                    label8.BorderBrush = Brushes.Black;
                    QtskGrid.Children.Add(label9);
                    label9.SetValue(Grid.RowProperty, i);
                    label9.SetValue(Grid.ColumnProperty, 4);
                    label9.VerticalContentAlignment = VerticalAlignment.Center;
                    label9.HorizontalContentAlignment = HorizontalAlignment.Center;
                    label9.BorderThickness = new Thickness(0, 0, 1, 1);
                    label9.BorderBrush = Brushes.Black;
                }


            }
             // First() throws if the JBMS constant is not found. Its FirstValue chooses which of
             // the three summary sections is shown.
             var executiveModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Common.Constants.JBMS }).First().FirstValue;
             // "1" shows shiftCash only.
             if (executiveModel.Equals("1"))
                 {

                     shiftCash.Visibility = System.Windows.Visibility.Visible;
                     shiftReceivable.Visibility = System.Windows.Visibility.Collapsed;
                     shiftReal.Visibility = System.Windows.Visibility.Collapsed;

                     return;
                 }
             else if (executiveModel.Equals("2"))
             {

                 shiftCash.Visibility = System.Windows.Visibility.Collapsed;
                 shiftReceivable.Visibility = System.Windows.Visibility.Visible;
                 shiftReal.Visibility = System.Windows.Visibility.Collapsed;

                 return;
             }
             else
             {
                 // Any other value, including an unexpected one, shows shiftReal only.
                 shiftReal.Visibility = System.Windows.Visibility.Visible;
                 shiftCash.Visibility = System.Windows.Visibility.Collapsed;
                 shiftReceivable.Visibility = System.Windows.Visibility.Collapsed;
             }
        }

        #endregion

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
