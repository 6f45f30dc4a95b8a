/*
 * Shows shift handover detail for a single shift number. The constructor registers the data
 * callback and calls init, which fetches the hotel name and fills the shift box with the first
 * shift matching Whether = 1; only then does it render. OnLocateDataSource copies the shift box
 * text on the UI thread. It returns shift records for DataSet1 and, for DataSet2, account rows
 * merged with unit-account entries of one business type that are converted into Accounts.
 * ClassName_Click lets the user pick another shift, and the Query button re-renders with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using GrapeCity.ActiveReports;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Common;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Utils;
using Model.HotelModels;

namespace Reports.View
{
    /// <summary>
    /// ShiftSchedueByOrderReport.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftSchedueByOrderReport : UserControl
    {
        private CommReport crp = new CommReport();

        private string reportPath = "Reports\\AR\\ShiftSchedueByOrderRpt.rdlx";

        private string hotelName = string.Empty;
        /// <summary>
        /// Refreshed from the ClassNo box on every data callback; both queries filter by it.
        /// </summary>
        private string classNo = string.Empty;

        public ShiftSchedueByOrderReport()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // init must run before DisplayReport because it sets hotelName and the default shift
            // number that the first render uses.
            init();
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                // The text is used exactly as typed, even when empty.
                classNo = ClassNo.Text;
            }));


            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return load_data_set2();
            }
            return null;
        }

        private object load_data()
        {
            return ServiceConnect.HotelConnect.SearchHShiftPage(new THShift
            {
                No = classNo,
                Hotelcode = Common.CommonEnums.ReportHotelCode
            }, null).List.ToList();
        }

        private object load_data_set2()
        {
            // Only account rows with Received = "1" are fetched for the shift.
            List<Accounts> al = ServiceConnect.HotelConnect.SearchBusinessChildrenRpt(new THAccounts
            {
                HotelCode = Common.CommonEnums.ReportHotelCode,
                ClassNo = classNo,
                Received = "1",
            }).ToList();
            //交班明细(已结按订单)
            var ul = ServiceConnect.HotelConnect.SearchHUnitAccountForShift(new THUnitAccount
            {
                HotelCode = Common.CommonEnums.ReportHotelCode,
                ClassNo = classNo,
                BusinessType = "YW-CZ-SR",
                SiteCode = Common.CommonEnums.ReportHotelCode,
            }).ToList();

            // Each unit-account entry is copied into an Accounts object, with OrderNo going to No
            // and CardNo going to Name. A fresh instance is made after each Add; without it, every
            // added row would be the same object showing the last entry's values.
            Accounts accounts = new Accounts();
            accounts.BusinessType = string.Empty;
            accounts.Money = 0;
            foreach (var u in ul)
            {
                accounts.No = u.OrderNo;
                accounts.Id = u.Id;
                accounts.BusinessName = u.BusinessDetail;
                accounts.BusinessType = u.BusinessType;
                accounts.Name = u.CardNo;
                accounts.Money = u.Money;
                accounts.BusinessDetail = u.BusinessDetail;
                accounts.ConsumeTime = u.Time;
                al.Add(accounts);
                accounts = new Accounts();
            }
            // The count can be zero only when both queries returned nothing. In that case accounts
            // is still the first instance, with an empty BusinessType and zero Money, so the data
            // set gets one blank row.
            if (al.Count() == 0)
            {
                al.Add(accounts);
            }
            return al;
        }


        public void init()
        {
            // Only the first shift in the page sized by Constants is used; if none matches,
            // ClassNo keeps the text it already had.
            var ShiftFirst = ServiceConnect.HotelConnect.SearchHShiftPage(new THShift
            {
                Whether = 1,
                Hotelcode = Common.CommonEnums.ReportHotelCode
            }, new PageUtil(1)
            {
                Pagesize = Constants.Pagesize,
                PageIndex = Constants.PageIndex
            });

            if (ShiftFirst.List.Count > 0)
            {
                ClassNo.Text = ShiftFirst.List.First().No;
            }

            // First() throws if no hotel matches the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel
            {
                HotelCode = Common.CommonEnums.ReportHotelCode
            }).First().Name;

        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void ClassName_Click(object sender, RoutedEventArgs e)
        {
            SelectClass ss = new SelectClass();
            ss.ShowDialog();
            // A cancelled or empty choice keeps the current shift; the report is not refreshed
            // until Query is clicked.
            if (!string.IsNullOrEmpty(ss.shiftNo))
            {
                ClassNo.Text = ss.shiftNo;
            }
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("交班明细表(已结-按订单)");
        }
    }
}
