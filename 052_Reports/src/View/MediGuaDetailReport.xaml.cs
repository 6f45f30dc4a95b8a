/*
 * Shows a page report of detail rows for the report hotel, filtered by a date range, a
 * salesperson, a settled flag and a unit name the user types. The date pickers and combo boxes
 * write their choices into the shared query object par as the user changes them. Load_Reprot asks
 * CommReport to render, and CommReport calls back into OnLocateDataSource for each dataset. That
 * callback returns the hotel service's detail rows for DataSet1 and a one-row date range for
 * DataSet2. The unit name is only read when the data loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using Common;

namespace Reports.View
{
    public partial class MediGuaDetailReport 
    {
          #region 基本方法
        CommReport crp = new CommReport();
        string reportPath = @"Reports\AR\MediGuaDetailRpt.rdlx";
        string hotelName = string.Empty;//酒店名称
        private DateTime _bd;
        private DateTime _ed;
        /// <summary>
        /// The default range runs from the first day of the current month at 00:00 to tomorrow at
        /// 00:00, because AddHours(24) on today's date lands on the next midnight; the date
        /// handlers overwrite these bounds.
        /// </summary>
        private UnitInPara par = new UnitInPara(){HotelCode = User.GetHotel().HotelCode,StartTime=new DateTime(DateTime.Now.Year,DateTime.Now.Month,1),EndTime = DateTime.Now.Date.AddHours(24)};
        public MediGuaDetailReport()
        {
            InitializeComponent();
            //加载绑定数据源的方法
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // First() throws if the service returns no hotel for the report hotel code, so
            // construction fails in that case.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;//酒店名

            BeginDate.DateTimeText = par.StartTime.ToString();
            EndDate.DateTimeText = par.EndTime.ToString();

            var salemodel = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { HotelCode = User.GetHotel().HotelCode });

            // Keeps only users whose Salesman flag equals 1; users with null or any other value
            // are left out.
            var userlist = from p in salemodel where p.Salesman == (short?)1 select p;

            // The entry at index 0 has a null Value and stands for no salesperson filter.
            rcb_salesman.Items.Insert(0,new ComboBoxItem(){Text="全部",Value=null});
            foreach (var user in userlist)
            {
                rcb_salesman.Items.Add(new ComboBoxItem(){Text=user.Name,Value=user.UserId});
            }
            rcb_salesman.SelectedIndex = 0;

            // The settle filter maps to null for all, 1 for settled and 0 for unsettled;
            // tb_issettle_SelectionChanged casts these values to int.
            rcb_issettle.ItemsSource = new List<ComboBoxItem>() { new ComboBoxItem() {Text="全部",Value=null}
            , new ComboBoxItem() { Text = "已结", Value = 1 }, new ComboBoxItem() { Text = "未结", Value = 0 } };
            rcb_issettle.SelectedIndex = 0;

            Load_Reprot();
        }
          #endregion

          /// <summary>
          /// 加载报表数据
          /// </summary>
        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        /// <summary>
        /// 为报表加载数据
        /// </summary>
        /// <param name="rds">DateSet对象</param>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Fallback range of today to tomorrow, replaced below by the picker values.
            _bd = DateTime.Now.Date; _ed = DateTime.Now.Date.AddDays(1);
            // The controls are read through Dispatcher.Invoke so the access happens on the UI
            // thread, whichever thread runs the load callback.
            Dispatcher.Invoke(new Action(() =>
            {
                // If either picker is empty, both are reset together so the header range is never
                // half filled; for example, a cleared end date also resets a chosen start date to
                // today.
                if (!BeginDate.SelectedValue.HasValue || !EndDate.SelectedValue.HasValue)
                {
                    BeginDate.SelectedValue = DateTime.Now.Date;
                    EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
                }
                // _bd and _ed feed only the DataSet2 header; the detail query in load_data uses
                // par.StartTime and par.EndTime, which the SelectionChanged handlers set.
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);
            }));

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            // Any dataset the report defines beyond these two gets no data.
            return null;
        }

        /// <summary>
        /// 绑定报表里面的日期
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            // The report reads the range as a one-row dataset, so the single model is wrapped in a
            // list.
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel() { StartTime = _bd, EndTime = _ed };
            list.Add(model);
            return list;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // The unit name has no change handler, so it is copied into par here, on the UI
            // thread, just before each query.
            Dispatcher.Invoke(new Action(() => { par.CustomAcc = UnitName.Text; }));
            return ServiceConnect.HotelConnect.SelectMediGuaDetail(par);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Takes the picker text as it stands, so the start keeps whatever time of day the text
            // carries.
            par.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unlike the default, this end bound is not moved to the next midnight; the chosen
            // date keeps its own time part.
            par.EndTime = Convert.ToDateTime(EndDate.DateTimeText);
        }

        void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("中介挂账明细表", 0);
        }

        private void tb_salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            // This checks the selected item's text, not item.Value, so a salesperson named "全部"
            // would also clear the filter.
            if (item.Text.Equals("全部"))
            {
                par.SalesMan = null;
            }
            else
            {
                // Value holds the user's UserId, which goes to the service as a string.
                par.SalesMan = item.Value.ToString();
            }
        }

        private void tb_issettle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            if (item.Text.Equals("全部"))
            {
                par.IsSettle = null;
            }
            else
            {
                // Value is 1 or 0 from the list built in the constructor, so the unboxing cast to
                // int fits.
                par.IsSettle = (int)item.Value;
            }
        }
    }
}
