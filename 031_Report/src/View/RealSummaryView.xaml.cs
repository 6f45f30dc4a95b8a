/*
 * Shows a cashier summary report with one row per payment method, filtered either by a date range
 * and site or by a single shift number. The constructor hooks the report's data-load callback,
 * fills the site and query-mode lists, and renders. Each render calls OnLocateDataSource, which
 * copies the date pickers and shift text into fields on the UI thread before load_data or
 * GetDateData read them. The shared par object carries site, time and shift filters from the click
 * handlers into load_data. Clicking a report hyperlink fetches detail rows into result, and
 * getDataSource hands them to the child report it opens.
 */
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using Microsoft.Win32;
using MahApps.Metro.Controls;
using ALMERO.Common;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Security.Cryptography;
using System.Collections.ObjectModel;
using ALMERO.Common.Report;
using MELREVIO.Controls.NotificationShowMessage;

namespace Report.View
{
    /// <summary>
    /// RealSummaryView.xaml 的交互逻辑
    /// </summary>
    public partial class RealSummaryView : UserControl
    {
        string reportPath = System.IO.Path.Combine("AR", "RealSummary.rdlx");
        CommReport report = new CommReport();
        string siteName = string.Empty;
        string name = string.Empty;
        string ShiftNo = string.Empty;
        private DateTime _bd;
        private DateTime _ed;
        List<CashReportModel> result = new List<CashReportModel>();

        /// <summary>
        /// Starts as today's midnight to the next midnight for the current user's hotel; the same
        /// instance is reused and changed by every later query.
        /// </summary>
        YUAccounts par = new YUAccounts() { BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), EndTime = DateTime.Now.Date.AddDays(1), HotelCode = ALMERO.Common.User.GetUser().HotelCode };
        string childrenRptName = string.Empty;
        public RealSummaryView()
        {
            InitializeComponent();
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // First() throws if the service returns no site for the hotel; the site name is passed
            // on to every DisplayReport call.
            siteName = ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel() { HotelCode = ALMERO.Common.User.GetUser().HotelCode, IsDelete = 0 }).First().SiteName;

            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;

            //yusubjectionbusiness
            ObservableCollection<YUSubjectionBusiness> mp = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness() { BusinessCode = ALMERO.Common.User.GetUser().UserId, BusinessType = 1, HotelCode = ALMERO.Common.User.GetUser().HotelCode, State = 1 });
            // The extra "全部" entry at index 0 has a null SiteCode, so choosing it puts null into
            // par.SiteCode.
            mp.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = mp;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;

            // 下拉列表框
            List<ShiftTypeItem> items = new List<ShiftTypeItem>() { new ShiftTypeItem { Value = 0, Name = "按时间查询" }, new ShiftTypeItem { Value = 1, Name = "按班次查询" } };
            shiftTypeList.ItemsSource = items;
            shiftTypeList.DisplayMemberPath = "Name";
            shiftTypeList.SelectedIndex = 0;
            ShiftTypeItem item = shiftTypeList.SelectedItem as ShiftTypeItem;

            name = item.Name;

            // Hidden at start because time mode is the default selection.
            ContentTips.Visibility = Visibility.Hidden;

            Load_Reprot();
        }

        public class ShiftTypeItem
        {
            public int? Value { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName, null);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            // Dispatcher.Invoke runs the delegate synchronously on the controls' thread, so the
            // pickers can be read even when the callback runs on another thread.
            Dispatcher.Invoke((Action)(() =>
            {
                // If either picker is empty, both are reset to today and tomorrow, so _bd and _ed
                // always get values.
                if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedDate.Value);
                _ed = Convert.ToDateTime(EndDate.SelectedDate.Value);
                ShiftNo = ShiftNoBegin.Text.Trim();
            }));
            // DataSet1 gets the payment rows, DataSet2 the single header row; any other data set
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
            ReportDateModel DtData = new ReportDateModel();
            DtData.StartTime = _bd;
            DtData.EndTime = _ed;
            // For example, time mode with 2024-05-01 00:00:00 to 2024-05-02 00:00:00 gives
            // "起止时间：2024-05-01 00:00:00至2024-05-02 00:00:00"; if name matches neither mode the
            // text stays unset.
            if (name.Equals("按时间查询"))
            {
                DtData.TimeAndShiftNo = "起止时间：" + _bd.ToString("yyyy-MM-dd HH:mm:ss") + "至" + _ed.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (name.Equals("按班次查询"))
            {
                DtData.TimeAndShiftNo = "班次号：" + ShiftNo;
            }
            list.Add(DtData);

            return list;
        }

        /// <summary>
        /// 加载报表数据
        /// </summary> 
        private object load_data()
        {
            // Each mode clears the other mode's filter so the service gets either times or a shift
            // number; par.SiteCode is set by the click and selection handlers, not here.
            if (name.Equals("按时间查询"))
            {
                par.BeginTime = _bd;
                par.EndTime = _ed;
                par.ShiftNoBegin = null;
            }
            else if (name.Equals("按班次查询"))
            {
                par.BeginTime = null;
                par.EndTime = null;
                par.ShiftNoBegin = ShiftNo;
            }

            //0:现金1:银行卡2:会员卡3:微信4:支付宝5:挂房账6:挂账7:其他收款
            List<CashReportModel> retultment = new List<CashReportModel>(){
                new CashReportModel { PayName = "现金", Acccount = 0, Money = 0,PayCode="ZFFS-XJ"},
                new CashReportModel { PayName = "银行卡", Acccount = 0, Money = 0,PayCode="ZFFS-YHK"},
                new CashReportModel { PayName = "会员卡", Acccount = 0, Money = 0,PayCode="ZFFS-HYK"},
                new CashReportModel { PayName = "微信", Acccount = 0, Money = 0,PayCode="ZFFS-WXinPay"},
                new CashReportModel { PayName = "支付宝", Acccount = 0, Money = 0,PayCode="ZFFS-AliPay"},
                new CashReportModel { PayName = "挂房账", Acccount = 0, Money = 0,PayCode="ZFFS-GFF"},
                new CashReportModel { PayName = "挂账", Acccount = 0, Money = 0,PayCode="ZFFS-DWGZ"},
                new CashReportModel { PayName = "其他收款", Acccount = 0, Money = 0,PayCode="ZFFS-QT"},
            };

            //日结收银汇总查询使用后端，不查询前端数据库；统一从Svc层查询
            if (string.IsNullOrWhiteSpace(ShiftNo) && name.Equals("按班次查询"))
            {
                return retultment;
            }
            List<CashReportModel> list = ServiceConnect.ReportConnect.SelectCashSummaryForList(par);
            // Each service row is added into the template row with the same PayCode, nulls
            // counting as 0; rows whose PayCode is not in the template are not shown. For example,
            // two ZFFS-XJ rows with Money 10 and 5 give cash a total of 15.
            foreach (CashReportModel rm in retultment)
            {
                foreach (CashReportModel crm in list)
                {
                    if (rm.PayCode == crm.PayCode)
                    {
                        rm.Acccount = rm.Acccount + (crm.Acccount == null ? 0 : crm.Acccount);
                        rm.Money = rm.Money + (crm.Money == null ? 0 : crm.Money);
                    }
                }
            }
            return retultment;
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("收银汇总表", 0);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The site filter applies only in time mode; shift mode clears it and requires a shift
            // number before rendering.
            ShiftTypeItem item = shiftTypeList.SelectedItem as ShiftTypeItem;
            if (item.Name == "按时间查询")
            {
                par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            }
            else if (item.Name == "按班次查询")
            {
                if (string.IsNullOrWhiteSpace(ShiftNoBegin.Text))
                {
                    NotificationShow.ShowWarningBox("请选择班次！");
                    return;
                }
                par.SiteCode = null;
            }
            Load_Reprot();
        }

        //选择开始班次
        private void ShiftNoBegin_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is modal; once it closes, whatever SelectShiftNo holds replaces the text,
            // and Save_Click sets it only when a row was chosen.
            ShiftNoView sn = new Report.View.ShiftNoView(false);
            sn.ShowDialog();
            ShiftNoBegin.Text = sn._vm.SelectShiftNo;
        }

        private void ListBoxType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips selections that deselect nothing, such as the first one set in the
            // constructor, so that one does not trigger a second render.
            if (e.RemovedItems.Count > 0)
            {
                ShiftTypeItem item = shiftTypeList.SelectedItem as ShiftTypeItem;
                if (item.Name == "按时间查询")
                {
                    DateQuery.Visibility = System.Windows.Visibility.Visible;
                    ShiftQuery.Visibility = System.Windows.Visibility.Collapsed;
                    // Leaving shift mode clears the shift number so it is not used later.
                    ShiftNoBegin.Text = null;
                    par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
                    source.Visibility = Visibility.Visible;
                    labsource.Visibility = Visibility.Visible;
                    ContentTips.Visibility = System.Windows.Visibility.Collapsed;
                }
                else if (item.Name == "按班次查询")
                {
                    DateQuery.Visibility = System.Windows.Visibility.Collapsed;
                    ShiftQuery.Visibility = System.Windows.Visibility.Visible;
                    source.Visibility = Visibility.Collapsed;
                    labsource.Visibility = Visibility.Collapsed;
                    ContentTips.Visibility = System.Windows.Visibility.Visible;
                }

                // name switches the mode read by load_data and GetDateData, and the report is
                // rendered again right away.
                name = item.Name;
                Load_Reprot();
            }
        }

        /// <summary>
        /// 超链接参数解析
        /// </summary>
        /// <param name="hyperLink"></param>
        /// <returns></returns>
        public Dictionary<object, object> HyperLinkToDictionary(string hyperLink)
        {
            Dictionary<object, object> dic = new Dictionary<object, object>();
            // Expects "key=value" pairs joined by '&', e.g.
            // "ChildrenReportName=RealDetailSummary&PayCode=ZFFS-XJ" gives two entries; a pair
            // without '=' throws IndexOutOfRangeException, a repeated key throws
            // ArgumentException, and text after a second '=' is dropped.
            string[] paraSetting = hyperLink.Split('&');
            foreach (string setting in paraSetting)
            {
                string[] keyValue = setting.Split('=');
                dic.Add(keyValue[0], keyValue[1]);
            }
            return dic;
        }

        //报表超链接触发，加载子报表
        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            string link = e.HyperLink.ToString();
            if (String.IsNullOrEmpty(link))
            { return; }
            Dictionary<object, object> paraDict = HyperLinkToDictionary(link);
            // The link must carry ChildrenReportName, otherwise the indexer throws
            // KeyNotFoundException.
            childrenRptName = paraDict["ChildrenReportName"].ToString();
            var rptPath = new System.IO.FileInfo(AppDomain.CurrentDomain.BaseDirectory + Path.Combine("AR", childrenRptName + ".rdlx"));
            var report = new PageReport(rptPath);
            var document = new PageDocument(report);
            document.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);

            // Each child report parameter whose name appears in the link gets that link value
            // added as a default value.
            for (int i = 0; i < report.Report.ReportParameters.Count; i++)
            {
                string paraName = report.Report.ReportParameters[i].Name;
                if (paraDict.ContainsKey(paraName))
                {
                    report.Report.ReportParameters[i].DefaultValue.Values.Add(paraDict[paraName].ToString());
                }
            }
            e.Handled = true;

            // For any child report other than RealDetailSummary, result stays empty, so the
            // warning branch below runs and no window opens.
            result.Clear();
            if ("RealDetailSummary".Equals(childrenRptName))
            {
                // This local par hides the field, so fetching details leaves the summary filters
                // unchanged; it reads the pickers directly, not _bd and _ed.
                YUAccounts par = new YUAccounts();
                if (name.Equals("按时间查询"))
                {
                    par.BeginTime = BeginDate.SelectedDate;
                    par.EndTime = EndDate.SelectedDate;
                    par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
                }
                else if (name.Equals("按班次查询"))
                {
                    par.BeginTime = null;
                    par.EndTime = null;
                    if (string.IsNullOrWhiteSpace(ShiftNoBegin.Text))
                    {
                        NotificationShow.ShowWarningBox("请选择班次！");
                        return;
                    }
                    par.ShiftNoBegin = ShiftNoBegin.Text;
                    par.SiteCode = null;
                }

                // PayCode from the link limits the details to the payment method whose row was
                // clicked.
                par.PaymentMethod = paraDict["PayCode"].ToString();
                par.HotelCode = ALMERO.Common.User.GetUser().HotelCode;
                result = ServiceConnect.ReportConnect.SelectCashDetailForList(par);

            }
            if (result.Count > 0)
            {
                // The child window is modal and owned by the main window; its data comes from
                // getDataSource, which hands over the result just loaded.
                Window win = new ChildrenRpt(document, 1.2f);
                win.Owner = Application.Current.MainWindow;
                win.ShowDialog();
            }
            else
            {
                NotificationShow.ShowWarningBox("无数据查看！");
            }

        }

        /// <summary>
        /// Every data source the RealDetailSummary child asks for receives the same result list.
        /// </summary>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            if ("RealDetailSummary".Equals(childrenRptName))
            {
                args.Data = result;
            }
        }
    }
}
