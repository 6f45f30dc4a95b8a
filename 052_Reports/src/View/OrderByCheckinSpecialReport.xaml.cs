/*
 * Shows a detail report of special-room check-in orders for a date range, with drill-down into one
 * order's business records. The constructor sets both pickers to today and calls init, which fills
 * empty pickers, copies them into PAR, looks up the hotel name and renders; the refresh button
 * runs init again. The engine's data callback serves the main rows from the pickers and the header
 * range from PAR. A hyperlink click stores the order number in a field and builds a separate
 * report object whose callback reads that number to load the order's records and map them.
 */
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Model.HotelModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Common;
using Reports.ReportCommon;
using RPT = ALMERO.Common.Report;
using Reports.ReportModels;
using System.Data;

namespace Reports.View
{
    public partial class OrderByCheckinSpecialReport : UserControl
    {
        private ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        private string reportPath = "Reports\\AR\\OrderByCheckinSpecialRpt.rdlx";
        private string hotelName = string.Empty;
        private DateTime? begintime;
        private DateTime? endtime;
        //子报表的条件查询
        private string orderno = string.Empty;

        /// <summary>
        /// init in the constructor replaces these starting values before the first render.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now
        };
        public OrderByCheckinSpecialReport()
        {
            crp.OnLoadData += new RPT.LoadDataDelegate(OnLocateDataSourceMain);//加载数据源
            InitializeComponent();
            BeginDate.SelectedValue = DateTime.Now.Date;
            // One millisecond before tomorrow, so the default range covers all of today.
            EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddMilliseconds(-1);
            init();
        }

        //导出Excel
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("特殊房订单明细表", 0);
        }


        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            init();
        }


        private void init()
        {
            if (!BeginDate.SelectedValue.HasValue)
            {
                BeginDate.SelectedValue = DateTime.Now.Date;
            }
            if (!EndDate.SelectedValue.HasValue)
            {
                // An empty end picker falls back to next midnight, which is one millisecond later
                // than the constructor's default.
                EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
            }

            PAR.StartTime = BeginDate.SelectedValue;
            PAR.EndTime = EndDate.SelectedValue;

            var hotel = new THHotel { HotelCode = CommonEnums.ReportHotelCode };
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(hotel).First().Name;
            // Rendering triggers OnLocateDataSourceMain, so PAR and hotelName must be set first.
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);

        }


        private object OnLocateDataSourceMain(RPT.ReportDataSet rds)
        {
            // Data sets are matched by their layout names, and any other pair gets null.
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
        /// 主报表的数据源
        /// </summary>
        /// <returns>返回数据源</returns>
        private object load_data()
        {
            // Reads the pickers on the UI thread through Dispatcher.Invoke and waits for the
            // result. The main query therefore uses the pickers' values at load time, not PAR.
            this.Dispatcher.Invoke(new Action(() =>
            {
                begintime = BeginDate.SelectedValue;
                endtime = EndDate.SelectedValue;
            }));
            return ServiceConnect.UserConnect.GetCheckInDetailByStandCode(begintime, endtime, "3", CommonEnums.ReportHotelCode.ToString());
        }

        /// <summary>
        /// A one-row list carrying the range that init last copied into PAR. No hotel name is set
        /// here.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> ret = new List<ReportDateModel>();
            ReportDateModel rm = new ReportDateModel();
            rm.StartTime = PAR.StartTime.Value;
            rm.EndTime = PAR.EndTime.Value;
            ret.Add(rm);
            return ret;
        }


        #region 钻取报表


        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {

            // Each click creates a new local report object, separate from the crp field, so the
            // child's data requests go to OnLocateDataSource instead of the main handler.
            RPT.CommReport crp = new RPT.CommReport();
            crp.OnLoadData += new RPT.LoadDataDelegate(OnLocateDataSource);//加载数据源

            Hashtable ht = CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());
            // Set before DisplayReport, because GetchildSource reads this field when the child
            // report loads.
            orderno = ht["orderno"].ToString();
            string childsReportPath = "Reports\\AR\\" + ht["ChildrenReportName"].ToString() + ".rdlx";
            var rptShow = new RPT.ChildrenRpt();
            crp.DisplayReport(rptShow.GetReportViewer(), childsReportPath, "", null);
            rptShow.SetImportBtn(crp.RetPage());
            e.Handled = true;
            rptShow.Owner = Application.Current.MainWindow;
            rptShow.ShowDialog();
        }

        /// <summary>
        /// 子报表的数据源
        /// </summary>
        /// <param name="rds"></param>
        /// <returns>返回数据源</returns>
        private object OnLocateDataSource(RPT.ReportDataSet rds)
        {
            object queryResult = null;

            if (rds.DataSource == "DataSource1" && rds.DataSet == "ChildDataSet1")
            {
                queryResult = GetchildSource();
            }


            return queryResult;
        }




        #endregion

        private object GetchildSource()
        {
            List<OrderCheckChild> tmp = new List<OrderCheckChild>();
            THAccounts tha = new THAccounts()
            {
                HotelCode = CommonEnums.ReportHotelCode,
                No = orderno
            };
            var result = ServiceConnect.HotelConnect.SearchBusinessChildrenRpt(tha).ToList();
            foreach (var item in result)
            {
                OrderCheckChild par = new OrderCheckChild();
                par.consumemoney = 0;
                par.jsmoney = 0;
                par.no = item.No;
                par.name = item.Name;
                par.room_no = item.RoomNo;
                par.Creater = item.Creater;
                // Creator ids other than "System" are replaced by the user's name, which costs one
                // lookup per row. First throws if no user matches.
                if (item.Creater != "System")
                {
                    THUser userInfo = new THUser();
                    userInfo.UserId = item.Creater;
                    par.Creater = ServiceConnect.WareHouseConnect.SearchHUser(userInfo).First().Name;
                }
                par.consume_time = item.ConsumeTime;
                par.businessname = item.BusinessName;
                par.class_no = item.ClassNo;
                // The amount goes to consumemoney when the type contains "YW-SR" and to jsmoney
                // when it contains "YW-JS". A type with neither leaves both at zero, and a type
                // with both fills both.
                if (item.BusinessType.Contains("YW-SR"))
                {
                    par.consumemoney = item.Money;
                }
                if (item.BusinessType.Contains("YW-JS"))
                {
                    par.jsmoney = item.Money;
                }

                tmp.Add(par);
            }

            return tmp;
        }
    }
}
