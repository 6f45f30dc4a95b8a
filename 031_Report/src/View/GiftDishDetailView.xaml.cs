/*
 * Shows the gift-dish detail report in a report viewer and exports it. The constructor hooks
 * OnLocateDataSource to the report's data-load event, presets the pickers to today through
 * tomorrow, fills the site combo with an all-sites entry first and displays the report. On each
 * data request the handler copies the operator, dish name and site into the shared Par model. It
 * then answers DataSet1 with the service query and DataSet2 with Par's date range, which the
 * date-change handlers keep in step with the pickers.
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
    /// GiftDishDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class GiftDishDetailView : UserControl
    {
        private string reportPath = "AR\\GiftDishDetailRpt.rdlx";
        CommReport report = new CommReport();
        string siteName;
        ALMERO.SvcModel.Report.GiftDishRptModel Par = new GiftDishRptModel
        {
            HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode
        };
        Nullable<DateTime> BeginTime;
        Nullable<DateTime> EndinTime;
        public GiftDishDetailView()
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
            // The all-sites entry sits at index 0 with a null SiteCode, so choosing it puts null
            // into Par.SiteCode.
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
            // Dispatcher.Invoke reads the controls on the UI thread, so the filters can be copied
            // even when the data request comes from another thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.Par.Operator = this.creater.Text;
                this.Par.DishName = this.goodsname.Text;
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
            return null;
        }

        private object load_data()
        {
            return ReportConnect.SelectGiftDishRpt(Par);
        }
        private object GetDateData()
        {
            List<ReportDateModel> reportDateList = new List<ReportDateModel>();
            ReportDateModel rddata = new ReportDateModel();
            // StartTime and EntTime are set only by the date-change handlers, so .Value throws if
            // the picker events have not run before DataSet2 is requested.
            rddata.StartTime = Par.StartTime.Value;
            rddata.EndTime = Par.EntTime.Value;
            reportDateList.Add(rddata);
            return reportDateList;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("赠菜明细表", 0);
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void et_SelectedDateChanged(object sender, object e)
        {
            // An empty picker is passed as a null object, which Convert.ToDateTime turns into
            // DateTime.MinValue, so EntTime is not left null here.
            this.Par.EntTime =Convert.ToDateTime(this.et.SelectedDate);
        }

        private void bt_SelectedDateChanged(object sender, object e)
        {
            this.Par.StartTime = Convert.ToDateTime(this.bt.SelectedDate);
        }

    }
}
