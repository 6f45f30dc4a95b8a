/*
 * Shows a front-desk revenue detail report filtered by date range, shifts, salesman, business
 * type, guest source, checkout state and text fields. Every filter is written into the shared
 * model: the combo and date handlers update it as selections change, while the query button copies
 * the text boxes in and reloads. CommReport then calls OnLocateDataSource once per dataset and
 * receives either rows queried with model or a one-row date header built from _bd and _ed. The
 * header range comes from the pickers' SelectedValue, while the row query uses model.StartTime and
 * model.EndTime set from their DateTimeText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Account;
using System.Windows.Controls.Primitives;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using MELREVIO.Shared.UserCommon;
using CommonEnums = Common.CommonEnums;

namespace Reports.View
{
    public partial class FrontRevenueDetailRpt : UserControl
    {
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();

        string reportPath = @"Reports\AR\FrontRevenueDetailRpt.rdlx";
        string hotelName = string.Empty;
        string hotelCode = Common.User.GetHotel().HotelCode;

        private DateTime _bd;
        private DateTime _ed;

        /// <summary>
        /// Filter object sent with each revenue query. It starts at today 00:00 to 23:59 and is
        /// changed in place by the handlers below, so its state carries over between queries.
        /// </summary>
        FrontRevenueRptModel model = new FrontRevenueRptModel() { HotelCode = Common.User.GetHotel().HotelCode, StartTime=DateTime.Now.Date, EndTime=DateTime.Now.Date.AddHours(23).AddMinutes(59) };

        public FrontRevenueDetailRpt()
        {
            InitializeComponent();
            crp.OnLoadData += OnLocateDataSource;
            // The hotel name here comes from the stock user, while hotelCode comes from
            // Common.User.
            hotelName = StockUsers.GetStockUser().HotelName;
            Init();
            // The report is requested here and again from UserControl_Loaded once the control is
            // loaded.
            Load_Reprot();
        }

        private void Init()
        {
            // The pickers show the model's initial range, so the first query matches what the user
            // sees.
            BeginDate.DateTimeText = model.StartTime.ToString();
            EndDate.DateTimeText = model.EndTime.ToString();
            var userlist = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { HotelCode = hotelCode });
            // The first entry has a null Value and is matched by its text in
            // tb_salesman_SelectionChanged, which turns it into no salesman filter. The other
            // entries are a fixed "System" entry and the hotel's users, which carry their user
            // ids.
            rcb_salesman.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = null });
            rcb_salesman.Items.Add(new ComboBoxItem() { Text = "System", Value = "System" });
            foreach (var item in userlist)
            {
                rcb_salesman.Items.Add(new ComboBoxItem() { Text = item.Name, Value = item.UserId });
            }
            rcb_salesman.SelectedIndex = 0;
            rcb_issettle.ItemsSource = Reports.ReportCommon.BusinessItem.ItemOfFrontRevenue();
            rcb_issettle.SelectedIndex = 0;
            CbGuestSource.ItemsSource = new List<string>() { "全部", Common.Constants.KYSK, Common.Constants.KYHY, Common.Constants.KYDW, Common.Constants.KYZJ };
            CbGuestSource.SelectedIndex = 0;
            rcb_checkout.ItemsSource = new List<string>() { "全部", "已结", "未结" };
            rcb_checkout.SelectedIndex = 0;
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Same defaulting as the pickers below: today 00:00 to tomorrow 00:00 when either
            // picker is empty. This range only feeds the DataSet2 header.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);

            // Runs on the dispatcher thread because the picker controls are read here and may be
            // written.
            Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedValue == null || EndDate.SelectedValue == null)
                {
                    BeginDate.SelectedValue = DateTime.Now.Date;
                    EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);
            }));

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private object GetDateData()
        {
            var list = new List<ReportDateModel>();
            var temp = new ReportDateModel();
            temp.StartTime = _bd;
            temp.EndTime = _ed;
            list.Add(temp);
            return list;
        }
        private object load_data()
        {
            var revenuelist =  ServiceConnect.HotelConnect.SearchFrontRevenueDetailRpt(model);
            if (model.BusinessType == "YW-SR-FF-QRZ")   //手工调账-入账，需要加上NoShow预定房间结算的数据
            {
                // For that one business type, a second query is appended to the first result; it
                // runs on the object returned by model.Copy() with its BusinessType replaced.
                var noShowModel = model.Copy();
                noShowModel.BusinessType = "YW-SR-FF-NOSHOW";
                var revenuelist2 = ServiceConnect.HotelConnect.SearchFrontRevenueDetailRpt(noShowModel);
                revenuelist.AddRange(revenuelist2);
            }
            return revenuelist;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // The text filters are read only when the query button is pressed; the combo and date
            // filters are already in model by then.
            model.OrderNo = txt_orderno.Text;
            model.OTANo = txt_otano.Text;
            model.RoomNo = txt_roomno.Text;
            model.Name = txt_name.Text;
            model.BeginShift = ClassNameBegin.Text;
            model.EndShift = ClassNameEnd.Text;
            Load_Reprot();
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            model.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end is pushed to the last second of the picked day, so picking a day gives that
            // day at 23:59:59 and the whole day is included.
            model.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("前台财务营收明细表", 0);
        }

        private void tb_salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboItem = ((sender as Telerik.Windows.Controls.RadComboBox).SelectedItem) as ComboBoxItem;

            // This reads the selected item's text, so "全部" is matched by its
            // display text.
            if (comboItem.Text.Equals("全部"))
            {
                model.CreaterId = null;
            }
            else
            {
                model.CreaterId = comboItem.Value.ToString();
            }
        }

        private void tb_issettle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboItem = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;

            // Business type items are handled like salesman items: the item with that text clears
            // the filter, and any other item sends its Value.
            if (comboItem.Text.Equals("全部"))
            {
                model.BusinessType = null;
            }
            else
            {
                model.BusinessType = comboItem.Value.ToString();
            }
        }

        private void OrderBegin_Click(object sender, RoutedEventArgs e)
        {
            SelectClass select = new SelectClass();
            select.ShowDialog();
            // The text is assigned even when the dialog returns no shift, so closing the dialog
            // without a choice clears the field.
            ClassNameBegin.Text = select.shiftNo;
        }

        private void OrderEnd_Click(object sender, RoutedEventArgs e)
        {
            SelectClass select = new SelectClass();
            select.ShowDialog();
            ClassNameEnd.Text = select.shiftNo;
        }

        private void CbGuestSource_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Guest source items are plain strings, so the selected item's text is the value
            // itself; the first entry clears the filter.
            string value = ((sender as Telerik.Windows.Controls.RadComboBox).SelectedItem).ToString();

            if (value.Equals("全部"))
            {
                model.GuestSource = null;
            }
            else
            {
                model.GuestSource = value;
            }
        }

        private void rcb_checkout_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unlike the other combos, the selected text is stored unchanged, including the first
            // entry.
            model.CheckoutState = ((sender as Telerik.Windows.Controls.RadComboBox).SelectedItem).ToString();
        }
    }
}
