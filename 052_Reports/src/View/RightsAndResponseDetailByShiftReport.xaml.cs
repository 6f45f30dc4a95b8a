/*
 * Shows the shift handover detail report for one shift number. The constructor attaches the data
 * callback, fills the shift box and the hotel name in init, and then renders the report. On each
 * render the callback reads the shift number from the text box and returns the shift rows for
 * DataSet1, or the merged account rows for DataSet2. The refresh button and the shift selection
 * dialog only change what the next render reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Model.HotelModels;
using Telerik.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// 交班明细表
    /// </summary>
    public partial class RightsAndResponseDetailByShiftReport : UserControl
    {
        public DataTable _DatatableBusiness;
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();

        readonly string reportPath = @"Reports\AR\RightsAndResponseDetailByShiftRpt.rdlx";
        string hotelName = string.Empty;
        string classNo = string.Empty;

        /// <summary>
        /// 交班明细表
        /// </summary>
        public RightsAndResponseDetailByShiftReport()
        {
            InitializeComponent();

            // The handler is attached before the first DisplayReport call so that the initial
            // render can already get its data through OnLocateDataSource.
            crp.OnLoadData += OnLocateDataSource;

            // This must run before the display below, because it sets hotelName, which is passed
            // to the report, and the ClassNo text, which the callback reads.
            init();

            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// 加载数据库源
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // Reading the TextBox is marshalled through the Dispatcher, and the value is kept in
            // the classNo field that both load methods use.
            this.Dispatcher.Invoke(new Action(() =>
            {
                classNo = ClassNo.Text;
            }));
            
            // These names must match the data source and data set names in the report definition;
            // any other pair gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return load_data_set2();
            }
            return null;
        }
        object load_data()
        {
            // Searches the shifts by number only and returns the page selected by the Constants
            // paging values.
            return ServiceConnect.HotelConnect
               .SearchHShiftPage(new THShift { No = classNo }, new PageUtil(1) { Pagesize = Constants.Pagesize, PageIndex = Constants.PageIndex }).List.ToList();
        }
        object load_data_set2()
        {
            List<Accounts> accountsList = ServiceConnect.HotelConnect
                .SearchBusinessChildrenRpt(new THAccounts
                {
                    HotelCode=CommonEnums.ReportHotelCode,
                    ClassNo=classNo
                }).ToList();
            // The second query returns unit-account rows of the single business type "YW-CZ-SR"
            // for the same shift and hotel.
            var unitAccounts = ServiceConnect.HotelConnect.SearchHUnitAccountForShift(new THUnitAccount
            {
                HotelCode = CommonEnums.ReportHotelCode,
                ClassNo = classNo,
                BusinessType="YW-CZ-SR",
                SiteCode = CommonEnums.ReportHotelCode
            }).ToList();
            Accounts acc = new Accounts();
            foreach (THUnitAccount unitAccount in unitAccounts)
            {
                acc.No = unitAccount.OrderNo;
                acc.Id = unitAccount.Id;
                acc.BusinessName = unitAccount.BusinessDetail;
                acc.BusinessType = unitAccount.BusinessType;
                acc.Name = unitAccount.CardNo;
                acc.Money = unitAccount.Money;
                acc.BusinessDetail = unitAccount.BusinessDetail;
                acc.ConsumeTime = unitAccount.Time;

                accountsList.Add(acc);
                // A new instance is created after every Add, so each list entry is a separate
                // object and not one object overwritten each time.
                acc = new Accounts();
            }
            // When neither query returns rows, the unused empty instance is added, so the report
            // receives one blank row instead of an empty list.
            if (accountsList.Count() == 0)
            {
                accountsList.Add(acc);
            }
            // OrderBy is stable, so rows with the same business type keep their order: accounts
            // from the first query come before unit-account rows.
            return accountsList.OrderBy(cc=>cc.BusinessType).ToList();
        }

        public void init() 
        {
            // The default shift is the first result of a search for shifts with Whether = 1 in the
            // report hotel; if there are none, the box stays empty.
            DataPage<THShift> list= ServiceConnect.HotelConnect.SearchHShiftPage(
                new THShift() { Whether = 1, Hotelcode = Common.CommonEnums.ReportHotelCode },
                new PageUtil(1) { Pagesize = Constants.Pagesize, PageIndex = Constants.PageIndex });
            if (list.List.Count>0)
            {
                ClassNo.Text = list.List.First().No;
            }

            // First() throws when no hotel matches the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void ClassName_Click(object sender, RoutedEventArgs e)
        {
            SelectClass selectUserWin = new SelectClass();
            // ShowDialog blocks until the window closes; an empty shiftNo leaves the current shift
            // number unchanged.
            selectUserWin.ShowDialog();
            if (!string.IsNullOrEmpty(selectUserWin.shiftNo))
            {
                ClassNo.Text = selectUserWin.shiftNo;
            }
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("交班明细表(发生-按项目)",0);
        }
    }
}
