/*
 * Shows the unit charge-to-account detail report. Field initializers run before the constructor,
 * so the UnitInPara field par already holds the hotel and default range when the constructor
 * copies them into the date pickers and fills the dropdowns. Every dropdown starts with a "全部"
 * entry that clears its filter. The selection handlers write filters straight into par, which
 * load_data sends to the server for DataSet1. DataSet2 returns the single date range read from the
 * pickers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Telerik.Windows.Controls;
using System.Data;
using ALMERO.SvcModel.User;
using Common;
using MELREVIO.Server.Models.User;

namespace Reports.View
{
    /// <summary>
    /// 单位挂账明细表
    /// </summary>
    public partial class UnitGuaDetailReport : UserControl
    {
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        readonly string reportPath = @"Reports\AR\UnitGuaDetailThirdRpt.rdlx";

        string hotelName = string.Empty;
        DateTime _bd;
        DateTime _ed;
        string sourceStr = string.Empty;
        /// <summary>
        /// 挂账明细表(独立版)
        /// </summary>
        public UnitGuaDetailReport()
        {
            InitializeComponent();

            // The callback is attached before Load_Reprot at the end of the constructor so that
            // the first render can get its data.
            this.crp.OnLoadData += new ALMERO.Common.Report.LoadDataDelegate(this.OnLocateDataSource);

            hotelName = ServiceConnect.HotelConnect
                .SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;

            BeginDate.DateTimeText = par.StartTime.ToString();
            EndDate.DateTimeText = par.EndTime.ToString();
            //发生人下拉框
            var salesMans = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { HotelCode = User.GetHotel().HotelCode });
            // Only users whose Salesman flag is 1 are offered; each item's Value is the user's
            // UserId.
            var d = salesMans.Where(p => p.Salesman == 1);
            // The handler tests the Text "全部", not the null Value, to clear par.SalesMan.
            rcb_salesman.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = null });
            foreach (var m in d)
            {
                rcb_salesman.Items.Add(new ComboBoxItem { Text = m.Name, Value = m.UserId });
            }
            rcb_salesman.SelectedIndex = 0;
            //是否结算服务员下拉框
            List<ComboBoxItem> isSettles = new List<ComboBoxItem>()
            {
                new ComboBoxItem(){Text="全部",Value=null},
                new ComboBoxItem(){Text="已结",Value=1},
                new ComboBoxItem(){Text="未结",Value=0}
            };
            // The Value of 1 or 0 is converted to int by the selection handler; the "全部" entry
            // sets IsSettle to null.
            rcb_issettle.ItemsSource = isSettles;
            rcb_issettle.SelectedIndex = 0;

            InitUnitSource();
            InitClassify();
            Load_Reprot();
        }

        /// <summary>
        /// Loads the classifications whose SubjectType is Constants.DWLX, adding copies, then puts
        /// a "全部" entry with a null TypeCode first, so selecting it clears par.ClassifyCode.
        /// </summary>
        private void InitClassify()
        {
            rcb_classify.Items.Clear();
            var dwClass = new YUSubjectionClassify();
            dwClass.SubjectType = Constants.DWLX;
            foreach(var fy in ServiceConnect.UserConnect.SearchYUSubjectionClassifyList(dwClass, false))
            {
                rcb_classify.Items.Add(fy.Copy());
            }
            rcb_classify.Items.Insert(0, new YUSubjectionClassify { TypeCode = null, TypeName = "全部" });
            rcb_classify.SelectedIndex = 0;
        }
        /// <summary>
        /// Lists the companies from the third-party authorization search, then inserts "全部" at 0
        /// and "客房" at 1, so both fixed entries come before the companies.
        /// </summary>
        private void InitUnitSource()
        {
            AuthorSourceList.Items.Clear();
            foreach (var th in ServiceConnect.HotelConnect.SearchTHAuthorizationThird(new THAuthorizationThird()))
            {
                ComboBoxItem item = new ComboBoxItem { Text = th.Companyname, Value = th.Code };
                AuthorSourceList.Items.Add(item);
            }
            AuthorSourceList.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = "全部" });
            AuthorSourceList.Items.Insert(1, new ComboBoxItem { Text = "客房", Value = "客房" });
            AuthorSourceList.SelectedIndex = 0;
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer,reportPath, hotelName);
        }

        /// <summary>
        /// 数据源
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // These defaults are overwritten in the dispatcher block below; they only apply until
            // it runs.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            this.Dispatcher.Invoke(new Action(() =>
            {
                // If either picker is empty, both are reset to today through tomorrow, and the
                // controls themselves show the reset values.
                if (!BeginDate.SelectedValue.HasValue || !EndDate.SelectedValue.HasValue)
                {
                    BeginDate.SelectedValue = DateTime.Now.Date;
                    EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);
            }));
            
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
        /// 日期范围
        /// </summary>
        /// <returns></returns>
        object GetDateData()
        {
            // Returns a one-element list so that DataSet2 has exactly one row holding the range.
            var dates = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = _bd;
            model.EndTime = _ed;
            dates.Add(model);
            return dates;
        }
        object load_data()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // The unit name text is copied into CustomAcc at load time on the UI thread, and
                // SiteCode is set equal to HotelCode before each query.
                par.CustomAcc = rtb_unitname.Text;
                par.SiteCode= par.HotelCode;
            }));
            var list = ServiceConnect.HotelConnect.SelectUnitGuaDetail(par);

            // Choosing "客房" sets UnitSource to null, so the server returns every source; this
            // client-side filter keeps only the rows whose Source is "客房".
            if (sourceStr == "客房")
            {
                list = list.Where(x => x.Source == "客房").ToArray();
            }

            return list;
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToDateTime returns DateTime.MinValue for null text and throws on text it
            // cannot parse.
            par.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            par.EndTime = Convert.ToDateTime(EndDate.DateTimeText);
        }

        /// <summary>
        /// For example, on the 15th of a month the default range runs from the 1st at 00:00 to the
        /// 16th at 00:00, because today plus 24 hours is midnight at the end of today.
        /// </summary>
        UnitInPara par = new UnitInPara
        {
            HotelCode = User.GetHotel().HotelCode,
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddHours(24),
        };

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("单位挂账明细表",0);
        }

        private void AuthorSourceList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem isSettle = (sender as RadComboBox).SelectedItem as ComboBoxItem;

            // Kept so that load_data can apply the "客房" filter, which has no matching server-side
            // value.
            sourceStr = isSettle.Text;

            // Both fixed entries clear the server filter; any other choice passes the company
            // name, not its Code, as UnitSource.
            if (isSettle.Text.Equals("全部") 
                || isSettle.Text.Equals("客房"))
            {
                par.UnitSource = null;
            }
            else
            {
                par.UnitSource = isSettle.Text;
            }
        }

        private void tb_salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as RadComboBox).SelectedItem as ComboBoxItem;

            if (item.Text.Equals("全部"))
            {
                par.SalesMan = null;
            }
            else
            {
                // Value holds the selected user's UserId, which is stored as a string.
                par.SalesMan = item.Value.ToString();
            }
        }

        private void tb_issettle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem isSettle = (sender as RadComboBox).SelectedItem as ComboBoxItem;

            if (isSettle.Text.Equals("全部"))
            {
                par.IsSettle = null;
            }
            else
            {
                par.IsSettle = Convert.ToInt32(isSettle.Value);
            }
        }

        private void rtb_unitname_SelectionChanged(object sender, RoutedEventArgs e)
        {
            par.UnitName = rtb_unitname.Text;
        }

        private void rcb_classify_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var fy = (rcb_classify.SelectedItem as YUSubjectionClassify);
            // The "全部" entry has a null TypeCode, so choosing it clears the classification filter.
            par.ClassifyCode = fy.TypeCode;
        }
    }
}
