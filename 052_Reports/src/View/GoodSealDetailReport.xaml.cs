/*
 * Shows goods sales from the warehouse service, filtered by date range, category, sale method,
 * goods name, operator, room number and settlement state. The constructor fetches the hotel name
 * and wires the data callback. Inint then fills the filter controls with defaults and displays the
 * report. On every data request, OnLocateDataSource rereads the controls on the UI thread into
 * fields, and load_data and GetDateData build their results from those fields, so both data sets
 * use the same range. The search button redisplays through Load_Report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// Interaction logic for GoodSealDetailReport.xaml
    /// </summary>
    public partial class GoodSealDetailReport : UserControl
    {
        #region Field
        /// <summary>
        /// 日期区间
        /// </summary>
        DateTime _bd, _ed;
        /// <summary>
        /// Filter values captured from the controls in OnLocateDataSource; null means the 全部 entry
        /// was selected.
        /// </summary>
        string cateTitle, goodName, SALE_SIZE, creater, roomno,isinvoic;
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        private string reportPath = "Reports\\AR\\GoodsSealDetailRpt.rdlx";
        string hotelName = string.Empty;
        #endregion
        #region Property
        /// <summary>
        /// Combo entry whose ToString returns Text, so a combo box without a display template shows
        /// Text.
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
        public GoodSealDetailReport()
        {
            InitializeComponent();
            // Fetched before Inint because Inint ends by calling Load_Report, which passes
            // hotelName to the report. First throws if no hotel matches.
            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            // Must be wired before Inint so the first display can pull its data.
            crp.OnLoadData += OnLocateDataSource;
            Inint();
        }

        public void Load_Report()
        {
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName, null);
        }


        // 在报表中跳出先出该事件的方法
        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // Fallback range covering today from midnight to 23:59:59; the Invoke block below
            // overwrites it from the pickers.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            // Dispatcher.Invoke runs the block synchronously on the UI thread, where the controls
            // can be read, so the fields are set before any data set is returned.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // If either picker is empty, both reset to today's full day, so the conversions
                // below never see null.
                if ((!BeginDate.SelectedValue.HasValue) || (!EndDate.SelectedValue.HasValue))
                {
                    BeginDate.SelectedValue = DateTime.Now.Date;
                    EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);
                // 全部 maps to null. Otherwise SelectedValue's ToString is used; when SelectedValue
                // is the ComboBoxItem itself, that is its Text, since these category items carry
                // no Value.
                cateTitle = categoryType.Text.Equals("全部") ? null :
                                                              categoryType.SelectedValue.ToString();

                SALE_SIZE = SaleSize.Text.Equals("全部") ? null : SaleSize.SelectedValue.ToString();
                goodName = GoodsNameText.Text;
                creater = tb_operator.Text;
                roomno = tb_roomno.Text;//房间号加上
                // 全部 gives null; the other entries give their Value as text, "1" or "0".
                isinvoic = InvoicState.Text.Equals("全部") ? null : ((ComboBoxItem)InvoicState.SelectedItem).Value.ToString();
            }));

            // Only DataSet1 and DataSet2 of DataSource1 are served; other pairs get null.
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

            IEnumerable<object> innmodels = new List<Reports.ReportModels.GoodsSelaReportModel>();
            // Empty text boxes pass empty strings rather than null, while 全部 selections pass null.
            innmodels = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearWSaleByAccount(new MELREVIO.Server.Models.Depot.TwSaleAccount
            {
                isInvoic = isinvoic,
                SaleSize = SALE_SIZE,
                Catetitle = cateTitle,
                Goodstitle = goodName,
                StartTime = _bd,
                EndTime = _ed,
                HotelCode = Common.CommonEnums.ReportHotelCode,
                Creater = creater,
                Roomno = roomno
            });
            return innmodels;

        }


        /// <summary>
        /// 根据数据库时间去输入查询的时间
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {


            List<ReportDateModel> models = new List<ReportDateModel>();
            // Reuses the range captured from the pickers, so the period shown matches the queried
            // rows.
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
            // Categories are added in service order; 全部 is then inserted at index 0 and selected
            // as the default.
            var models = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchWCommodityCategory(new MELREVIO.Server.Models.Depot.TWCommodityCategory());

            //增加全部

            foreach (var model in models)
            {

                ComboBoxItem item = new ComboBoxItem { Text = model.CategoryName };
                categoryType.Items.Add(item);
            }
            categoryType.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = 0 });
            categoryType.SelectedIndex = 0;
            #endregion

            #region 初始化销售方式
            if (true)
            {
                var yesmodel = new MELREVIO.Server.Models.Hotel.THSettlement();
                yesmodel.ParentCode = "'YW-SR-XF'";
                // Sale methods come from settlements under the given parent code and are listed by
                // name only.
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
            // The default end is today at 23:59:59: midnight, plus one day, minus one second.
            this.EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            // Value -1 is never read, because 全部 is caught by its Text before Value is used.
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
            crp.ExprtOut("商品销售明细表",0);
        }
    }
}
