/*
 * Shows the salesman unit sales detail report for a date range and filters held in one
 * ReportInPutPar. The constructor sets the range from the first day of this month to the end of
 * today and fills the classification list. It then picks the custom or standard layout from a
 * configuration check and displays it right away. Each filter control writes straight into PAR
 * when it changes, and the query button also copies the salesman panel into PAR before
 * redisplaying. CommReport then asks crp_OnLoadData for DataSet1 rows taken from PAR and for a
 * DataSet2 row that carries the range and the hotel name.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ALMERO.Common.Report;
using ALMERO.SvcModel.User;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;

namespace Reports.View
{
    /// <summary>
    /// 销售员单位业绩明细表
    /// </summary>
    public partial class UnitSalesDetailReport : UserControl
    {
        private CommReport crp;
        private string hotelName;
        private ReportInPutPar PAR;
        /// <summary>
        /// Chooses between the two .rdlx layouts, both at start-up and on each query.
        /// </summary>
        private bool IsCustom;

        public UnitSalesDetailReport()
        {
            crp= new CommReport();
            hotelName = string.Empty;
            // EndTime is tomorrow minus one second, which is 23:59:59 today, so every record from
            // today falls inside the range.
            PAR = new ReportInPutPar()
            {
                StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
                EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
            }; 

            InitializeComponent();

            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);

            this.hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            BeginDate.DateTimeText = "" + PAR.StartTime;
            EndDate.DateTimeText = "" + PAR.EndTime;

            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            InitClassify();

            // The layout choice is read once per control instance; later queries reuse IsCustom.
            if (ServiceConnect.HotelConnect.ChkCustomizedConfig("ReceptionRpt"))
            {
                IsCustom = true;
            }

            if (IsCustom==true)
            {
                crp.DisplayReport(ReportViewer, @"Reports\AR\CustomUnitSalesDetailRpt.rdlx", this.hotelName);
            }
            else
            {
                crp.DisplayReport(ReportViewer, @"Reports\AR\UnitSalesDetailRpt.rdlx", this.hotelName);
            }
            // The salesman panel is filled here and read back only when RadButton_Click calls
            // SetPar.
            ReportCommon.SalesComm.SetSalesWrapPanel(wp1);
        }

        private void InitClassify()
        {
            this.rcb_classify.Items.Clear();

            YUSubjectionClassify par = new YUSubjectionClassify()
            {
                SubjectType = Common.Constants.DWLX
            };
            var list = ServiceConnect.UserConnect.SearchYUSubjectionClassifyList(par, false);


            foreach (YUSubjectionClassify item in list)
            {
                // Each classification is copied before it is added to the list.
                var itemBox = item.Copy<YUSubjectionClassify>();
                this.rcb_classify.Items.Add(itemBox);
            }
            // "全部" has a null TypeCode, so choosing it clears ClassifyCode and removes the
            // classification filter.
            this.rcb_classify.Items.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            this.rcb_classify.SelectedIndex = 0;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Copies the panel's selection into PAR before the layout asks for data.
            ReportCommon.SalesComm.SetPar(wp1, PAR);
            if (IsCustom == true)
            {
                crp.DisplayReport(ReportViewer, @"Reports\AR\CustomUnitSalesDetailRpt.rdlx", this.hotelName);
            }
            else
            {
                crp.DisplayReport(ReportViewer, @"Reports\AR\UnitSalesDetailRpt.rdlx", this.hotelName);
            }
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 holds the detail rows and DataSet2 the printed range; any other data set
            // gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return this.load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private object load_data()
        {
            return ServiceConnect.HotelConnect.SelectUnitSalesDetailReport(PAR);
        }
        private object GetDateData()
        {
            var dm = new List<ReportDateModel>();
            // Uses .Value, so StartTime and EndTime must stay non-null; the constructor and the
            // pickers always set them.
            dm.Add(new ReportDateModel { StartTime = PAR.StartTime.Value, EndTime = PAR.EndTime.Value,HotelName = hotelName });
            return dm;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("销售员--单位业绩明细表");
        }
        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any picked time becomes that day's 23:59:59, as in the constructor, so the whole end
            // day is included.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var itembox = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            // A null Value clears the salesman filter instead of leaving the previous value in
            // place.
            if (itembox.Value != null)
                PAR.Creater = itembox.Value.ToString();
            else
                PAR.Creater = null;

        }

        private void rtb_unitname_SelectionChanged(object sender, RoutedEventArgs e)
        {
            PAR.UnitName = this.rtb_unitname.Text;
        }

        private void rcb_classify_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected classification's TypeCode becomes the filter, and the "全部" entry sets
            // it to null.
            PAR.ClassifyCode = ((sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as YUSubjectionClassify).TypeCode;
        }
    }
}
