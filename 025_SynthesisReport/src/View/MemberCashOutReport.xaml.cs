/*
 * Shows the member-card cash-out detail report for one site (type 0) or as a group summary (type
 * 1). The constructor looks up the title name, collects the user's site codes into SiteCodeList
 * and fills the site picker with a leading 全部 entry. It hides the picker in group mode or when the
 * business source is 1, then displays the report. Button_Click copies the filters into par and the
 * chosen site into _siteCode, then redisplays. CommReport then calls crp_OnLoadData, whose
 * load_data turns the mode, business source and site choice into a quoted SiteCode string before
 * querying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;

namespace SynthesisReport.View
{
    /// <summary>
    /// MemberCashOutReport.xaml 的交互逻辑
    /// </summary>
    public partial class MemberCashOutReport : UserControl
    {
        string siteName = string.Empty;
        CommReport crp = new CommReport();
        string reportPath = "AR\\MemberCashOutRpt.rdlx";
        private int ReportType;
        string rptName = string.Empty;
        string _siteCode;
        /// <summary>
        /// A missing business source counts as 1, the hotel-level case in load_data.
        /// </summary>
        short bs = StockUsers.GetStockUser().BusinessSource ?? 1;
        /// <summary>
        /// CashOut = 1 is fixed for every query. The date range starts at today's midnight and ends
        /// at the next midnight.
        /// </summary>
        MemberRechargeDetailModel par = new MemberRechargeDetailModel()
        {
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1),
            HotelCode = StockUsers.GetStockUser().HotelCode,
            CashOut = 1
        };
        /// <summary>
        /// 厅室代码列表
        /// </summary>
        private List<string> _siteCodeList;
        public List<string> SiteCodeList
        {
            get
            {
                // The assignment stores a new empty list through the setter and returns it, so the
                // list is created once and is never returned as null.
                return this._siteCodeList ?? (SiteCodeList = new List<string>());
            }
            set { this._siteCodeList = value; }
        }
        public MemberCashOutReport(int type = 0)
        {
            InitializeComponent();
            crp.OnLoadData += crp_OnLoadData;
            ReportType = type;
            string hotelCode = StockUsers.GetStockUser().HotelCode;
            var code = type == 1 ? hotelCode : StockUsers.GetStockUser().SiteCode;
            // Type 1 looks up the hotel code and type 0 the user's site code. First throws if the
            // lookup returns nothing.
            siteName = SynthesisReportConnect.SearchHotelAndSiteForList(new MELREVIO.Shared.BusinessSourceModel() { Hotel = hotelCode, Code = code }).First().Name;
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;
            var siteCode = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = StockUsers.GetStockUser().UserId,
                BusinessType = 1,
                HotelCode = StockUsers.GetStockUser().HotelCode,
                State = 1
            });
            // Codes are copied before the 全部 placeholder is inserted, so SiteCodeList holds only
            // real site codes.
            siteCode.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
            siteCode.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = siteCode;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            //集团汇总默认隐藏业务来源
            if (type == 1)
            {
                labsource.Visibility = Visibility.Collapsed;
                source.Visibility = Visibility.Collapsed;
                rptName = "综合-会员卡提现明细表";
            }
            else
            {
                //酒店汇总默认隐藏餐厅部分
                if (bs == 1)
                {
                    labsource.Visibility = Visibility.Collapsed;
                    source.Visibility = Visibility.Collapsed;
                }

                rptName = "会员卡提现明细表";
            }
            // No plain title is passed; the site name and report name go in as the list of
            // strings.
            crp.DisplayReport(ReportViewer, reportPath, "", new List<string> { siteName, rptName });
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            object reData;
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
        private object GetDateData()
        {
            List<ReportDateModel> list_rdm = new List<ReportDateModel>();
            ReportDateModel rdm = new ReportDateModel();
            // .Value relies on par's dates always being set, either by the initializer or by
            // Button_Click.
            rdm.StartTime = this.par.BeginTime.Value;
            rdm.EndTime = this.par.EndTime.Value;
            list_rdm.Add(rdm);
            return list_rdm;
        }
        private object load_data()
        {
            List<MemberRechargeDetailModel> MemberRechargeDetail = new List<MemberRechargeDetailModel>();
            if (ReportType == 1)
            {
                //点击同一厅室下的下载时，不根据厅室代码对数据进行限制
                par.SiteCode = null;
            }
            else
            {
                // Business source 1 queries by the hotel code alone; for example, hotel H1 gives
                // SiteCode 'H1'.
                if (bs == 1)
                {
                    //酒店汇总时。把hotelcode赋值给厅室代码
                    par.SiteCode = "'" + par.HotelCode + "'";
                }
                else
                {
                    // With 全部 selected (_siteCode null), every listed site is joined: A1 and A2
                    // give 'A1','A2', and an empty list gives ''. A chosen site gives its own code
                    // in quotes.
                    string site = "";
                    if (_siteCode == null)
                    {
                        site = "'" + string.Join("','", SiteCodeList) + "'";
                    }
                    else
                    {
                        site = "'" + _siteCode + "'";
                    }

                    par.SiteCode = site;
                }
            }

            MemberRechargeDetail = SynthesisReportConnect.SelectMemberChargeDetailList(par);

            return MemberRechargeDetail;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员卡提现明细表", ReportType);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            // An empty end picker falls back to DateTime.MinValue, like the begin date.
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            // ProjectType is set only here, so the first load from the constructor runs before
            // this value is applied.
            par.ProjectType = "YW-CZ-SR-XJ";
            par.CardNo = cardNo.Text.Trim();
            par.SalesMan = saleMan.Text.Trim();
            par.Creater = operat.Text.Trim();
            // The site choice is stored only in type 0; type 1 ignores it because load_data clears
            // SiteCode.
            if (ReportType == 0)
            {
                _siteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            }

            crp.DisplayReport(ReportViewer, reportPath, "", new List<string> { siteName, rptName });
        }
    }
}
