/*
 * Shows a cash summary report in an ActiveReports WPF viewer, filtered either by a date range or
 * by a shift number. One shared YUAccounts object, par, carries the filters: Button_Click and the
 * mode switch set the payment and site in it and then call Load_Reprot. When the report asks for
 * data, OnLocateDataSource copies the dates and the shift number from the controls into fields. It
 * then routes DataSet1 to load_data, which calls the summary service, and DataSet2 to GetDateData,
 * which builds the caption. Unlike the detail view, no cashier filter is set here.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports.Viewer.Wpf;
using MELREVIO.Controls.NotificationShowMessage;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
    public partial class CashSummary : UserControl
    {
        string reportPath = "AR\\CashSummary.rdlx";
        CommReport report = new CommReport();

        string siteName = string.Empty;

        /// <summary>
        /// Mode label compared literally in load_data and GetDateData; it must equal one of the two
        /// list labels.
        /// </summary>
        string name = string.Empty;

        string ShiftNo = string.Empty;

        DateTime _bd = new DateTime();
        DateTime _ed = new DateTime();

        /// <summary>
        /// Starts at today 00:00 through tomorrow 00:00 for the user's hotel; later calls change
        /// this same object instead of creating a new one.
        /// </summary>
        YUAccounts par = new YUAccounts { BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1), HotelCode = User.GetUser().HotelCode };
        public CashSummary()
        {
            InitializeComponent();
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // First() throws InvalidOperationException when no business site comes back.
            siteName = ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel { HotelCode = User.GetUser().HotelCode, IsDelete = 0 }).First().SiteName;
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;
            var _datasource = ServiceConnect.FrontConnect.SearchPayMethodList(new PayMethodModel { HotelCode = User.GetSiteCode().HotelCode });
            // Index 0 is the all-methods entry with a null PayCode, which becomes a null
            // PaymentMethod in Button_Click.
            _datasource.Insert(0, new PayMethodModel { PayCode = null, PayName = "全部" });
            // The null entry passes this filter, because null is unequal to each of the three
            // excluded codes.
            this.paySource.ItemsSource = _datasource.Where(x => x.PayCode != "ZFFS-YSQ" && x.PayCode != "ZFFS-AliCreditIn" && x.PayCode != "ZFFS-CripIn");
            this.paySource.DisplayMemberPath = "PayName";
            this.paySource.SelectedIndex = 0;
            
            var _businessSiteList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness { BusinessCode = User.GetUser().UserId, BusinessType = 1, HotelCode = User.GetUser().HotelCode, State = 1 });
            // A null SiteCode entry at index 0 is the default site choice.
            _businessSiteList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            this.source.ItemsSource = _businessSiteList;
            this.source.DisplayMemberPath = "SiteName";
            this.source.SelectedIndex = 0;

            var _shiftType = new List<ShiftTypeItem>
            { 
                new ShiftTypeItem {Value=0,Name="按时间查询" },
                new ShiftTypeItem { Value=1,Name="按班次查询"}
            };
            this.shiftTypeList.ItemsSource = _shiftType;
            this.shiftTypeList.DisplayMemberPath = "Name";
            this.shiftTypeList.SelectedIndex = 0;
            var selectitem = shiftTypeList.SelectedItem as ShiftTypeItem;
            // Set directly because the first selection replaces no item, and the selection handler
            // ignores that case.
            name = selectitem.Name;
            ContentTips.Visibility = Visibility.Collapsed;

            // Here the first display comes after all lists are bound, but par still holds only the
            // hotel code and the initial range.
            Load_Reprot();
        }

        /// <summary>
        /// 数据加载
        /// </summary>
        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }

        /// <summary>
        /// 加载数据源
        /// </summary>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            // The lambda runs synchronously on the UI thread, so _bd, _ed and ShiftNo are current
            // before load_data or GetDateData reads them.
            Dispatcher.Invoke((Action)
                (() =>
                {
                    //判断是按时间查询还是按班次号查询
                    if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                    {
                        // If either picker is empty, both return to the default one-day range, and
                        // the pickers show it.
                        BeginDate.SelectedDate = DateTime.Now.Date;
                        EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                    }
                    _bd = Convert.ToDateTime(BeginDate.SelectedDate.Value);
                    _ed = Convert.ToDateTime(EndDate.SelectedDate.Value);
                    ShiftNo = ShiftNoBegin.Text.Trim();
                }));
            // DataSet1 gets the summary rows, DataSet2 gets the caption row, and any other request
            // gets null.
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
        private object GetDateData()
        { 
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = _bd;
            model.EndTime = _ed;
            if (name.Equals("按时间查询"))
            {
                // For example, with the default pickers the caption runs from today 00:00:00 to
                // the next day 00:00:00.
                model.TimeAndShiftNo = "起止时间：" + _bd.ToString("yyyy-MM-dd HH:mm:ss")+ "至" + _ed.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (name.Equals("按班次查询"))
            {
                model.TimeAndShiftNo = "班次号：" + ShiftNo;
            }
            list.Add(model);
            return list;
        }
        /// <summary>
        /// 加载具体数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // Exactly one filter is sent: the date range in time mode, the shift number in shift
            // mode.
            if (name.Equals("按时间查询"))
            {
                par.BeginTime = _bd;
                par.EndTime = _ed;
                par.ShiftNoBegin = null;

            }
            else if (name.Equals("按班次查询"))
            {
                par.BeginTime =null;
                par.EndTime = null;
                par.ShiftNoBegin = ShiftNo;
            }
            List<CashReportModel> result = new List<CashReportModel>();
            // A blank shift number in shift mode yields an empty list, and the service is not
            // called.
            if (string.IsNullOrWhiteSpace(ShiftNo) && name.Equals("按班次查询"))
            {
                return result;
            }
            result = ServiceConnect.ReportConnect.SelectCashSummaryForList(par);
            return result;
        }
        //导出excel
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("收银汇总表", 0);
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var selectitem = paySource.SelectedItem as PayMethodModel;
            // The payment filter is copied in both modes.
            par.PaymentMethod = selectitem.PayCode;
            var selectitem2 = shiftTypeList.SelectedItem as ShiftTypeItem;
            if (selectitem2.Name == "按时间查询")
                par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            else if (selectitem2.Name == "按班次查询")
            {
                // Shift mode stops with a warning and no reload while the box is blank; otherwise
                // the site filter is cleared.
                if (string.IsNullOrWhiteSpace(ShiftNoBegin.Text))
                {
                    NotificationShow.ShowWarningBox("请选择班次！");
                    return;
                }
                par.SiteCode = null;
            }
            Load_Reprot();
        }
        /// <summary>
        /// 查询班次号
        /// </summary>
        private void ShiftNoBegin_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new ShiftNoView(false);
            dialog.ShowDialog();
            //按班次号查询
            ShiftNoBegin.Text = dialog._vm.SelectShiftNo;
        }
        private void ListBoxType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Acts only when an earlier item was deselected.
            if (e.RemovedItems.Count > 0)
            {
                var selectitem = shiftTypeList.SelectedItem as ShiftTypeItem;
                if (selectitem.Name == "按时间查询")
                {
                    DateQuery.Visibility = Visibility.Visible;
                    ShiftQuery.Visibility = Visibility.Collapsed;
                    // Clearing the box forces a new shift pick the next time shift mode is used.
                    ShiftNoBegin.Text = null;
                    par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
                    source.Visibility = Visibility.Visible;
                    labsource.Visibility = Visibility.Visible;
                    ContentTips.Visibility = Visibility.Collapsed;
                }
                else if (selectitem.Name == "按班次查询")
                {
                    DateQuery.Visibility = Visibility.Collapsed;
                    ShiftQuery.Visibility = Visibility.Visible;
                    source.Visibility = Visibility.Collapsed;
                    labsource.Visibility = Visibility.Collapsed;
                    ContentTips.Visibility = Visibility.Visible;
                }
                name = selectitem.Name;
                // Reloads with the previous payment value in par, since Button_Click is not run
                // here; the site is taken from the list when time mode returns.
                Load_Reprot();
            }
        }
       
        /// <summary>
        /// Mode list item; only Name is compared, so the label text selects the mode.
        /// </summary>
        public class ShiftTypeItem
        {
            public int? Value { get; set; }
            public string Name { get; set; }
        }

    }
}
