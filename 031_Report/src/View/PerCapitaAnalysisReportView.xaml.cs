/*
 * Shows a per-capita analysis for a date range and site. The constructor presets the last seven
 * days, loads the sites with a "全部" entry first and renders the report. QueryMethod validates the
 * dates and updates the shared param before rendering again. CommReport's OnLocateDataSource
 * callback serves DataSet1 from the service and DataSet2 from param.
 */
using ALMERO.Common.Report;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
	public partial class PerCapitaAnalysisReportView : UserControl
	{
		private readonly string SiteName;

		private string reportPath = "AR\\PerCapitaANLSRpt.rdlx";

		private readonly OrderAnalysisParamsModel param;

		private CommReport report = new CommReport();

		public PerCapitaAnalysisReportView()
		{
			InitializeComponent();
			report.OnLoadData += OnLocateDataSource;
			// EndTime is the day after today and is exclusive. Together with the start six days
			// back, the default range covers seven days including today.
			param = new OrderAnalysisParamsModel
			{
				EndTime = DateTime.Today.AddDays(1.0),
				StartTime = DateTime.Today.AddDays(-6.0),
				HotelCode = User.GetUser().HotelCode,
				AreaCode = null
			};
			EndDate.SelectedDate = DateTime.Today;
			BeginDate.SelectedDate = param.StartTime;
			SiteName = User.GetSiteCode().SiteName;
			ObservableCollection<YUSubjectionBusiness> observableCollection = UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
			{
				BusinessCode = User.GetUser().UserId,
				BusinessType = 1,
				HotelCode = User.GetUser().HotelCode,
				State = 1
			});
			observableCollection.Insert(0, new YUSubjectionBusiness
			{
				SiteName = "全部",
				SiteCode = null
			});
			source.ItemsSource = observableCollection;
			source.DisplayMemberPath = "SiteName";
			source.SelectedIndex = 0;
			LoadReprot();
		}

		private object GetDateData()
		{
			return new List<OrderAnalysisParamsModel>
			{
				param
			};
		}

		private object GetData()
		{
			return ReportConnect.GetPerCapitaAnalysis(param);
		}

		private void ExportMethod(object sender, RoutedEventArgs e)
		{
			report.ExprtOut("人均分析报表", 0);
		}

		/// <summary>
		/// The checks run in order and stop at the first failure. Then param keeps its previous
		/// values and nothing is rendered.
		/// </summary>
		private void QueryMethod(object sender, RoutedEventArgs e)
		{
			if (!BeginDate.SelectedDate.HasValue)
			{
				NotificationShow.ShowWarningBox("请选择开始日期！");
			}
			else if (!EndDate.SelectedDate.HasValue)
			{
				NotificationShow.ShowWarningBox("请选择结束日期！");
			}
			else if (BeginDate.SelectedDate > EndDate.SelectedDate)
			{
				NotificationShow.ShowWarningBox("开始日期不能大于结束日期！");
			}
			else
			{
				param.StartTime = Convert.ToDateTime(BeginDate.SelectedDate);
				// One day is added so the picked end date is included in the range.
				param.EndTime = Convert.ToDateTime(EndDate.SelectedDate).AddDays(1.0);
				// The "全部" entry carries a null SiteCode.
				param.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
				LoadReprot();
			}
		}

		/// <summary>
		/// Called by CommReport for each data set it needs. DataSet2 gets param, so the report
		/// shows the range actually queried.
		/// </summary>
		private object OnLocateDataSource(ReportDataSet rds)
		{
			if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
			{
				return GetData();
			}
			if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
			{
				return GetDateData();
			}
			return null;
		}

		private void LoadReprot()
		{
			report.DisplayReport(ReportViewer, reportPath, SiteName, null);
		}
	}
}
