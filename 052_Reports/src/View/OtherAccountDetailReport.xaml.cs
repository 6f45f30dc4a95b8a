/*
 * Shows a report of checkout account details by settlement type in ReportViewer through
 * CommReport. The date range is not kept while the user edits it. Each data request reads both
 * pickers on the UI thread into _bd and _ed and then serves DataSet1 or DateDataSet from those
 * fields. DataSet1 joins the account search with the settlement list, adding an empty row for each
 * settlement code that has no accounts. Search renders again, and export passes a fixed title to
 * crp.ExprtOut.
 */
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model.HotelModels;
using Reports.ReportCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Reports.View
{
    /// <summary>
    /// 结账汇总表-自定义类明细
    /// </summary>
    public partial class OtherAccountDetailReport : UserControl
    {
        /// <summary>
        /// Replaced on every DataSet1 load; it holds the rows last returned to the report.
        /// </summary>
        private List<Model.HotelModels.Accounts> _accountsList;
        CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\OtherAccountDetailRpt.rdlx";
        private string hotelName = string.Empty;
        /// <summary>
        /// _bd and _ed are set at the start of every data request and then read by load_data and
        /// GetDateData.
        /// </summary>
        private DateTime _bd;
        private DateTime _ed;
        private THHotel thisHotel = null;
        public OtherAccountDetailReport()
        {
            InitializeComponent();
            crp.OnLoadData += OnLocateDataSource;
            // thisHotel is kept for its HotelCode in the settlement lookup. First() throws if no
            // hotel matches.
            thisHotel = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First();
            hotelName = thisHotel.Name;
            Load_Report();
        }

        public void Load_Report()
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Defaults covering today 00:00 to 23:59:59, overwritten below from the pickers.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            // Invoke runs synchronously on the UI thread, which is needed to read the pickers; _bd
            // and _ed are set before the branch below uses them.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // If either picker is empty, both are reset to today's full day so the range stays
                // complete.
                if (!BeginDate.SelectedValue.HasValue || !EndDate.SelectedValue.HasValue)
                {
                    BeginDate.SelectedValue = DateTime.Now.Date;
                    EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);
            }));
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DateDataSet")
            {
                return GetDateData();
            }
            return null;
        }

        private object load_data()
        {
            _accountsList = ServiceConnect.UserConnect.SearchOtherAccountDetail(new TUOrderRela { WhereOutTime = _bd, WhereOutTime2 = _ed, Hotelcode = Common.CommonEnums.ReportHotelCode }).ToList();
            // ParentCode is sent wrapped in single quotes; Insert below then puts two fixed codes
            // at the front of the returned list.
            var settlementInfo = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement { ParentCode = "'" + Common.Constants.YYXM_JS_ZDY + "'", HotelCode = thisHotel.HotelCode });
            settlementInfo.Insert(0, new THSettlement { Code = "YW-JS-DJJ", Name = "代金券" });
            settlementInfo.Insert(1, new THSettlement { Code = "YW-JS-FQ", Name = "房券" });
            // Pads the result: a settlement code with no account row gets a blank Accounts holding
            // only BusinessType and BusinessName. Example: codes A and B with accounts only for A
            // add one blank B row.
            foreach (var item in settlementInfo)
            {
                if (!_accountsList.Where(x => x.BusinessType == item.Code).Any())
                {
                    _accountsList.Add(new Model.HotelModels.Accounts { BusinessType = item.Code, BusinessName = item.Name });
                }
            }

            return _accountsList;
        }

        /// <summary>
        /// Returns a one-row list with _bd and _ed as read in the current request; HotelName is not
        /// set here.
        /// </summary>
        private object GetDateData()
        {
            var dateModel = new List<ReportDateModel>();
            ReportDateModel reportDate = new ReportDateModel();
            reportDate.StartTime = _bd;
            reportDate.EndTime = _ed;
            dateModel.Add(reportDate);
            return dateModel;
        }

        /// <summary>
        /// 加载报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Report();
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("结账汇总表-自定义类明细", 0);
        }
    }
}
