/*
 * Shows the member-card recharge detail report, built on the same pattern as the card-change view
 * with a few extra filters. The constructor looks up the header name for the hotel or the site and
 * fills the site picker and the recharge-project picker. It then renders with the header list
 * {siteName, rptName}. The load handler serves the rows from par and a date-range row. The query
 * button copies the card, salesman, operator, project and site choices into par and _siteCode,
 * then renders again. Type 1 is the synthesis variant, with no site filter.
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
    /// MemberChargeDetailRptView.xaml 的交互逻辑
    /// </summary>
    public partial class MemberChargeDetailRptView : System.Windows.Controls.UserControl
    {
        string siteName = string.Empty;
        string _siteCode;

        CommReport crp = new CommReport();
        int ReportType = 0;
        string reportPath = "AR\\MemberChargeDetailRpt.rdlx";
        string rptName = string.Empty;
        /// <summary>
        /// A null business source counts as 1. A value of 1 hides the site picker and makes
        /// load_data filter by the hotel code.
        /// </summary>
        short bs = (short)(UserCommon.StockUsers.GetStockUser().BusinessSource ?? 1);

        /// <summary>
        /// Shared filter model. Its defaults are today's midnight through the next midnight, the
        /// user's hotel, and CashOut 0.
        /// </summary>
        MemberRechargeDetailModel par = new MemberRechargeDetailModel()
        {
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1),
            HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
            CashOut=0
        };

        #region 公共类
        List<string> _siteCodeList;

        /// <summary>
        /// 门店
        /// </summary>
        public List<string> SiteCodeList
        {
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set { _siteCodeList = value; }
        }

        #endregion

        public MemberChargeDetailRptView(int type = 0)
        {
            this.InitializeComponent();
            crp.OnLoadData += crp_OnLoadData;

            ReportType = type;
            string hotel = UserCommon.StockUsers.GetStockUser().HotelCode;//酒店
            // Type 1 looks the name up with the hotel code in place of a site code.
            string site = type == 1 ? hotel : UserCommon.StockUsers.GetStockUser().SiteCode;//门店

            // First() needs at least one match. An empty lookup result throws here, before the
            // control is built.
            siteName = SynthesisReportConnect.SearchHotelAndSiteForList(new MELREVIO.Shared.BusinessSourceModel
            {
                Hotel = hotel,
                Code = site,
            }).First().Name;

            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;

            var YUSBportList = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
            {
                BusinessCode = UserCommon.StockUsers.GetStockUser().UserId,
                BusinessType = (int)Enum.BusinessType.责任部门,
                HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
                State = (int)Enum.YUSubjectionBusinessState.启用
            });

            // Real site codes are gathered before the null-coded "全部" entry is added.
            YUSBportList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));

            YUSBportList.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = YUSBportList;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;

            // The project picker is filled before the first render, so Button_Click can read its
            // selection.
            BindProjectCombox();

            if (type == 1)
            {
                labsource.Visibility = Visibility.Collapsed;
                source.Visibility = Visibility.Collapsed;

                rptName = "综合-会员卡充值明细表";
            }
            else
            {
                // On type 0 the picker is hidden only when bs is 1, and the title stays the
                // non-synthesis one.
                if (bs == 1)
                {
                    labsource.Visibility = Visibility.Collapsed;
                    source.Visibility = Visibility.Collapsed;
                }
                rptName = "会员卡充值明细表";
            }
            // The header list is built again on each render from siteName and rptName.
            crp.DisplayReport(ReportViewer, reportPath, string.Empty, new List<string>() { siteName, rptName });

        }

        /// <summary>
        /// 绑定下拉框
        /// </summary>
        private void BindProjectCombox()
        {
            // Six fixed entries at indexes 0 to 5. "全部" carries a null Type, which is copied into
            // par.ProjectType when chosen.
            projectList.Items.Insert(0, new ProjectItem() { Text = "全部", Type = null });
            projectList.Items.Insert(1, new ProjectItem()
            {
                Text = "现金充值",
                Type = "YW-CZ-SR-XJ"
            });
            projectList.Items.Insert(2, new ProjectItem()
            {
                Text = "银行卡充值",
                Type = "YW-CZ-SR-YHK"
            });
            projectList.Items.Insert(3, new ProjectItem()
            {
                Text = "支付宝充值",
                Type = "YW-CZ-SR-Ali"
            });
            projectList.Items.Insert(4, new ProjectItem()
            {
                Text = "微信充值",
                Type = "YW-CZ-SR-WXin"
            });
            projectList.Items.Insert(5, new ProjectItem()
            {
                Text = "充值赠送",
                Type = "YW-CZ-SR-ZS"
            });
            projectList.SelectedIndex = 0;
        }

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
            List<MemberRechargeDetailModel> mrlist = new List<MemberRechargeDetailModel>();
            // Type 1 leaves SiteCode null. Otherwise bs 1 gives the quoted hotel code, and any
            // other value gives one quoted site or all bound sites joined as 'A','B'.
            if (ReportType == 1)
                par.SiteCode = null;
            else
            {
                if (bs == 1)
                    par.SiteCode = "'" + par.HotelCode + "'";
                else
                    par.SiteCode = _siteCode == null ? "'" + string.Join("','", SiteCodeList) + "'" : "'" + _siteCode + "'";
            }
            // The business type is fixed on every load, whatever project is selected; the project
            // choice travels separately in ProjectType.
            par.Type = "YW-CZ";
            mrlist = SynthesisReportConnect.SelectMemberChargeDetailList(par);
            return mrlist;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员卡充值明细表",ReportType);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToDateTime on a null begin or end date yields DateTime.MinValue.
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
           
            // Index 0 of the project picker gives a null ProjectType.
            par.ProjectType = (projectList.SelectedItem as ProjectItem).Type;
            par.CardNo = cardNo.Text.ToString().Trim();
            par.SalesMan = saleMan.Text.ToString().Trim();
            par.Creater = operat.Text.ToString().Trim();
            // The site choice is read on every type 0 query, even when the picker is hidden. With
            // bs 1, load_data does not use it.
            if (ReportType == 0)
            {
                _siteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            }

            // Renders again so the loaders pick up the new par and _siteCode.
            crp.DisplayReport(ReportViewer, reportPath, string.Empty, new List<string>() { siteName, rptName });
        }
    }

    /// <summary>
    /// Picker item that pairs a caption with the project code copied into par.ProjectType.
    /// </summary>
    public class ProjectItem
    {
        public string Text { get; set; }
        public string Type { get; set; }
    }
}
