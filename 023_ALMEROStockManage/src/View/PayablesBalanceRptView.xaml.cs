/*
 * Shows a payables-balance report filtered by supplier name and a date range. The constructor
 * seeds the dates and displays the report. Each search copies the supplier text into the shared
 * Par object and redisplays the report. Data requests arrive at OnLocateDataSource through
 * crp.OnLoadData and return either the balance rows or a one-row date range built from Par.
 */
using ALMERO.Common.Report;
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ServiceConnect;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// 报表应付余额
    /// </summary>
    public partial class PayablesBalanceRptView : UserControl
    {
        private string reportPath = @"View\PayablesBalanceRpt.rdlx";
        private string siteName;

        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        /// <summary>
        /// Query parameters read by both data callbacks; HotelCode is fixed from the current stock
        /// user.
        /// </summary>
        StockModels.ModelSet.PayablesBalanceRptModel Par = new StockModels.ModelSet.PayablesBalanceRptModel { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode };
        
        private DateTime? BeginTime;
        private DateTime? EndinTime;

        public PayablesBalanceRptView()
        {
            InitializeComponent();
            crp.OnLoadData += new Common.Report.LoadDataDelegate(OnLocateDataSource);

            // Hotel name when BusinessSource is 1, otherwise the site name; it is passed as the
            // report's site title.
            siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource == 1 ? MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelName : MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteName;
            Init();
            Load_Reprot();
        }

        #region 初始化

        private void Init()
        {
            var sysStartDate = DateTime.Now;
            BeginTime = new DateTime(sysStartDate.Year, sysStartDate.Month, 1);
            // The range runs from the 1st of this month to the start of tomorrow, unlike the
            // month-end range of the inbound report; on the 10th, for example, it ends at midnight
            // beginning the 11th.
            EndinTime = (sysStartDate.Date.AddDays(1));

            //调起始日期
            bt.SelectedDate = BeginTime;

            //调截至日期
            et.SelectedDate = EndinTime;

        }
        #endregion

        private void Load_Reprot()
        {
            // Called from the constructor and the search button, both on the UI thread, so Invoke
            // runs at once and Par.SupplierName is current before DisplayReport.
            this.Dispatcher.Invoke(new Action(() => {
                Par.SupplierName = SupplierNameTxt.Text;
            }));
            crp.DisplayReport(ReportViewer, reportPath, siteName, null);
        }


        /// <summary>
        /// DataSet1 receives the balance rows and DataSet2 the date range; unknown names get null.
        /// </summary>
        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else
            {
                return null;
            }
        }

        private object load_data()
        {
            // All filtering is left to the service call; no rows are trimmed on the client.
            return StockConnect.SearchPayablesBalanceRptForList(Par);
        }

        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            // Both Par dates must be set, because .Value throws on a null date.
            model.StartTime = Par.BeginTime.Value;
            model.EndTime = Par.EndTime.Value;
            list.Add(model);
            return list;
        }

        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.BeginTime = Convert.ToDateTime(bt.SelectedDate);
        }

        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.EndTime = Convert.ToDateTime(et.SelectedDate);
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("应付余额表", 0);
        }
    }
}
