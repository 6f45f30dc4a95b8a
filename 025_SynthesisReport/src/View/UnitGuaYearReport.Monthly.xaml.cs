/*
 * Shows a monthly unit report whose mode is fixed by the constructor's type: 0 fills cb_unit with
 * units queried for the current hotel and user, and queries by hotel, unit and month; 1 uses a
 * combined query that takes no conditions. OnLoadData requests are matched by data set name.
 * DataSet1 is served from the query, and DataSet2 and YearMonthDataSet are one-row lists built
 * from pars. The search button rewrites the shared pars and redisplays, so later data requests
 * read the new condition.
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
    /// UnitGuaYearReport.xaml 的交互逻辑
    /// </summary>
    public partial class UnitGuaYearReport : UserControl
    {
        private CommReport report;
        private int _type;
        /// <summary>
        /// pars is shared by the search handler and every data callback. It starts with the current
        /// moment as YearMonth and the current hotel code.
        /// </summary>
        private Report4LineModel pars = new Report4LineModel() { YearMonth = DateTime.Now, HotelCode = StockUsers.GetStockUser().HotelCode };
        public UnitGuaYearReport(int type = 0)
        {
            report = new CommReport();
            InitializeComponent();
            _type = type;
            if (type == 0)
            {
                // The unit combo is filled only for type 0, using the current hotel code and the
                // user id as BusinessCode. It binds by SiteCode and shows SiteName.
                cb_unit.ItemsSource = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness() { HotelCode = StockUsers.GetStockUser().HotelCode, BusinessCode = StockUsers.GetStockUser().UserId });
                cb_unit.SelectedValuePath = "SiteCode";
                cb_unit.DisplayMemberPath = "SiteName";
                // A first unit is selected only if the list is non-empty; otherwise the combo
                // stays without a selection.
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
            // Type 1 uses a query with no arguments, so the chosen month reaches only DataSet2 and
            // YearMonthDataSet. Other types pass pars to the unit query.
            if (_type == 1)
                return SynthesisReportConnect.SearchComYearReport();
            else
                return SynthesisReportConnect.SearchLineModelList2(pars);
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
                // TXTEndMonth is the string the search built, such as year plus 年03月 for month 3.
                // TXTYear formats the same YearMonth as year plus 年.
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
                // A type of exactly 1 selects the combined template, and any other value selects
                // the unit template. The viewer title is the current site name in both cases.
                arName = "SynthesisUnitGuaMonthRpt.rdlx";
            }
            else
            {
                arName = "UnitGuaYearRpt.rdlx";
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

            // A cleared month picker falls back to the current month.
            pars.YearMonth = dep_BeginTimes.SelectedDate ?? DateTime.Now;
            if (_type == 1)
            {
                // For type 1, HotelCode and UnitCode are cleared, leaving only the month in the
                // condition.
                pars.YearMonthStr = (pars.YearMonth.Value).ToString("yyyy年MM月");
                pars.HotelCode = null;
                pars.UnitCode = null;
            }
            else
            {
                pars.YearMonthStr = (pars.YearMonth.Value).ToString("yyyy年MM月");
                pars.HotelCode = StockUsers.GetStockUser().HotelCode;
                // UnitCode is assigned only here, so without a selected unit it keeps its previous
                // value.
                if (cb_unit.SelectedItem != null)
                {
                    pars.UnitCode = (cb_unit.SelectedItem as YUSubjectionBusiness).SiteCode;
                }
            }

            // The report is redisplayed after pars changes, so data fetched afterwards uses the
            // new month and unit.
            Load_Reprot();

        }


        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Any type other than 1 maps to export type 0; for example, type 2 exports as 0.
            report.ExprtOut("单位往年对比表", _type == 1 ? 1 : 0);
        }
    }
}
