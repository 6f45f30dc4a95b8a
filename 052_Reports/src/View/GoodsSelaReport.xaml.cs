/*
 * Shows goods sales totals from the warehouse service, filtered by date range, category code, sale
 * method, goods name and settlement state. The constructor wires the data callback and fetches the
 * hotel name, and Inint fills the filter controls and displays the report. On each data request,
 * OnLocateDataSource copies the control values into fields on the UI thread. load_data queries
 * with those fields and GetDateData returns the same range, so rows and the shown period agree.
 * The search button redisplays through Load_Report, and the export button writes the current
 * report out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// Interaction logic for GoodsSelaReport.xaml
    /// </summary>
    public partial class GoodsSelaReport : UserControl
    {
        #region Field
        /// <summary>
        /// 日期区间
        /// </summary>
        DateTime _bd, _ed;
        /// <summary>
        /// Filter values taken from the controls on each data request; null stands for a 全部
        /// selection.
        /// </summary>
        string cateTitle, SALE_SIZE, goodName,isinvoic;
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        private string reportPath = "Reports\\AR\\GoodsSelaRpt.rdlx";
        string hotelName = string.Empty;
        #endregion
        #region Property
        /// <summary>
        /// Combo entry whose ToString returns Text, so a combo box without a display template shows
        /// Text while Value carries the code.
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
        #endregion
        public GoodsSelaReport()
        {
            InitializeComponent();
            // Wired before Inint, because Inint ends by displaying the report, which needs this
            // handler for its data.
            crp.OnLoadData += OnLocateDataSource;
            // hotelName must be set before Inint's Load_Report call passes it on; First throws if
            // no hotel matches.
            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            Inint();
        }

        public void Load_Report()
        {
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName, null);
        }


        // 在报表中跳出先出该事件的方法
        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // Today from midnight to 23:59:59 as a fallback; the Invoke block below overwrites it.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            // Runs synchronously on the UI thread so the controls can be read, and the fields are
            // ready before either data set is returned.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // An empty picker resets both pickers to today's full day, keeping the conversions
                // below away from null.
                if ((!BeginDate.SelectedValue.HasValue) || (!EndDate.SelectedValue.HasValue))
                {
                    BeginDate.SelectedValue = DateTime.Now.Date;
                    EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);
                // The cast reads the item's Value, which Inint sets to CategoryCode, so the filter
                // is a code rather than a name; 全部 yields null.
                cateTitle = categoryType.Text.Equals("全部") ? null :
                                                              ((ComboBoxItem)categoryType.SelectedValue).Value.ToString();

                // Sale method items have no Value, so this passes the settlement name through
                // ToString.
                SALE_SIZE = SaleSize.Text.Equals("全部") ? null : SaleSize.SelectedValue.ToString();
                goodName = GoodsNameText.Text;
                // Gives null for 全部, otherwise "1" or "0" from the selected entry's Value.
                isinvoic = InvoicState.Text.Equals("全部") ? null : ((ComboBoxItem)InvoicState.SelectedItem).Value.ToString();


               
            }));

            // Only DataSet1 and DataSet2 of DataSource1 get data; other pairs get null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // The service result goes straight to the report as DataSet1, with no local reshaping.
            return MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearWSaleByTotal(new MELREVIO.Server.Models.Depot.TWSaleTotal
            {
                isInvoic = isinvoic,
                Catetitle = cateTitle,
                SaleSize = SALE_SIZE,
                Goodstitle = goodName,
                StartTime = _bd,
                EndTime = _ed,
                HotelCode = Common.CommonEnums.ReportHotelCode
            });
        }

        /// <summary>
        /// 根据数据库时间去输入查询的时间
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            List<ReportDateModel> models = new List<ReportDateModel>();
            // Same _bd and _ed used for the query, so the period shown matches the rows.
            ReportDateModel model = new ReportDateModel { StartTime = _bd, EndTime = _ed };
            models.Add(model);

            return models;
        }


        /// <summary>
        /// 初始化类型查询条件
        /// </summary>
        public void Inint()
        {
            #region 初始化商品类别

            var models = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchWCommodityCategory(new MELREVIO.Server.Models.Depot.TWCommodityCategory());
            //增加全部

            foreach (var model in models)
            {

                // Value holds CategoryCode, which OnLocateDataSource reads back as the category
                // filter.
                ComboBoxItem item = new ComboBoxItem { Text = model.CategoryName, Value = model.CategoryCode };
                categoryType.Items.Add(item);
            }
            // 全部 is inserted at index 0 after loading and selected, making "no category filter"
            // the default.
            categoryType.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = 0 });
            categoryType.SelectedIndex = 0;
            #endregion

            #region 初始化销售方式
            if (true)
            {
                var yesmodel = new MELREVIO.Server.Models.Hotel.THSettlement();
                yesmodel.ParentCode = "'YW-SR-XF'";
                // Sale methods are the settlements under the given parent code, listed by name
                // only.
                var settlements = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSettlement(yesmodel);

                foreach (var s in settlements)
                {

                    ComboBoxItem item = new ComboBoxItem { Text = s.Name };
                    SaleSize.Items.Add(item);
                }
                SaleSize.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = 0 });
                SaleSize.SelectedIndex = 0;
            }

            #endregion

            this.BeginDate.SelectedValue = DateTime.Now.Date;
            this.EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            // Value -1 is never read, because 全部 is detected by its Text first.
            this.InvoicState.ItemsSource = new List<ComboBoxItem>() 
                {
               new ComboBoxItem(){Text="全部",Value=-1},
               new ComboBoxItem(){Text="已结",Value=1},
               new ComboBoxItem(){Text="未结",Value=0}
            };
            this.InvoicState.SelectedIndex = 0;

            // Displays once with the default filters, which triggers the data callback.
            Load_Report();

        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Report();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("商品销售汇总表",0);
        }
    }
}
