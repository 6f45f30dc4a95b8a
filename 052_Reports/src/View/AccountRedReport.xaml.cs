/*
 * Shows the 冲调报表 report for the report hotel. The constructor and the preview button both run
 * init, which copies the date pickers into PAR, looks up the hotel name and asks CommReport to
 * render the rdlx layout. CommReport's data callback, OnLocateDataSource, answers DataSet1 with
 * the red-account rows fetched for the picker range and DataSet2 with a one-row list of PAR's
 * dates. The export button hands the rendered report to CommReport under a fixed title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonEnums = Common.CommonEnums;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using System.Windows.Controls;
using System.Windows;
using ALMERO.Common.Report;

namespace Reports.View
{
    public partial class AccountRedReport : UserControl
    {
        #region 字段

        private CommReport crp;
        private string hotelName;
        private DateTime? begintime;
        private DateTime? endtime;
        //参数
        private ReportInPutPar PAR = new ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), EndTime = DateTime.Now };

        #endregion

        #region 事件

        public AccountRedReport()
        {
            crp = new CommReport();
            hotelName = string.Empty;
            InitializeComponent();
            BeginDate.SelectedValue = DateTime.Now.Date;
            // With the end set to tomorrow's midnight, records from any time today fall inside the
            // default range.
            EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            init();

        }

        //报表导出事件
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("冲调报表",0);
        }
        //报表预览按钮事件
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            init();
        }
        #endregion

        #region 方法
        private void init()
        {
            PAR.StartTime = BeginDate.SelectedValue;
            PAR.EndTime = EndDate.SelectedValue;
            //获取报表日期、酒店信息


            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;

            //请求报表数据
            crp.DisplayReport(ReportViewer, "Reports\\AR\\AccountRedRpt.rdlx", hotelName);
        }
        //加载报表数据
        private object OnLocateDataSource(ReportDataSet rds)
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
                // Any other data source or data set gets null.
                return null;
            }

        }
        private object load_data()
        {
            // Dispatcher.Invoke runs the lambda on the pickers' own UI thread and waits for it, so
            // the pickers can be read whichever thread the callback comes from.
            this.Dispatcher.Invoke(new Action(()=> 
            {
                begintime = BeginDate.SelectedValue;
                endtime = EndDate.SelectedValue;
            }));
            
            return ServiceConnect.HotelConnect.SelectRedHaccounts(new THAccounts { HotelCode = CommonEnums.ReportHotelCode, ConsumeTime = begintime, ConsumeTime2 = endtime });
        }

        private object GetDateData()
        {
            List<ReportDateModel> datemodel = new List<ReportDateModel>();
            ReportDateModel dateitem = new ReportDateModel();
            // PAR holds the dates captured by the last init, while load_data reads the pickers
            // again at load time. .Value throws if a picker had no date when init ran.
            dateitem.StartTime = PAR.StartTime.Value;
            dateitem.EndTime = PAR.EndTime.Value;
            datemodel.Add(dateitem);
            return datemodel;
        }

        #endregion
    }
}
