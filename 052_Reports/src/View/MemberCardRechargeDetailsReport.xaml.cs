/*
 * Shows the member card recharge detail report and keeps its whole filter in one
 * MemberRechargeDetailModel, PAR, which the date pickers, the card number box and three combo
 * boxes write into as the user changes them. The constructor fills the combos, seeds a today-only
 * range and draws the report through CommReport. crp_OnLoadData then answers the report's data set
 * requests. DataSet1 holds the recharge rows fetched with PAR, and DataSet2 is PAR itself, so the
 * header fields and the query filter come from the same object. The query button redraws the
 * report with whatever PAR holds at that moment.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ALMERO.Common.Report;
using Common;
using System.Windows.Controls;
using MELREVIO.Client.Services;
using ALMERO.SvcModel.Report;
namespace Reports.View
{
    public partial class MemberCardRechargeDetailsReport : UserControl
    {
        private string hotelName = string.Empty;
        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\MemberCardRechargeDetailsRpt.rdlx";
        private bool isXFJ = false;
        private string ptype = string.Empty;

        /// <summary>
        /// Filter and header model: the same instance is sent to the recharge query and returned as
        /// the single DataSet2 row.
        /// </summary>
        private MemberRechargeDetailModel PAR { get; set; }
        public MemberCardRechargeDetailsReport()
        {
            // Created before InitializeComponent and the combo binding, because setting
            // SelectedIndex there can raise the selection handlers, which write into PAR. The
            // default range is today from 00:00:00 to 23:59:59, built as the next midnight minus
            // one second.
            PAR = new MemberRechargeDetailModel()
           {
               BeginTime = DateTime.Now.Date,
               EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
           };
            InitializeComponent();
            BindProjectCombox();
            BindCreaterCombox();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            // Subscribed before the first DisplayReport so that the report's data set requests
            // reach crp_OnLoadData.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            // The report title uses the name of the first hotel returned for the report hotel
            // code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            // SiteCode holds the hotel code wrapped in single quotes, or an empty string when
            // there is no hotel code.
            PAR.SiteCode = string.IsNullOrEmpty(PAR.HotelCode) ? string.Empty : "'" + PAR.HotelCode + "'";
            BeginDate.DateTimeText = PAR.BeginTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            crp.DisplayReport(ReportViewer, reportPath, hotelName);         
        }

        private void BindProjectCombox()
        {
            // The 全部 (all) entry is recognized by its Text in Projectlist_SelectionChanged; each
            // of the other five entries carries its project code as Value.
            Projectlist.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = "全部" });
            Projectlist.Items.Insert(1, new ComboBoxItem() { Text = Constants.PROJECTHYXJCZ, Value = Constants.YWCZCODE });
            Projectlist.Items.Insert(2, new ComboBoxItem() { Text = Constants.PROJECTHYYHKCZ, Value = Constants.YWCZSRYHK });
            Projectlist.Items.Insert(3, new ComboBoxItem() { Text = Constants.PROJECTHYAliCZ, Value = Constants.YWCZSRAli });
            Projectlist.Items.Insert(4, new ComboBoxItem() { Text = Constants.PROJECTHYWXinCZ, Value = Constants.YWCZSRWXin });
            Projectlist.Items.Insert(5, new ComboBoxItem() { Text = Constants.PROJECTHYZS, Value = Constants.YWCZZSCODE });
            Projectlist.SelectedIndex = 0;
        }
        private void BindCreaterCombox()
        {
            // Users are looked up by the logged-in user's hotel code, not by
            // CommonEnums.ReportHotelCode.
            ObservableCollection<MELREVIO.Server.Models.Hotel.THUser>   users = ServiceConnect.WareHouseConnect.SearchHUser(new MELREVIO.Server.Models.Hotel.THUser { HotelCode = User.GetHotel().HotelCode });
            Createrlist.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = null });
            foreach (MELREVIO.Server.Models.Hotel.THUser item in users)
            {
                Createrlist.Items.Add(new ComboBoxItem() { Text = item.Name, Value = item.UserId });
            }
            Createrlist.SelectedIndex = 0;
            // Only users with Salesman == 1 are offered in the salesman combo.
            var result = from p in  users where p.Salesman==1 select p;
            rcb_salesman.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = null });
            foreach (MELREVIO.Server.Models.Hotel.THUser item in result)
            {
                rcb_salesman.Items.Add(new ComboBoxItem() { Text = item.Name, Value = item.UserId });
            }
            rcb_salesman.SelectedIndex = 0;
        }
        object crp_OnLoadData(ReportDataSet rds)
        {
            // The data set is chosen by source and set name; any other combination gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            return null;
        }

        private object load_data()
        {
            List<MemberRechargeDetailModel> meberModel = new List<MemberRechargeDetailModel>();
            // A non-empty Type means 全部 was picked. The query then goes out with Type "YW-CZ" and
            // ProjectType set to the YWCZCODE code.
            if (!string.IsNullOrEmpty(PAR.Type))
            {
                PAR.ProjectType = Constants.YWCZCODE;
            }
            else
            {
                // With a specific project selected, its code reaches the service; an empty
                // project code yields an empty list and no call is made.
                if (string.IsNullOrEmpty(PAR.ProjectType))
                {
                    return meberModel;
                }
            }

            meberModel = ServiceConnect.MemberConnect.SelectTuMembeCardRecordNew(PAR);
            return meberModel;
        }

        private object GetDateData()
        {
            // A one-row list, so that DataSet2 reads BeginTime, EndTime and the other header
            // fields straight from the live filter.
            return new List<MemberRechargeDetailModel> { PAR };
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Filters take effect only through this redraw, which reads PAR as it currently
            // stands.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员卡充值明细表");
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.BeginTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An end pick is stretched to the last second of the chosen day, so a pick at 10:30
            // becomes 23:59:59 of that day and the whole day is included.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void RadWatermarkTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Input that is blank or whitespace only clears the card filter to null rather than to
            // an empty string.
            if (CardNo.Text.Trim().Length == 0)
            {
                PAR.CardNo = null;
            }
            else
            {
                PAR.CardNo = CardNo.Text.Trim(); ;
            }
        }

        private void Projectlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Null if the selected item is not a ComboBoxItem; the check below then dereferences
            // it.
            ComboBoxItem sItem = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            // 全部 clears the project code and sets Type, which load_data turns into the YWCZCODE
            // project. Any other item passes its own code and clears Type.
            if (sItem.Text.Equals("全部"))
            {
                PAR.ProjectType = null;
                PAR.Type = "YW-CZ";
            }
            else
            {
                PAR.ProjectType = sItem.Value.ToString();
                PAR.Type = null;
            }
            ptype = PAR.ProjectType;
        }

        private void Createrlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem sItem = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            if (sItem.Text.Equals("全部"))
            {
                PAR.Creater = null;
            }
            else
            {
                // The filter gets the user's display name, not the UserId stored in Value.
                PAR.Creater = sItem.Text.ToString();
            }
        }

        private void tb_salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem sItem = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            if (sItem.Text.Equals("全部"))
            {
                PAR.SalesMan = null;
            }
            else
            {
                // As with Creater, the salesman filter holds the name text.
                PAR.SalesMan = sItem.Text.ToString();
            }
        }
    }
}
