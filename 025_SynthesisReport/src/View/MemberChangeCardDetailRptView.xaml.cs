/*
 * Shows the member card-change detail report in a WPF control through CommReport. The constructor
 * chooses a header site name and builds pList from it and a title. It fills the site picker from
 * the user's enabled responsibility-department bindings and renders once. The OnLoadData handler
 * serves dataset requests from the shared par model, and the query button copies the filter inputs
 * into par and _siteCode before rendering again. Type 1 is the synthesis variant, which hides the
 * site picker and clears the site filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// MemberChangeCardDetailRptView.xaml 的交互逻辑
    /// </summary>
    public partial class MemberChangeCardDetailRptView : System.Windows.Controls.UserControl
    {

        string siteName = string.Empty;
        string member_no = "";
        string hotelCode = "";
        string _siteCode;
        /// <summary>
        /// Header parameters in a fixed order: site name first, then report title. The same list
        /// goes to every DisplayReport call.
        /// </summary>
        List<string> pList = new List<string>();

        CommReport crp = new CommReport();
        int ReportType = 0;
        string reportPath = "AR\\MemberChangeCardDetailRpt.rdlx";

        /// <summary>
        /// The one filter model, written by the button handler and read by both data loaders. Its
        /// defaults span today's midnight to the next midnight; at 14:30 on the 5th that is the 5th
        /// 00:00 to the 6th 00:00.
        /// </summary>
        MemberChangeCardDetailRptModel par = new MemberChangeCardDetailRptModel()
        {
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1),
            HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode
        };


        #region 公共类
        List<string> _siteCodeList;

        /// <summary>
        /// 门店
        /// </summary>
        public List<string> SiteCodeList
        {
            // The first read creates an empty list through the setter, so callers never get null.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set { _siteCodeList = value; }
        }
        #endregion

        public MemberChangeCardDetailRptView(int type = 0)
        {
            InitializeComponent();
            crp.OnLoadData += crp_OnLoadData;
            ReportType = type;
            // A head store always uses the hotel name. A chain store uses the hotel name for type
            // 1 and the site name otherwise. Any other source leaves the name empty.
            switch (UserCommon.StockUsers.GetStockUser().BusinessSource)
            {
                case (int)SvcEnum.BusinessSourceType.连锁总店:
                    siteName = UserCommon.StockUsers.GetStockUser().HotelName;
                    break;
                case (int)SvcEnum.BusinessSourceType.连锁门店:
                    siteName = type == 1 ? UserCommon.StockUsers.GetStockUser().HotelName : UserCommon.StockUsers.GetStockUser().SiteName;
                    break;
            }
            // Makes sure pList never carries a null header value.
            siteName = siteName == null ? "" : siteName;
            pList.Add(siteName);
            if (type == 1)
            {
                pList.Add("综合-会员换卡明细表");
            }
            else
            {
                pList.Add("会员换卡明细表");
            }
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;
            // Site codes are copied into SiteCodeList before the "全部" entry is inserted, so the
            // list holds only real bound sites.
            var YUSBportList = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
            {
                BusinessCode = UserCommon.StockUsers.GetStockUser().UserId,
                BusinessType = (int)Enum.BusinessType.责任部门,
                HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
                State = (int)Enum.YUSubjectionBusinessState.启用
            });
            YUSBportList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));

            // The "全部" entry has a null SiteCode, and load_data reads a null _siteCode as all
            // permitted sites.
            YUSBportList.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = YUSBportList;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            // The site picker is visible only for a chain store on the type 0 report.
            if (type == 1)
            {
                labsource.Visibility = Visibility.Collapsed;
                source.Visibility = Visibility.Collapsed;
            }
            else
            {
                switch (UserCommon.StockUsers.GetStockUser().BusinessSource)
                {
                    case (int)SvcEnum.BusinessSourceType.连锁总店:
                        labsource.Visibility = Visibility.Collapsed;
                        source.Visibility = Visibility.Collapsed;
                        break;
                    case (int)SvcEnum.BusinessSourceType.连锁门店:
                        labsource.Visibility = Visibility.Visible;
                        source.Visibility = Visibility.Visible;
                        break;
                }
            }
            // First render, using the default par range.
            crp.DisplayReport(ReportViewer, reportPath, "", pList);
        }

        /// <summary>
        /// Unknown DataSource/DataSet pairs get null.
        /// </summary>
        object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return load_data();
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        /// <summary>
        /// Returns a single row with the par date range, which the report uses for its period
        /// header.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            list.Add(new ReportDateModel()
            {
                StartTime = (DateTime)par.BeginTime,
                EndTime = (DateTime)par.EndTime
            });
            return list;
        }


        object load_data()
        {
            List<MemberChangeCardDetailRptModel> mrlist = new List<MemberChangeCardDetailRptModel>();
            // Type 1 leaves SiteCode null, so the query is not limited to a site.
            if (ReportType == 1)
                par.SiteCode = null;
            else
            {
                switch (UserCommon.StockUsers.GetStockUser().BusinessSource)
                {
                    case (int)SvcEnum.BusinessSourceType.连锁总店:
                        par.SiteCode = "'" + UserCommon.StockUsers.GetStockUser().HotelCode + "'";
                        break;
                    default:
                        // SiteCode is a quoted, comma-joined list. With SiteCodeList {"S1","S2"}
                        // and no choice it is "'S1','S2'"; with S2 chosen it is "'S2'"; with an
                        // empty list it is "''".
                        par.SiteCode = _siteCode == null ? "'" + string.Join("','", SiteCodeList) + "'" : "'" + _siteCode + "'";
                        break;
                }
            }
            mrlist = SynthesisReportConnect.SelectMemberChangeCardForList(par);

            return mrlist;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员换卡明细表",ReportType);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The filters go into par only here, so the loaders keep using the last query's values
            // until the button is clicked again.
            par.OldCardNo = cardNo.Text.ToString().Trim();
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            // A null begin or end date becomes DateTime.MinValue.
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            par.Name = txtName.Text.ToString().Trim();
            par.Operator = txtOperator.Text.ToString().Trim();
            // A head store never sets _siteCode, but load_data ignores it for that source anyway.
            if (ReportType == 0)
            {
                switch (UserCommon.StockUsers.GetStockUser().BusinessSource)
                {
                    case (int)SvcEnum.BusinessSourceType.连锁门店:
                        _siteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
                        break;
                    default:
                        break;
                }
            }

            // Renders again with the same header list, which makes the loaders read the updated
            // par.
            crp.DisplayReport(ReportViewer, reportPath, "", pList);
        }
    }
}
