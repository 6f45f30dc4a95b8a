/*
 * Shows the returned-dish detail report and exports it, reusing the gift-dish query model as its
 * filter. The constructor hooks OnLocateDataSource to the report's data-load event, presets the
 * pickers to today through tomorrow, lists the user's enabled sites after an all-sites entry and
 * displays the report. Each data request copies the operator, dish name and chosen site into Par.
 * DataSet1 is answered by the returned-dish service query, and DataSet2 by a one-row date range
 * taken from Par, whose times the picker handlers set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Dining;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Report;
using Report.ReportModels;
using ALMERO.SvcModel.User;

namespace Report.View
{
    /// <summary>
    /// RetrunDishDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class RetrunDishDetailView : UserControl
    {
        private string reportPath = "AR\\RetrunDishDetailRpt.rdlx";
        CommReport report = new CommReport();
        string siteName;
        ALMERO.SvcModel.Report.GiftDishRptModel Par = new GiftDishRptModel
        {
            HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode
        };
        Nullable<DateTime> BeginTime;
        Nullable<DateTime> EndinTime;
        public RetrunDishDetailView()
        {
            InitializeComponent();
            report.OnLoadData += OnLocateDataSource;
            siteName = ALMERO.Common.User.GetSiteCode().SiteName;

            this.bt.SelectedDate = DateTime.Now.Date;
            this.et.SelectedDate = DateTime.Now.Date.AddDays(1);

            //绑定门店数据
            var list = ALMERO.Services.ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
            {
                BusinessCode = ALMERO.Common.User.GetUser().UserId,
                BusinessType = (int)ALMERO.SvcModel.User.EnumDbType.YUSubjectionBusinessType.Site,
                HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                State = (int)ALMERO.SvcModel.User.EnumDbType.SubjectionBusinessState.Enable,
            });
            // Index 0 is the all-sites choice, and its null SiteCode is what Par.SiteCode receives
            // when it is selected.
            list.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            source.ItemsSource = list;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }
        private object OnLocateDataSource(ReportDataSet rds)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.Par.Operator = this.creater.Text;
                this.Par.DishName = this.goodsname.Text;
                // The as-cast is dereferenced directly, relying on the constructor's SelectedIndex
                // 0 to keep a site selected.
                this.Par.SiteCode = (this.source.SelectedItem as YUSubjectionBusiness).SiteCode;
            }));
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            // Any data set other than DataSet1 and DataSet2 of DataSource1 gets null.
            return null;
        }

        private object load_data()
        {
            return ReportConnect.SelectReturnDishRpt(Par);
        }
        private object GetDateData()
        {
            List<ReportDateModel> reportDateList = new List<ReportDateModel>();
            ReportDateModel rddata = new ReportDateModel();
            // Par.StartTime and EntTime are nullable and only filled by the picker handlers, so
            // these .Value reads need those handlers to have fired first.
            rddata.StartTime = Par.StartTime.Value;
            rddata.EndTime = Par.EntTime.Value;
            reportDateList.Add(rddata);
            return reportDateList;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("退菜明细表", 0);
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }
        private void bt_SelectedDateChanged(object sender, object e)
        {
            this.Par.StartTime = Convert.ToDateTime(this.bt.SelectedDate);
        }

        private void et_SelectedDateChanged(object sender, object e)
        {
            // A cleared picker yields DateTime.MinValue through Convert.ToDateTime rather than
            // leaving EntTime null.
            this.Par.EntTime = Convert.ToDateTime(this.et.SelectedDate);
        }
    }
}
