/*
 * A WPF user control that displays a shift's cash-receipt detail report through a CommReport
 * helper. On construction it fills the shift box with the first shift matching Whether = 1, looks
 * up the hotel name, and asks the helper to render the report file. The helper's OnLoadData
 * callback goes to OnLocateDataSource, which reads the shift number from the text box and returns
 * either shift rows or a merged account list. Buttons re-render the report, choose another shift
 * through a dialog, or export to Excel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Report;
using Common;
using System.Data;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Model.HotelModels;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using Model;
using MELREVIO.Client.Services;

namespace Reports.View
{
    public partial class CashReceiveDetailByShiftReport : UserControl
    {
        public DataTable _DatatableBusiness = null;
        CommReport crp = new CommReport();

        string reportPath = "Reports\\AR\\CashReceiveDetailByShiftRpt.rdlx";
        string hotelName = string.Empty;
        string classNo = string.Empty;
        
        public CashReceiveDetailByShiftReport()
        {
            this.InitializeComponent();
            // The callback is registered before the first DisplayReport so that render can request
            // its data through it.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            init();
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName, null);
        }

        //重载取数方法。
        private Object OnLocateDataSource(ReportDataSet rds)
        {
            // The text box is read through the dispatcher so the read runs on the UI thread; both
            // loaders then use the shared classNo field.
            this.Dispatcher.Invoke(new Action(() =>
                {
                    classNo = this.ClassNo.Text;
                }));

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            { 
                
                return load_data();
            }

            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            { 
                
                return load_data_set2();
            }

            // Any other source and data set pair gets no data.
            return null;
        }

        private Object load_data()
        {
            // Returns the first page of shifts whose number matches the selected shift, as the
            // rows of DataSet1.
            return ServiceConnect.HotelConnect.SearchHShiftPage(new THShift()
            {
                No = classNo,
                Hotelcode = CommonEnums.ReportHotelCode
            }, new PageUtil(1)
            {
                Pagesize = Constants.Pagesize,
                PageIndex = Constants.PageIndex
            }).List.ToList();
        }

        private Object load_data_set2()
        {
            List<Accounts> _list = ServiceConnect.HotelConnect.SearchBusinessChildrenRpt(new THAccounts
            {
                HotelCode = CommonEnums.ReportHotelCode,
                ClassNo = classNo,
                Received = "1"
            }).ToList();

            List<THUnitAccount> ualist = ServiceConnect.HotelConnect.SearchHUnitAccountForShift(new THUnitAccount
            {
                HotelCode = CommonEnums.ReportHotelCode,
                ClassNo = classNo,
                BusinessType = "YW-CZ-SR",
                SiteCode = CommonEnums.ReportHotelCode
            }).ToList();

            // Each unit-account row is copied into its own Accounts object, and a new instance is
            // created after each Add so the appended rows never share one object.
            Accounts taxinccountItem = new Accounts();
            foreach (THUnitAccount model in ualist)
            {
                taxinccountItem.No = model.OrderNo;
                taxinccountItem.Id = model.Id;
                taxinccountItem.BusinessName = model.BusinessDetail;
                taxinccountItem.BusinessType = model.BusinessType;
                taxinccountItem.Name = model.CardNo;
                taxinccountItem.Money = model.Money;
                taxinccountItem.BusinessDetail = model.BusinessDetail;
                taxinccountItem.ConsumeTime = model.Time;
                _list.Add(taxinccountItem);
                taxinccountItem = new Accounts();
            }

            // When both searches return nothing, the blank Accounts left over from the loop is
            // added, so DataSet2 yields one empty row rather than none.
            if (_list.Count()==0)
            {
                _list.Add(taxinccountItem);
            }
            // Sorting by BusinessType groups rows of the same type; OrderBy is stable, so within
            // one type the account rows stay ahead of the appended unit-account rows.
            return _list.OrderBy(cc=>cc.BusinessType).ToList();
        }

        public void init()
        {
            DataPage<THShift> pages = ServiceConnect.HotelConnect.SearchHShiftPage(new THShift()
            {
                Whether = 1,
                Hotelcode = CommonEnums.ReportHotelCode
            }, new PageUtil(1)
            {
                Pagesize = Constants.Pagesize,
                PageIndex = Constants.PageIndex
            });

            // With no matching shift the box keeps its current text.
            if (pages.List.Count() > 0)
            {
                this.ClassNo.Text = pages.List.First().No;
            }

            // First throws InvalidOperationException if the hotel search returns no rows.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel()
            {
                HotelCode = CommonEnums.ReportHotelCode
            })
                .First().Name;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Re-renders with the current box text, which the callback reads again.
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName, null);
        }

        private void ClassName_Click(object sender, RoutedEventArgs e)
        { 
            SelectClass win = new SelectClass();
            win.ShowDialog();
            // A null or empty result from the dialog leaves the current shift number unchanged.
            if (!string.IsNullOrEmpty(win.shiftNo))
            {
                this.ClassNo.Text = win.shiftNo;
            }
        }

        //导出excel
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("交班明细表(已结-按项目)", 0);
        }
    }
}
