/*
 * Shows the member consumption detail report, using a different report file and query for the
 * synthesis variant (type 1). The constructor picks the report file and the header name, fills the
 * site picker from all of the user's bindings in the hotel, and renders. On each data request the
 * load handler refills empty date pickers and records the header range from them. It then serves
 * rows from par or the header range. The query button copies the operator, card, dates and
 * selected site into par and renders again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common.Report;
using SynthesisReport.ServerConnect;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using SynthesisReport.ReportModels;
using UserCommon = MELREVIO.Shared.UserCommon;

namespace SynthesisReport.View
{
    /// <summary>
    /// MemberConsumeDetail.xaml 的交互逻辑
    /// </summary>
    public partial class MemberConsumeDetail : System.Windows.Controls.UserControl
    {
        CommReport crp = new CommReport();
        /// <summary>
        /// Header name; type 1 replaces it with the hotel name.
        /// </summary>
        string siteName = UserCommon.StockUsers.GetStockUser().SiteName;
        DateTime _bd;
        DateTime _ed;
        int ReportType = 0;
        string reportName = string.Empty;

        MemberConsumeModel par = new MemberConsumeModel()
        {
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1),
            HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode
        };

        public MemberConsumeDetail(int type = 0)
        {

            InitializeComponent();

            ReportType = type;
            if (ReportType == 0)
            {
                // Each type has its own report file under the AR folder.
                reportName = @"MemberConsumeDetail.rdlx";
            }
            else
            {
                labsource.Visibility = Visibility.Collapsed;
                source.Visibility = Visibility.Collapsed;
                siteName = UserCommon.StockUsers.GetStockUser().HotelName;
                reportName = @"SynthesisMemberConsumeDetail.rdlx";
            }
            crp.OnLoadData += Crp_OnLoadData;

            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;

            // Unlike the other report views, this lookup filters only by user and hotel, with no
            // business type or state.
            System.Collections.ObjectModel.ObservableCollection<YUSubjectionBusiness> ds = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
            {
                BusinessCode = UserCommon.StockUsers.GetStockUser().UserId,
                HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode
            });
            // Choosing "全部" sets par.SiteCode to null. par.SiteCode is not set at all before the
            // first query click.
            ds.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = ds;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            // This view passes siteName as a single header argument, not a header list.
            crp.DisplayReport(ReportViewer, @"AR\" + reportName, siteName);
        }

        object Crp_OnLoadData(ReportDataSet rds)
        {
            this._bd = DateTime.Now.Date;
            this._ed = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            // Invoke runs the picker reads on the control's dispatcher thread and waits for them,
            // so _bd and _ed are set before the dataset routing below.
            this.Dispatcher.Invoke(new System.Action(() =>
            {

                // Empty pickers are reset to today through tomorrow. That reset also updates
                // par, so the rows cover the same range as the header.
                if (BeginDate.SelectedDate == null || EndDate.SelectedDate == null)
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                    par.BeginTime = DateTime.Now.Date;
                    par.EndTime = DateTime.Now.Date.AddDays(1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedDate);
                _ed = Convert.ToDateTime(EndDate.SelectedDate);
            }));

            // The header range (_bd/_ed) comes from the pickers at load time. The rows use par,
            // which changes when the query button is clicked or the pickers are reset above.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return load_data();
            else if(rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            return null;
        }

        /// <summary>
        /// Uses the _bd/_ed range recorded in the load handler, not the par range.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            list.Add(new ReportDateModel()
            {
                StartTime = _bd,
                EndTime = _ed
            });
            return list;
        }
        object load_data()
        {
            List<MemberConsumeModel> list = new List<MemberConsumeModel>();
            // Type 1 calls the all-member query; type 0 calls the ordinary one. Both receive the
            // same par.
            if (ReportType == 1)
            {
                list = SynthesisReportConnect.SelectAllMemberConsumeDetail(par);

            }
            else
            {
                list = SynthesisReportConnect.SelectMemberConsumeDetail(par);
            }
            return list;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员消费明细表",ReportType);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            par.CreaterName = operation.Text.Trim();
            par.CardNo = member.Text.Trim();
            // The dates are copied from the pickers. If either is empty, the load handler refills
            // it before the rows are fetched.
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            // The site comes straight from the picker, even on type 1 where the picker is hidden
            // and stays on "全部".
            par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            Load_Reprot();
        }
    }
}
