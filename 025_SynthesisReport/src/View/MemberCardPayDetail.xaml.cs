/*
 * Shows a member-card payment detail report with ActiveReports, either for one site (type 0) or as
 * a hotel-wide summary (type 1). The constructor fills the card-type and site pickers, or hides
 * them in summary mode, and then displays the report. CommReport calls back Crp_OnLoadData for
 * each dataset the report requests. Filters live in the shared par model: Button_Click copies the
 * pickers into it and reloads, the checkbox handler sets its overpayment flag, and load_data
 * adjusts the site fields before querying. DataSet2 gets the date range read from the pickers at
 * load time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;

namespace SynthesisReport.View
{
    /// <summary>
    /// MemberCardPayDetail.xaml 的交互逻辑
    /// </summary>
    public partial class MemberCardPayDetail : UserControl
    {
        private CommReport crp = new CommReport();
        /// <summary>
        /// Report title; the summary branch replaces it with the hotel name.
        /// </summary>
        string siteName = StockUsers.GetStockUser().SiteName;

        DateTime _bd;
        DateTime _ed;
        private int ReportType;
        private string reportName = string.Empty;
        /// <summary>
        /// Query model shared by all handlers. It starts at today's midnight and ends at the next
        /// midnight, so at 10:00 on a given day the range covers that whole day.
        /// </summary>
        MemberCardPayModel par = new MemberCardPayModel()
        {
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1),
            HotelCode = StockUsers.GetStockUser().HotelCode,
            IsReport = true//生产环境厅室代码为空，以此来区分
        };

        public MemberCardPayDetail(int type = 0)
        {
            InitializeComponent();
            ReportType = type;
            if (ReportType == 0)
            {
                reportName = "MemberCardPayDetail.rdlx";
                List<MemberTypeModel> _ctype = SynthesisReportConnect.SearchMemberTypeForList(new MemberTypeModel()
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    IsDisabled = 0
                });
                // Drops the 散客 type and puts a 全部 entry with a null code first. ToDictionary keys
                // on type name, so two types with the same name would throw.
                List<MemberTypeModel> list = _ctype.Where(x => x.TypeName != "散客").ToList();
                list.Insert(0, new MemberTypeModel() { TypeName = "全部" });
                Dictionary<string, string> source = list.ToDictionary(x => x.TypeName, y => y.TypeCode);
                ctype.ItemsSource = source;
                // Selects the 全部 pair, so by default no type code is applied.
                ctype.SelectedItem = source.First();
            }
            else
            {
                ctype.Visibility = Visibility.Collapsed;
                labctype.Visibility = Visibility.Collapsed;
                labsource.Visibility = Visibility.Collapsed;
                source.Visibility = Visibility.Collapsed;
                //汇总部分
                siteName = StockUsers.GetStockUser().HotelName;
                reportName = "SynthesisMemberCardPayDetail.rdlx";
            }
            crp.OnLoadData += Crp_OnLoadData;
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;
            ObservableCollection<YUSubjectionBusiness> siteCode = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = StockUsers.GetStockUser().UserId,
                HotelCode = StockUsers.GetStockUser().HotelCode,
            });
            // The 全部 entry has a null SiteCode and is selected by default, so the first search
            // sets no site filter.
            siteCode.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = siteCode;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            Load_Reprot();
        }
        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, "AR\\" + reportName, siteName);
        }
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            this._bd = DateTime.Now.Date;
            this._ed = DateTime.Now.Date.AddDays(1);
            // Dispatcher.Invoke runs synchronously on the control's dispatcher, so _bd and _ed
            // hold the picker dates before the dataset switch below uses them.
            Dispatcher.Invoke(new Action(() =>
            {
                // Empty pickers are reset to today through tomorrow in both the pickers and par,
                // so the query and the date header agree.
                if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                {
                    //说明从预览页面来到此处datepicker 是个空时间，刷新时间默认设置为当前时间
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                    par.BeginTime = DateTime.Now.Date;
                    par.EndTime = DateTime.Now.Date.AddDays(1);
                }
                this._bd = Convert.ToDateTime(BeginDate.SelectedDate);
                this._ed = Convert.ToDateTime(EndDate.SelectedDate);
            }));
            object reData;
            // Only DataSource1 is served: DataSet1 gets the payment rows, DataSet2 gets the
            // one-row date range, and anything else gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                reData = load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                reData = GetDateData();
            }
            else
            {
                reData = null;
            }
            return reData;
        }
        /// <summary>
        /// Builds the single ReportDateModel row for DataSet2 from _bd and _ed. These reflect the
        /// pickers, which can differ from par if the dates were changed without pressing search.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> list_rdm = new List<ReportDateModel>();
            ReportDateModel rdm = new ReportDateModel();
            rdm.StartTime = this._bd;
            rdm.EndTime = this._ed;
            list_rdm.Add(rdm);
            return list_rdm;
        }
        private object load_data()
        {
            // Summary mode clears both site fields on every load, overriding any site copied in by
            // Button_Click.
            if (ReportType == 1)
            {
                par.SiteCode = null;//点击同一厅室下的下载时，不根据厅室代码对数据进行限制
                par.DiffHotelSiteCode = null;
            }
            else
            {
                //生产环境厅室代码为空，以此来区分
                par.DiffHotelSiteCode = par.HotelCode;
            }
            return SynthesisReportConnect.SelectMemberCardPayDetail(par);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员卡支付明细表", ReportType);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            par.CreaterName = operation.Text.Trim();
            par.CardNo = member.Text.Trim();
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            // A null or non-string selection becomes an empty string, such as the 全部 entry or the
            // unfilled, hidden picker in summary mode.
            par.TypeCode = (ctype.SelectedValue as string) ?? string.Empty;
            Load_Reprot();
        }

        private void Cb_memberpayment_Click(object sender, RoutedEventArgs e)
        {
            // Only updates par; the flag takes effect the next time the report loads.
            par.OverPayment = (bool)cb_memberpayment.IsChecked ? (short)1 : (short)0;
        }
    }
}
