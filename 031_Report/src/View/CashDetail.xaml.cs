/*
 * Shows a cash detail report in an ActiveReports WPF viewer, filtered either by a date range or by
 * a shift number. The query controls feed one shared YUAccounts object, par: Button_Click and the
 * mode switch copy the payment, site and cashier choices into it and then call Load_Reprot. The
 * report's data callback, OnLocateDataSource, copies the dates and the shift number from the
 * controls into fields. It then hands the request to load_data for the rows or to GetDateData for
 * the header caption. The mode label held in name decides which fields of par are filled.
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
using System.Windows.Documents;

namespace Report.View
{
    public partial class CashDetail : UserControl
    {
        string reportPath = "AR\\CashDetail.rdlx";
        CommReport report = new CommReport();

        /// <summary>
        /// Name of the first non-deleted business site for the hotel, set once in the constructor
        /// and passed to DisplayReport on every reload.
        /// </summary>
        string siteName = string.Empty;

        /// <summary>
        /// Current query mode label; load_data and GetDateData compare it with the two literal
        /// labels, so it must match them exactly.
        /// </summary>
        string name = string.Empty;

        /// <summary>
        /// Trimmed text of ShiftNoBegin, copied on each data request; empty means no shift was
        /// picked.
        /// </summary>
        string ShiftNo = string.Empty;

        DateTime _bd = new DateTime();
        DateTime _ed = new DateTime();

        /// <summary>
        /// Shared query object, starting at today 00:00 through tomorrow 00:00 for the user's
        /// hotel; it is changed in place by Button_Click, the mode switch and load_data, never
        /// rebuilt.
        /// </summary>
        YUAccounts par = new YUAccounts { BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1), HotelCode = User.GetUser().HotelCode };
        public CashDetail()
        {
            InitializeComponent();
            // Registered before the first Load_Reprot below, so the handler is in place whenever
            // the report asks for data.
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // First() throws InvalidOperationException if the search returns no sites.
            siteName = ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel { HotelCode = User.GetUser().HotelCode, IsDelete = 0 }).First().SiteName;
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;

            // At this point par holds only the hotel code and the initial range; payment, site and
            // cashier reach par only through Button_Click or the mode switch.
            Load_Reprot();

            var _datasource = ServiceConnect.FrontConnect.SearchPayMethodList(new PayMethodModel { HotelCode = User.GetSiteCode().HotelCode });
            // The entry at index 0 has a null PayCode, so leaving it selected sends a null
            // PaymentMethod.
            _datasource.Insert(0, new PayMethodModel { PayCode = null, PayName = "全部" });
            // Three payment codes are left out of the list; the null entry stays, since null
            // differs from each of them.
            this.paySource.ItemsSource = _datasource.Where(x => x.PayCode != "ZFFS-YSQ" && x.PayCode != "ZFFS-AliCreditIn" && x.PayCode != "ZFFS-CripIn");
            this.paySource.DisplayMemberPath = "PayName";
            this.paySource.SelectedIndex = 0;

            //编辑营业点来源列表
            var _businessSiteList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness { BusinessCode = User.GetUser().UserId, BusinessType = 1, HotelCode = User.GetUser().HotelCode, State = 1 });
            _businessSiteList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            this.source.ItemsSource = _businessSiteList;
            this.source.DisplayMemberPath = "SiteName";
            this.source.SelectedIndex = 0;

            //编辑查询方式
            var _shiftType = new List<ShiftTypeItem>
            { 
                new ShiftTypeItem {Value=0,Name="按时间查询" },
                new ShiftTypeItem { Value=1,Name="按班次查询"}
            };
            this.shiftTypeList.ItemsSource = _shiftType;
            this.shiftTypeList.DisplayMemberPath = "Name";
            this.shiftTypeList.SelectedIndex = 0;
            // name is set here because the first selection replaces no item, so
            // ListBoxType_SelectionChanged does nothing for it.
            var selectitem = shiftTypeList.SelectedItem as ShiftTypeItem;
            name = selectitem.Name;
            ContentTips.Visibility = Visibility.Collapsed;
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
            // Dispatcher.Invoke runs the lambda synchronously on the UI thread, so the fields are
            // filled before the data set is chosen below.
            Dispatcher.Invoke((Action)
                (() =>
                {
                    //判断是按时间查询还是按班次号查询
                    if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                    {
                        // An empty picker resets both pickers to today 00:00 through tomorrow
                        // 00:00, and they show that range afterwards.
                        BeginDate.SelectedDate = DateTime.Now.Date;
                        EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
                    }
                    _bd = Convert.ToDateTime(BeginDate.SelectedDate.Value);
                    _ed = Convert.ToDateTime(EndDate.SelectedDate.Value.AddDays(0).AddSeconds(0));
                    ShiftNo = ShiftNoBegin.Text.Trim();

                })
                );
            // The report asks per data set: DataSet1 gets the cash rows, DataSet2 gets the one-row
            // caption, and any other name gets null.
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
            // Builds a single-row list for the caption: with the default pickers it reads the date
            // label, today at 00:00:00, 至, and the next day at 00:00:00; in shift mode it is the
            // shift label plus the shift number.
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = _bd;
            model.EndTime = _ed;
            if (name.Equals("按时间查询"))
            {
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
            // Time mode sends the picker range and clears the shift; shift mode clears the range
            // and sends ShiftNo, so the two filters never go out together.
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
            // Shift mode with no shift number returns an empty list without calling the service,
            // so the report shows no rows.
            if (string.IsNullOrWhiteSpace(ShiftNo) && name.Equals("按班次查询"))
            {
                return result;
            }
            result = ServiceConnect.ReportConnect.SelectCashDetailForList(par);
            return result;
        }
        //导出excel
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("收银明细表", 0);
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The payment filter applies in both modes.
            var selectitem = paySource.SelectedItem as PayMethodModel;
            par.PaymentMethod = selectitem.PayCode;
            var selectitem2 = shiftTypeList.SelectedItem as ShiftTypeItem;
            // Time mode copies the cashier name and site; shift mode clears both and needs a shift
            // number, stopping with a warning before any reload if the box is blank.
            if (selectitem2.Name == "按时间查询")
            {
                par.CreaterName = txtUser.Text.Trim();
                par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            }
            else if (selectitem2.Name == "按班次查询")
            {
                if (string.IsNullOrWhiteSpace(ShiftNoBegin.Text))
                {
                    NotificationShow.ShowWarningBox("请选择班次！");
                    return;
                }
                par.SiteCode = null;
                par.CreaterName = null;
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
            // Only a change away from an earlier item acts here.
            if (e.RemovedItems.Count > 0)
            {
                var selectitem = shiftTypeList.SelectedItem as ShiftTypeItem;
                if (selectitem.Name == "按时间查询")
                {
                    DateQuery.Visibility = Visibility.Visible;
                    ShiftQuery.Visibility = Visibility.Collapsed;
                    // Clearing the box means a later switch back to shift mode starts with no
                    // shift, so Button_Click asks for one again.
                    ShiftNoBegin.Text = null;
                    par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
                    par.CreaterName = txtUser.Text.Trim();
                    source.Visibility = Visibility.Visible;
                    labsource.Visibility = Visibility.Visible;
                    ContentTips.Visibility = Visibility.Collapsed;

                    lbaUser.Visibility = Visibility.Visible;
                    txtUser.Visibility = Visibility.Visible;
                }
                else if (selectitem.Name == "按班次查询")
                {
                    DateQuery.Visibility = Visibility.Collapsed;
                    ShiftQuery.Visibility = Visibility.Visible;
                    source.Visibility = Visibility.Collapsed;
                    labsource.Visibility = Visibility.Collapsed;
                    ContentTips.Visibility = Visibility.Visible;
                    lbaUser.Visibility = Visibility.Collapsed;
                    txtUser.Visibility = Visibility.Collapsed;
                }
                name = selectitem.Name;
                // Reloads with the previous payment value in par, as Button_Click is not run here;
                // site and cashier are taken from their boxes when time mode returns.
                Load_Reprot();
            }
           
        }

        /// <summary>
        /// Item of the mode list; the code tests Name, so the label text decides the mode.
        /// </summary>
        public class ShiftTypeItem
        {
            public int? Value { get; set; }
            public string Name { get; set; }
        }
    }
}
