/*
 * Shows a business detail report for the current hotel in an ActiveReports viewer, with sales rows
 * and settlement rows side by side. Init reads the hotel's day-start time and name, then loads the
 * report. CommReport later calls back once per dataset, and each callback first fixes the date
 * range from the two pickers before returning rows. _bd and _ed are shared between the callback
 * and the two data builders, so the range is set before load_data or GetDateData read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using System.Data;
using MELREVIO.Server.NewModel.Account;
using System.Windows.Controls.Primitives;
using GrapeCity.ActiveReports;
using MELREVIO.Server.NewModel.Common;
using Common;
using CommonEnums = Common.CommonEnums;

namespace Reports.View
{
    public partial class CustomBusinessDetailRpt : UserControl
    {

        /// <summary>
        /// Single report helper owned by this control; its OnLoadData event is the only path by
        /// which data reaches the report.
        /// </summary>
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();

        /// <summary>
        /// Start and end of the queried range, rewritten on every data callback and read by
        /// load_data and GetDateData.
        /// </summary>
        private DateTime _bd;
        private DateTime _ed;
        public CustomBusinessDetailRpt()
        {
            InitializeComponent();
            crp.OnLoadData += Crp_OnLoadData;
            Init();
        }
        string hotelName = string.Empty;
        string hotelCode = string.Empty;
        public void Init()
        {
            hotelCode = Common.User.GetHotel().HotelCode;
            THSysConstant param = new THSysConstant() { HotelCode = hotelCode, Code = "T_HTIME" };
            var temp = ServiceConnect.HotelConnect.SearchHSysConstant(param);
            // With no matching constant the value falls back to "0", which is not "25:00", so it
            // is parsed below as an offset of 0 hours and 0 minutes.
            var tTime = temp.Count > 0 ? temp[0].FirstValue : "0";
            if (tTime != "25:00")
            {
                // Today's date is prefixed only so the hour:minute text can be parsed; e.g.
                // "06:30" yields fixHour 6 and fixMinute 30, while "25:00" leaves both at their
                // initial 0.
                DateTime fixTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " " + tTime + ":00");
                fixHour = fixTime.Hour;
                fixMinute = fixTime.Minute;
            }
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = hotelCode }).First().Name;
            Load_Reprot();
        }
        /// <summary>
        /// Offset from midnight used as the default start of the day; field initializers run before
        /// the constructor, so these are 0 until Init assigns them.
        /// </summary>
        private int fixHour = 0;
        private int fixMinute = 0;

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, @"Reports\AR\CustomBusinessDetailRpt.rdlx",hotelName);
        }

        private object Crp_OnLoadData(ReportDataSet rds)
        {
            // Default range runs from today at the offset to the same time tomorrow, e.g. an
            // offset of 6:30 gives 06:30 today to 06:30 tomorrow.
            _bd=DateTime.Now.Date.AddHours(fixHour).AddMinutes(fixMinute);
            _ed = _bd.AddDays(1);
            // The pickers are read on the control's dispatcher thread, as WPF controls require;
            // both are seeded with the default only when either is empty, so a range the user
            // chose survives every callback.
            Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedValue == null || EndDate.SelectedValue == null)
                {
                    BeginDate.SelectedValue = _bd;
                    EndDate.SelectedValue = _ed;
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);
            }));

            // CommReport asks by data source and dataset name: DataSet1 gets the rows, DataSet2
            // gets the single date row, and any other name gets null.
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
            ReportInPutPar par = new ReportInPutPar()
            {
                HotelCode=hotelCode,
                StartTime=_bd,
                EndTime=_ed
            };

            var saleResult= ServiceConnect.HotelConnect.QueryCustomBusinessSaleDetail(par);    //销售部分
            var settleResult = ServiceConnect.HotelConnect.QueryCustomBusinessSettleDetail(par);    //结算部分
            var datas = new List<object>();

            // Rows are paired by index, and past the shorter list only the longer side is filled.
            // E.g. 3 sale and 1 settle results give one full row and two rows with null settle
            // columns. flag is positive when sales are longer and negative when settlements are;
            // equal counts never reach the other branches, and two empty lists give an empty
            // result.
            int minCount = Math.Min(saleResult.Count,settleResult.Count);
            int maxCount = Math.Max(saleResult.Count, settleResult.Count);
            int flag = saleResult.Count.CompareTo(settleResult.Count);
            for (int i = 0; i < maxCount; i++)
            {
                if (i < minCount)
                {
                    Reports.ReportModels.CustomReportModel item = new Reports.ReportModels.CustomReportModel()
                    {
                        project = saleResult[i].KeyStr,
                        prototal = saleResult[i].ValueDeci,
                        jsways = settleResult[i].KeyStr,
                        jstotal = settleResult[i].ValueDeci
                    };
                    datas.Add(item);
                }
                else if (flag > 0)
                {
                    Reports.ReportModels.CustomReportModel item = new Reports.ReportModels.CustomReportModel()
                    {
                        project = saleResult[i].KeyStr,
                        prototal = saleResult[i].ValueDeci,
                        jsways = null,
                        jstotal = null
                    };
                    datas.Add(item);
                }
                else
                {
                    Reports.ReportModels.CustomReportModel item = new Reports.ReportModels.CustomReportModel()
                    {
                        project = null,
                        prototal = null,
                        jsways = settleResult[i].KeyStr,
                        jstotal=settleResult[i].ValueDeci
                    };
                    datas.Add(item);
                }              
            }
            return datas;
        }

        private object GetDateData()
        {
            // One-row dataset carrying the range the report was built for.
            var list = new List<ReportDateModel>();
            var temp = new ReportDateModel();
            temp.StartTime = _bd;
            temp.EndTime = _ed;
            list.Add(temp);
            return list;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("总台营业收入明细表", 0);
        }
    }
}
