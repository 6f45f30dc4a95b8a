/*
 * Shows a temporary-dish order report filtered by date range, dish name, operator and site. The
 * constructor wires the CommReport load callback, takes the site name of the hotel's first
 * business site, fills the pickers and the site combo, then renders. Button_Click copies the
 * pickers, trimmed text boxes and selected site into par and re-renders; OnLocateDataSource
 * answers the report's requests with rows queried from par, each given a computed Money, or with a
 * one-row date range. The end picker itself holds the exclusive end: it starts at tomorrow, and
 * its value goes into par.EndTime and _ed unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using Report.ReportModels;

namespace Report.View
{
    /// <summary>
    /// TempDishRptView.xaml 的交互逻辑
    /// </summary>
    public partial class TempDishRptView : UserControl
    {
        string reportPath = "AR\\TempDishRpt.rdlx";//报表路径
        CommReport report = new CommReport();//Commreport类
        string siteName = string.Empty;
        DateTime _bd;//开始时间
        DateTime _ed;//截至时间
        TempDishRptModel par = new TempDishRptModel //查询条件
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),//开始日期
            EndTime = DateTime.Now.Date.AddDays(1),//开始日期+1
            HotelCode = User.GetUser().HotelCode,//餐厅Code
        };
        public TempDishRptView()
        {
            InitializeComponent();
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // First() throws if the service returns no site for the hotel; the name passed to
            // DisplayReport comes from here.
            var bsModel=ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel{ HotelCode=User.GetUser().HotelCode,IsDelete=0}).First();
            siteName = bsModel.SiteName;
            this.BeginDate.SelectedDate = par.StartTime;
            // The end picker shows tomorrow because par.EndTime is exclusive; the query button
            // takes it as it is.
            this.EndDate.SelectedDate = par.EndTime;
            var source=ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                                                                                            {
                                                                                                BusinessCode = User.GetUser().UserId, 
                                                                                                HotelCode = User.GetUser().HotelCode,
                                                                                                BusinessType=Convert.ToInt16(SiteRemoteType.SiteRemotePoint),//销售点 1
                                                                                                State=Convert.ToInt32(SiteMonitorState.SiteMonitorStateOpen)//营业场所状态
                                                                                            });
            source.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            this.source.ItemsSource = source;
            this.source.DisplayMemberPath = "SiteName";
            this.source.SelectedIndex = 0;
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }
        /// <summary>
        /// 绑定报表数据
        /// </summary>
        /// <returns></returns>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            // Overwritten by the block below, which Dispatcher.Invoke runs synchronously on the UI
            // thread.
            _ed = DateTime.Now.Date.AddDays(1);
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedDate == null || EndDate.SelectedDate == null)//未选择时间即为查询当天
                {
                    // Pickers and par are reset together, so the query and the date row both cover
                    // today to tomorrow.
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                    par.StartTime = BeginDate.SelectedDate;
                    par.EndTime = EndDate.SelectedDate;
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedDate.Value);//查询开始时间
                // Unlike in the other views, the end picker is used unchanged because it already
                // holds the exclusive end.
                _ed = Convert.ToDateTime(EndDate.SelectedDate);//查询截至时间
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
        /// 日期数据
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            var list = new List<ReportDateModel>();
            var dat = new ReportDateModel { StartTime = _bd, EndTime = _ed };
            list.Add(dat);
            return list;
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // par is used as Button_Click last left it, or as reset in OnLocateDataSource.
            var list = ServiceConnect.ReportConnect.SelectTempDishRptForList(par);
            foreach (var model in list)
            {
                // Amount keeps its fractional part, so a quantity such as 1.5 × 20 gives 30.
                var s = (decimal)model.Amount;
                var m = model.Price;
                // The decimal product is cast to int?, which truncates toward zero: 1.5 × 15 =
                // 22.5 gives 22. A null Price leaves Money null.
                model.Money = m==null?null:(int?)(s * m);
            }
            return list;
        }

    
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("临时菜点单报表");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            par.StartTime = Convert.ToDateTime(BeginDate.SelectedDate);
            // The end picker already holds the exclusive end; an empty picker gives
            // DateTime.MinValue here and is reset with par in OnLocateDataSource.
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            // Both text filters are trimmed so surrounding spaces are not sent to the service.
            par.DishName =this.txtDishName.Text.Trim();
            par.Operator = this.txtOperator.Text.Trim();
            // The leading 全部 entry sends a null SiteCode.
            par.SiteCode = (this.source.SelectedItem as YUSubjectionBusiness).SiteCode;
            Load_Reprot();
        }
    }
}
