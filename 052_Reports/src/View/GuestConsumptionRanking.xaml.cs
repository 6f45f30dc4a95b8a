/*
 * Shows a ranking of guest consumption for the report hotel and a drill-down into one guest's
 * details. One ReportInPutPar instance, PAR, holds every filter: the date pickers, guest-type
 * combo, name box and top-N buttons write into it. crp_OnLoadData hands PAR to the user service
 * when the report asks for DataSet1, and wraps it in a one-item list for DataSet2 so the report
 * can show the range. A hyperlink click stores the guest archive number and money type from the
 * link in fields, then opens a child report whose detail query reads those fields. The date and
 * guest-type handlers only update PAR; the report is redrawn only by the buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Wpf;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;
using GrapeCity.ActiveReports.Viewer.Win;
using System.Collections;

namespace Reports.View
{
    /// <summary>
    /// GuestConsumptionRanking.xaml 的交互逻辑
    /// </summary>
    public partial class GuestConsumptionRanking : UserControl
    {
        private string hotelName = string.Empty;

        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\GuestConsumptionRanking.rdlx";

        /// <summary>
        /// Default range runs from the first day of this month at 00:00 to today 23:59:59
        /// (tomorrow's midnight minus one second), with the top 50 rows.
        /// </summary>
        MELREVIO.Server.NewModel.Common.ReportInPutPar PAR = new MELREVIO.Server.NewModel.Common.ReportInPutPar()
        { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1), TopNum = 50, HotelCode=CommonEnums.ReportHotelCode };

        /// <summary>
        /// Set by the hyperlink handler just before the child report loads, then copied into PAR
        /// for the detail query.
        /// </summary>
        private string MEMBERARCHIVESNO = "";
        private string TYPEMONEY = "";

        public GuestConsumptionRanking()
        {
            InitializeComponent();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);

            this.hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            this.StartDate.DateTimeText = PAR.StartTime.ToString();
            this.EndDate.DateTimeText = PAR.EndTime.ToString();

            // Index 0 has a null value and means no guest-type filter; the selection handler
            // recognises it by its text.
            this.rcb_guesttype.Items.Insert(0, new ComboBoxItem()
            {
                Text = "全部",
                Value = null
            }
            );
            this.rcb_guesttype.Items.Insert(1, new ComboBoxItem()
            {
                Text = "散客",
                Value = "散客"
            }
            );
            this.rcb_guesttype.Items.Insert(2, new ComboBoxItem()
            {
                Text = "会员",
                Value = "会员"
            }
            );
            this.rcb_guesttype.Items.Insert(3, new ComboBoxItem()
            {
                Text = "单位",
                Value = "单位"
            }
            );
            this.rcb_guesttype.Items.Insert(4, new ComboBoxItem()
            {
                Text = "中介",
                Value = "中介"
            }
            );
            this.rcb_guesttype.SelectedIndex = 0;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return this.load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return this.GetDateData();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "ChildDataSet1")
            {
                return this.load_dataDetails();
            }
            else
            {
                // Any other data set name gets null.
                return null;
            }
        }

        private void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            var data = load_dataDetails();
            args.Data = data;
        }

        private object load_data()
        {
            return this.SearchReportData();
        }

        private object GetDateData()
        {
            List<MELREVIO.Server.NewModel.Common.ReportInPutPar> repList = new List<MELREVIO.Server.NewModel.Common.ReportInPutPar>()
            {
                 PAR
            };
            return repList;
        }

        private object load_dataDetails()
        {
            return this.SearchReportDataDetails();
        }

        /// <summary>
        /// 根据条件查询统计表数据
        /// </summary>
        public List<MELREVIO.Server.NewModel.User.GuestConsumption> SearchReportData()
        {
            return ServiceConnect.UserConnect.QueryGuestConsumptionRanking(PAR);
        }

        /// <summary>
        /// 根据条件查询客人消费详情
        /// </summary>
        public List<MELREVIO.Server.NewModel.Member.MemberConsumptionRankingDetails> SearchReportDataDetails()
        {
            // PAR is shared with the ranking query, so the archive number and business type stay
            // on it after a drill-down.
            PAR.MemberArchivesNo = MEMBERARCHIVESNO;
            PAR.BusinessType = GetBusinessType(TYPEMONEY);
            var rs = ServiceConnect.UserConnect.QueryGuestConsumptionDetails(PAR);
            return rs.ToList();
        }

        /// <summary>
        /// 获取消费类型
        /// </summary>
        private string GetBusinessType(string TYPEMONEY)
        {
            // "ff" maps to the FF prefix; any other value, including the empty default, maps to
            // the XF prefix.
            if (TYPEMONEY == "ff")
            {
                return "YW-SR-FF-";
            }
            else
            {
                return "YW-SR-XF-";
            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            PAR.MediName = tb_name.Text;
            // Only non-empty input is trimmed; an empty box leaves MediName empty.
            if (!string.IsNullOrEmpty(PAR.MediName))
            {
                PAR.MediName = PAR.MediName.Trim();
            }
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private void RadButton_TopNum_Click(object sender, RoutedEventArgs e)
        {
            // The button's caption is the row count: a button showing 100 sets TopNum to 100. A
            // non-numeric caption makes Convert.ToInt32 throw.
            int topnum = System.Convert.ToInt32((sender as Button).Content.ToString());
            PAR.TopNum = topnum;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private void StartDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The picker's text is taken as is, so the start keeps whatever time of day it shows.
            PAR.StartTime = System.Convert.ToDateTime(this.StartDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end is moved to the last second of the chosen day: picking day D gives D
            // 23:59:59, so the whole day is included.
            PAR.EndTime = System.Convert.ToDateTime(this.EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            // A new CommReport drives the child window and shares the same data callback, so the
            // field crp and its loaded report are left as they are.
            CommReport crp = new CommReport();
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            Hashtable openpargroup = ReportCommon.CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());
            // Both keys must be present in the link; a missing key returns null from the
            // Hashtable, and ToString then throws.
            this.MEMBERARCHIVESNO = openpargroup["ArchivesNo"].ToString();
            this.TYPEMONEY = openpargroup["type"].ToString();
            string path = @"Reports\AR\" + openpargroup["ChildrenReportName"].ToString() + ".rdlx";
            ChildrenRpt childrenWin = new ChildrenRpt();
            // If the child report asks for ChildDataSet1, crp_OnLoadData serves it from the two
            // fields set just above.
            crp.DisplayReport(childrenWin.GetReportViewer(), path, "", null);
            childrenWin.SetImportBtn(crp.RetPage());
            e.Handled = true;//为 true 则弹出查看器，否则根据控件标签内容或系统默认浏览器打开
            childrenWin.Owner = Application.Current.MainWindow;
            childrenWin.ShowDialog();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("客人消费排行表");
        }

        private void tb_guesttype_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The text "全部" clears the filter; any other item passes its Value string as
            // MarketType.
            ComboBoxItem typename = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            if (typename.Text.Equals("全部"))
                this.PAR.MarketType = null;
            else
                this.PAR.MarketType = typename.Value.ToString();
        }
    }
}
