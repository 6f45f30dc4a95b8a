/*
 * Shows a member consumption ranking for a date range, a top-N size and an optional salesman, with
 * drill-down into detail subreports. All filters live in the shared PAR object: the picker and
 * combo handlers update it, and every data request sends it to the member service. The constructor
 * fills the salesman list, shows the defaults in the pickers and displays the report; the query
 * and top-N buttons redisplay. A hyperlink click stores the member number and type in fields that
 * SearchReportDataDetails copies into PAR, then opens a child report dialog that uses the same
 * data callback.
 */
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Member;
using Reports.ReportCommon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// 会员消费排行表
    /// </summary>
    public partial class MemberConsumptionRanking : UserControl
    {
        string hotelName = string.Empty;
        CommReport crp = new CommReport();
        string reportPath = "Reports\\AR\\MemberConsumptionRanking.rdlx";
        /// <summary>
        /// Defaults cover the first day of the current month at midnight through 23:59:59 today,
        /// top 20; run on the 15th, that is the 1st 00:00:00 to the 15th 23:59:59.
        /// </summary>
        ReportInPutPar PAR = new ReportInPutPar
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1),
            TopNum = 20,
            HotelCode = Common.CommonEnums.ReportHotelCode
        };
        /// <summary>
        /// 构造函数实例化
        /// </summary>
        public MemberConsumptionRanking()
        {
            InitializeComponent();

            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            crp.OnLoadData += crp_OnLoadData;
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            // The pickers show PAR's defaults, so the first report matches what the user sees.
            this.StartDate.DateTimeText = PAR.StartTime.ToString();
            this.EndDate.DateTimeText = PAR.EndTime.ToString();
            // The "全部" entry sits at index 0 ahead of the salesmen added below, and
            // tb_salesman_SelectionChanged maps it to a null SalesMan.
            this.rcb_salesman.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = null });

            // Only users whose Salesman flag is 1 are listed, taken from the logged-in user's
            // hotel rather than the report hotel code.
            var result = ServiceConnect.WareHouseConnect.SearchHUser(new THUser()
            {
                HotelCode = Common.User.GetHotel().HotelCode
            }).Where(p => p.Salesman == 1);

            foreach (var obj in result)
            {
                this.rcb_salesman.Items.Add(new ComboBoxItem()
                {
                    Text = obj.Name,
                    Value = obj.UserId
                });
            }
            this.rcb_salesman.SelectedIndex = 0;

            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 is the ranking, DataSet2 the current filters and ChildDataSet1 the
            // drill-down details; any other dataset gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "ChildDataSet1")
            {
                return load_dataDetails();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Supplies detail rows when a viewer asks for its data through LocateDataSource, using the
        /// same member and type as the callback path.
        /// </summary>
        private void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            args.Data = load_dataDetails();
        }


        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            return SearchReportData();
        }

        private object GetDateData()
        {
            // PAR is wrapped in a one-row list, so the layout can read the current filter values
            // as a dataset.
            List<ReportInPutPar> data = new List<ReportInPutPar>();
            data.Add(PAR);
            return data;
        }

        /// <summary>
        /// 绑定子报表数据
        /// </summary>
        /// <returns></returns>
        private object load_dataDetails()
        {
            return SearchReportDataDetails();
        }

        /// <summary>
        /// 查询明细
        /// </summary>
        /// <returns>结果列表</returns>
        public List<MELREVIO.Server.NewModel.Member.MemberConsumptionRanking> SearchReportData()
        {
            var result = ServiceConnect.MemberConnect.QueryMemberConsumptionRanking(PAR);
            return result.ToList();
        }

        /// <summary>
        /// 查询子报表
        /// </summary>
        /// <returns>结果列表</returns>
        public List<MemberConsumptionRankingDetails> SearchReportDataDetails()
        {
            // The hyperlink fields are copied into the shared PAR, so they also stay set on PAR
            // for later ranking queries.
            PAR.MemberArchivesNo = MEMBERARCHIVESNO;
            // The type is turned into a business type prefix; see GetBusinessType.
            PAR.BusinessType = GetBusinessType(TYPEMONEY);
            var result = ServiceConnect.MemberConnect.QueryMemberConsumptionRankingDetails(PAR);
            return result.ToList();
        }


        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        private void RadButton_TopNum_Click(object sender, RoutedEventArgs e)
        {
            // The button's label is the row count; a button labelled 50 sets TopNum to 50, and a
            // non-numeric label throws FormatException.
            int topNum = Convert.ToInt32((sender as Button).Content.ToString());
            PAR.TopNum = topNum;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }


        private void StartDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The picker text is parsed as it stands, so the start keeps whatever time the text
            // carries.
            PAR.StartTime = Convert.ToDateTime(StartDate.DateTimeText);
        }
        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The picker text holds the day only, so EndTime is set to 23:59:59 of that day, like
            // the default end of day.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            // Each click gets its own CommReport wired to the same callback, so its dataset
            // requests read PAR and the fields set below.
            CommReport crpDetails = new CommReport();
            crpDetails.OnLoadData += crp_OnLoadData;
            // The link must carry MemberArchivesNo, type and ChildrenReportName; a missing key
            // yields null, and ToString then throws NullReferenceException.
            Hashtable ht = CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());

            MEMBERARCHIVESNO = ht["MemberArchivesNo"].ToString();
            TYPEMONEY = ht["type"].ToString();

            // This local reportPath names the child layout and hides the main report's field
            // within this method.
            string reportPath = "Reports\\AR\\" + ht["ChildrenReportName"].ToString() + ".rdlx";
            var cldRptForm = new ALMERO.Common.Report.ChildrenRpt();

            crpDetails.DisplayReport(cldRptForm.GetReportViewer(), reportPath, "");
            cldRptForm.SetImportBtn(crpDetails.RetPage());

            // Marking the event handled keeps the viewer from doing its own navigation for the
            // link.
            e.Handled = true;
            cldRptForm.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the child window closes; the main window owns it, so the
            // dialog stays above it.
            cldRptForm.ShowDialog();
        }

        /// <summary>
        /// 导出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员消费排行表");
        }

        /// <summary>
        /// These fields hold the member number and type of the last clicked link and stay empty
        /// until the first click.
        /// </summary>
        string MEMBERARCHIVESNO = "";
        string TYPEMONEY = "";

        /// <summary>
        /// 消费类型
        /// </summary>
        /// <param name="TYPEMONEY"></param>
        /// <returns></returns>
        private string GetBusinessType(string TYPEMONEY)
        {
            // Only the exact text "ff" gives "YW-SR-FF-"; any other value, including empty, gives
            // "YW-SR-XF-".
            if (TYPEMONEY == "ff")
            { return "YW-SR-FF-"; }
            else
            { return "YW-SR-XF-"; }
        }

        private void tb_salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender is the salesman RadComboBox; its items are the ComboBoxItem entries added
            // in the constructor.
            ComboBoxItem selectedItem = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;

            // Checks the selected item's display text rather than the null Value of the "全部" item.
            if (selectedItem.Text.Equals("全部"))
            {
                PAR.SalesMan = null;
            }
            else
            {
                // A salesman entry's Value is the user's UserId, passed to the service as text.
                PAR.SalesMan = selectedItem.Value.ToString();
            }
        }
    }
}
