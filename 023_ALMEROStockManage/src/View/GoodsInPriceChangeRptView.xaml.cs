/*
 * Shows GoodsInPriceChangeRpt.rdlx through CommReport and supplies its data on request. The filter
 * controls write into one shared query object, Par, as they change. When the report asks for data
 * through the OnLoadData callback, the goods-name text is copied into Par, DataSet1 is answered
 * with the service query and DataSet2 with the selected date range. The callback is subscribed
 * before Init fills the controls and before Load_Reprot first displays the report, and the search
 * button simply displays the report again with the current filters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common.Report;
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.StockManage.View
{
    public partial class GoodsInPriceChangeRptView : UserControl
    {
        private string siteName;
        private string reportPath = @"View\GoodsInPriceChangeRpt.rdlx";
        private ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        /// <summary>
        /// Shared query object, created with the current user's hotel code and then filled field by
        /// field by the selection and date handlers and by OnLocateDataSource; every data request
        /// reads it.
        /// </summary>
        private StockModels.ModelSet.GoodsInPriceChangeModel Par = new StockModels.ModelSet.GoodsInPriceChangeModel { HotelCode=MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode };

        private DateTime? BeginTime;
        private DateTime? EndinTime;

        public GoodsInPriceChangeRptView()
        {
            InitializeComponent();
            this.crp.OnLoadData += new ALMERO.Common.Report.LoadDataDelegate(OnLocateDataSource);

            if (MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource == 1)//直营使用酒店名称；
            {
                siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelName;
            }
            else
            {
                siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteName;//加盟取酒店类型绑定名称
            }

            Init();
            Load_Reprot();
        }

        private void Init()
        {
            //月初月未
            DateTime currdate = DateTime.Now;
            DateTime yueChu = new DateTime(currdate.Year, currdate.Month, 1);
            BeginTime = yueChu;
            // Day 1 of the current month plus one month minus one day is that month's last day,
            // e.g. day 1 of a 30-day month gives day 30.
            EndinTime = yueChu.AddMonths(1).AddDays(-1);
            // BeginTime and EndinTime are not read again here; the query dates in Par come from bt
            // and et through bt_SelectedDateChanged and et_SelectedDateChanged.
            bt.SelectedDate = BeginTime;
            et.SelectedDate = EndinTime;

            CountType.Items.Add(new ComboBoxItem { Text = "按商品", Value = 0 });
            CountType.Items.Add(new ComboBoxItem { Text = "按商品+供应商", Value = 1 });
            CountType.SelectedIndex = 0;

            var comboBoxItems = ALMERO.StockManage.ServiceConnect.StockConnect.SearchGoodsCategoryForList(new StockModels.ModelSet.GoodsCategoryModel { IsDelete = 0, HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });
            // A leading 全部 entry with no category code; selecting it sets a null CategoryCode.
            comboBoxItems.Insert(0, new StockModels.ModelSet.GoodsCategoryModel { CategoryName = "全部" });

            foreach (var c in comboBoxItems)
            {
                ComboBoxItem cb = new ComboBoxItem();
                cb.Text = c.CategoryName;
                cb.Value = c.CategoryCode;
                categoryType.Items.Add(cb);
            }
            categoryType.SelectedIndex = 0;


        }

        private void Load_Reprot()
        {
            this.crp.DisplayReport(ReportViewer, reportPath, siteName);
            // Reads the combo's index at display time: index 0 passes "true" for the 供应商 column,
            // any other index passes "false".
            if (CountType.SelectedIndex == 0)
            {
                crp.SetColumnVisibility("供应商", "true");
            }
            else
            {
                crp.SetColumnVisibility("供应商", "false");
            }

        }

        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // Dispatcher.Invoke reads the textbox on the UI thread, whatever thread raises the
            // data callback, before either dataset is answered.
            this.Dispatcher.Invoke(new Action(() =>
            {
                Par.GoodsName = goodsname.Text;
            }), new object[0]);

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
                // Any other data source and dataset pair gets null.
                return null;
            }
        }

        private object load_data()
        {
            return ALMERO.StockManage.ServiceConnect.StockConnect.SearchInPriceChangeForList(Par);
        }

        private object GetDateData()
        {
            List<ALMERO.StockManage.Model.ReportDateModel> reportDate = new List<ALMERO.StockManage.Model.ReportDateModel>();
            ALMERO.StockManage.Model.ReportDateModel model = new ALMERO.StockManage.Model.ReportDateModel();
            // Needs both date handlers to have run; .Value on a null date throws
            // InvalidOperationException.
            model.StartTime = Par.BeginTime.Value;
            model.EndTime = Par.EndTime.Value;
            reportDate.Add(model);
            return reportDate;
        }

        private void CountType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            // Item values are the ints 0 and 1 added in Init, so the unboxing cast holds.
            Par.CountType = (int)item.Value;
        }

        private void categoryType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            // Matched by display text, because the 全部 entry's value is null and cannot be
            // converted with ToString.
            if (item.Text == "全部")
            {
                Par.CategoryCode = null;
            }
            else
            {
                Par.CategoryCode = item.Value.ToString();
            }

        }
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("采购价格变动表", 0);
        }

        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null SelectedDate converts to DateTime.MinValue, not null.
            Par.BeginTime = Convert.ToDateTime(bt.SelectedDate); 
        }

        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.EndTime = Convert.ToDateTime(et.SelectedDate);
        }

        /// <summary>
        /// Text and value pair for the combo boxes; ToString returns Text so a ComboBox with no
        /// display template shows it.
        /// </summary>
        public class ComboBoxItem
        {
            public string Text { get; set; }

            public object Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
