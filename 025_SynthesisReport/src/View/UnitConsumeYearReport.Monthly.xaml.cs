/*
 * Shows a monthly unit report whose mode is fixed by the constructor's type: 0 fills cb_unit with
 * units queried for the current hotel and user, and queries by hotel, unit and month; 1 uses a
 * combined query that takes no conditions. The report's OnLoadData requests are answered by data
 * set name. DataSet1 comes from the query, while DataSet2 and YearMonthDataSet are single rows
 * built from pars. The search button rewrites the shared pars and redisplays, so data requested
 * afterwards sees the new condition.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.SvcModel.Report;
using SynthesisReport.ReportCommon;
using ALMERO.Common.Report;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.UserCommon;

namespace SynthesisReport.View
{
    /// <summary>
    /// UnitConsumeYearReport.xaml 的交互逻辑
    /// </summary>
    public partial class UnitConsumeYearReport : UserControl
    {
        CommReport report;
        int _type;
        /// <summary>
        /// pars is the one condition object shared by the search button and the data callbacks. It
        /// starts at the current moment and the current hotel.
        /// </summary>
        Report4LineModel pars = new Report4LineModel() { YearMonth = DateTime.Now, HotelCode = StockUsers.GetStockUser().HotelCode };
        public UnitConsumeYearReport(int type = 0)
        {
            report = new CommReport();
            InitializeComponent();
            _type = type;
            if (type == 0)
            {
                // Only type 0 fills the unit combo, querying with the current hotel code and the
                // user id as BusinessCode. Items are bound by SiteCode and display SiteName.
                cb_unit.ItemsSource = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness() { HotelCode = StockUsers.GetStockUser().HotelCode, BusinessCode = StockUsers.GetStockUser().UserId });
                cb_unit.SelectedValuePath = "SiteCode";
                cb_unit.DisplayMemberPath = "SiteName";
                // The first unit is selected only when the list has items, so an empty list leaves
                // no selection.
                if ((cb_unit.ItemsSource as ObservableCollection<YUSubjectionBusiness>).Count > 0)
                    cb_unit.SelectedIndex = 0;
            }
            report.OnLoadData += Report_OnLoadData;
            Load_Reprot();
        }

        private object Report_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "YearMonthDataSet")
            {
                return GetYearMonthData();
            }
            return null;
        }

        private Object load_data()
        {
            // Type 1 calls a query with no arguments, so pars affects only DataSet2 and
            // YearMonthDataSet. Any other type queries with pars.
            if (_type == 1)
                return SynthesisReportConnect.SearchComYearReport();
            else
                return SynthesisReportConnect.SearchLineModelList3(pars);

        }


        private object GetDateData()
        {
            var data = new List<ReportDateModel>();
            var temp = new ReportDateModel();
            if (pars.YearMonth == null)
            {
                temp.StartTime = DateTime.Now;
            }
            else
            {
                temp.StartTime = pars.YearMonth.Value;
            }

            data.Add(temp);
            return data;
        }

        private object GetYearMonthData()
        {
            var data = new List<ReportTextBoxDateModel>();
            var temp = new ReportTextBoxDateModel();
            if (pars.YearMonth == null)
            {
                temp.TXTEndMonth = DateTime.Now.ToString("yyyy年MM月");
                temp.TXTYear = DateTime.Now.ToString("yyyy年");
            }
            else
            {
                // TXTEndMonth reuses the string built by the search; for example, month 3 gives
                // the year followed by 年03月. TXTYear is formatted from the same value.
                temp.TXTEndMonth = pars.YearMonthStr;
                temp.TXTYear = pars.YearMonth.Value.ToString("yyyy年");
            }
            data.Add(temp);
            return data;
        }

        private void Load_Reprot()
        {
            string arName = string.Empty;

            if (_type == 1)
            {
                // Only a type of exactly 1 uses the combined monthly template; anything else uses
                // the unit template. The title is always the current site name.
                arName = "SynthesisUnitMoneyMonthRpt.rdlx";
            }
            else
            {
                arName = "UnitConsumeYearRpt.rdlx";
            }
            report.DisplayReport(ReportViewer, "AR\\" + arName, StockUsers.GetStockUser().SiteName);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {

            // An empty month picker falls back to the current month.
            pars.YearMonth = dep_BeginTimes.SelectedDate ?? DateTime.Now;
            if (_type == 1)
            {
                // Type 1 clears HotelCode and UnitCode, so the condition object carries only the
                // month.
                pars.YearMonthStr = (pars.YearMonth.Value).ToString("yyyy年MM月");
                pars.HotelCode = null;
                pars.UnitCode = null;
            }
            else
            {
                pars.YearMonthStr = (pars.YearMonth.Value).ToString("yyyy年MM月");
                pars.HotelCode = StockUsers.GetStockUser().HotelCode;
                // With nothing selected, UnitCode keeps whatever it held before, because this is
                // the only place it is assigned.
                if (cb_unit.SelectedItem != null)
                {
                    pars.UnitCode = (cb_unit.SelectedItem as YUSubjectionBusiness).SiteCode;
                }
            }

            // Redisplaying after pars is updated makes data requested from then on use the new
            // month and unit.
            Load_Reprot();

        }


        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Any type other than 1 exports as 0; for example, type 2 exports like type 0.
            report.ExprtOut("单位消费月统计表(消费金额)", _type == 1 ? 1 : 0);
        }
    }
}
