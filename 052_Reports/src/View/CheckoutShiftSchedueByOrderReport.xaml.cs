/*
 * Builds a shift handover detail report for one shift and fills its two data sets from hotel
 * service queries. The constructor calls init to pick a default shift number and the hotel name,
 * then asks the shared CommReport to display the report. CommReport calls back through OnLoadData
 * for each data set, and OnLocateDataSource routes DataSet1 to the shift record and DataSet2 to
 * the account lines. The classNo field is shared state: each callback copies it from the ClassNo
 * text box, and both queries filter on it. The shift picker and the load button change that box
 * and redraw the report.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ALMERO.Common.Report;
using Common;
using Microsoft.Practices.Prism.Regions;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;
using System.Printing;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using Reports.View;

namespace Reports.View
{
    /// <summary>
    /// 交班明细表-按订单
    /// </summary>
    public partial class CheckoutShiftSchedueByOrderReport : UserControl
    {
        /// <summary>
        /// Report helper that draws the report into ReportViewer and raises OnLoadData whenever the
        /// report needs data for one of its data sets.
        /// </summary>
        CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\CheckoutShiftSchedueByOrderRpt.rdlx";
        private string hotelName = string.Empty;
        /// <summary>
        /// Shift number used by both queries. OnLocateDataSource refreshes it from the text box
        /// before each data set is loaded.
        /// </summary>
        private string classNo = string.Empty;

        public CheckoutShiftSchedueByOrderReport()
        {
            InitializeComponent();
            // The handler is attached before the first DisplayReport so that the report's data
            // requests during that first draw reach OnLocateDataSource.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // init must run before DisplayReport, because it sets the hotel name passed as the
            // title and the default shift number the queries read.
            init();
            crp.DisplayReport(ReportViewer, reportPath, hotelName,null);
        }

        #region = 报表设置
        /// <summary>
        /// 报表数据定位
        /// </summary>
        /// <returns></returns>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // WPF controls may only be read on the thread that owns them, so the text box value is
            // fetched through the Dispatcher rather than read directly in the callback.
            this.Dispatcher.Invoke(
            new Action(
            delegate
            {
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
            // Any data source or data set name other than the two handled above gets no data.
            return null;
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        object load_data()
        {
            THShift model = new THShift()
            {
                No = classNo,
                Hotelcode = CommonEnums.ReportHotelCode
            };
            PageUtil util = new PageUtil(1)
            {
                Pagesize = Common.Constants.Pagesize,
                PageIndex = Common.Constants.PageIndex
            };
            // The shift page's List is copied to a List so the report receives a concrete
            // collection.
            return ServiceConnect.HotelConnect.SearchHShiftPage(model, util).List.ToList();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        object load_data_set2()
        {
            List<Model.HotelModels.Accounts> list = ServiceConnect.HotelConnect.SearchBusinessChildrenRpt(new THAccounts()
            {
                HotelCode = CommonEnums.ReportHotelCode,
                ClassNo = classNo
            }).ToList();

            // Adds the shift's account lines of the single business type given here, filtered on
            // the same hotel code and shift number, to the business rows fetched above.
            List<THUnitAccount> tuba = ServiceConnect.HotelConnect.SearchHUnitAccountForShift(new THUnitAccount()
            {
                HotelCode = CommonEnums.ReportHotelCode,
                ClassNo = classNo,
                BusinessType = "YW-CZ-SR",
                SiteCode = CommonEnums.ReportHotelCode
            }).ToList();

            // Reusable row holder. Each pass copies one unit account into it and then swaps in a
            // fresh instance, so the rows already added are not overwritten.
            Model.HotelModels.Accounts uba = new Model.HotelModels.Accounts() { BusinessType = string.Empty, Money = 0M };
            foreach (var o in tuba)
            {
                uba.No = o.OrderNo;
                uba.Id = o.Id;
                uba.BusinessName = o.BusinessDetail;
                uba.BusinessType = o.BusinessType;
                uba.Name = o.CardNo;
                uba.Money = o.Money;
                uba.BusinessDetail = o.BusinessDetail;
                uba.ConsumeTime = o.Time;
                list.Add(uba);
                uba = new Model.HotelModels.Accounts();
            }
            // The list is empty only when both queries returned nothing, and in that case tuba was
            // empty too. uba is then still the first holder, with an empty BusinessType and zero
            // Money, so the report gets one blank row instead of none.
            if (list.Count() == 0)
            {
                list.Add(uba);
            }
            return list;
        }

        public void init()
        {
            // Looks up shifts flagged with Whether = 1 for the report hotel. When any are found,
            // the first one's number becomes the default in the ClassNo box, and otherwise the box
            // keeps its current text.
            var shiftPage = ServiceConnect.HotelConnect.SearchHShiftPage(
            new THShift
            {
                Whether = 1,
                Hotelcode = CommonEnums.ReportHotelCode
            },
            new PageUtil(1)
            {
                Pagesize = Common.Constants.Pagesize,
                PageIndex = Common.Constants.PageIndex
            });
            if (shiftPage.List.Count > 0)
            {
                ClassNo.Text = shiftPage.List.First().No;
            }
            // First() throws when the hotel search returns no match, which makes the constructor
            // fail.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
        }
        #endregion

        /// <summary>
        /// 加载报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // A redraw triggers the data callbacks again, so they read the shift number currently
            // in the text box.
            crp.DisplayReport(ReportViewer, reportPath, hotelName,null);
        }

        /// <summary>
        /// 班次
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClassName_Click(object sender, RoutedEventArgs e)
        {
            SelectClass select = new SelectClass();
            // ShowDialog blocks until the picker closes. An empty or null shiftNo, such as when
            // the picker was closed without a choice, leaves the current shift number unchanged.
            select.ShowDialog();
            if (!string.IsNullOrEmpty(select.shiftNo))
            {
                this.ClassNo.Text = select.shiftNo;
            }
        }

        /// <summary>
        /// 另存为Excel表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the report currently displayed by crp under the given sheet title.
            crp.ExprtOut("交班明细表(发生-按订单)", 0);
        }
    }
}
