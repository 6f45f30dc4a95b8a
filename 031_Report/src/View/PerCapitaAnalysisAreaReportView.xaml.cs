/*
 * Shows a per-capita analysis broken down by table area for a date range, site and area. The
 * constructor sets a default seven-day range, loads areas and sites, each with a "全部" entry first,
 * and renders the report. QueryMethod checks the dates, writes them and the chosen area and site
 * into the shared param, and renders again. CommReport's OnLocateDataSource callback gives
 * DataSet1 the service result for param and DataSet2 param itself. Changing the site reloads that
 * site's areas.
 */
using ALMERO.Common.Report;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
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
	public partial class PerCapitaAnalysisAreaReportView : UserControl
	{
		private readonly string SiteName;

		private string reportPath = "AR\\PerCapitaAreaANLSRpt.rdlx";

		/// <summary>
		/// Shared by the query and the date data set. Its fields are replaced in place on each
		/// query.
		/// </summary>
		private readonly OrderAnalysisParamsModel param;

		private CommReport report = new CommReport();

		public PerCapitaAnalysisAreaReportView()
		{
			InitializeComponent();
			report.OnLoadData += OnLocateDataSource;
			// EndTime is exclusive. For a given day, the range runs from six days earlier through
			// that day: seven days, matching the pickers set below.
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
			ObservableCollection<TableAreaModel> observableCollection = SysConnect.SearchTableAreaForList(new TableAreaModel
			{
				IsDelete = 0
			});
			// AreaCode null stands for no area filter. The constructor's list is not narrowed to a
			// site.
			observableCollection.Insert(0, new TableAreaModel
			{
				AreaCode = null,
				AreaName = "全部"
			});
			RegionTypeHost.ItemsSource = observableCollection;
			RegionTypeHost.SelectedIndex = 0;
			ObservableCollection<YUSubjectionBusiness> observableCollection2 = UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
			{
				BusinessCode = User.GetUser().UserId,
				BusinessType = 1,
				HotelCode = User.GetUser().HotelCode,
				State = 1
			});
			observableCollection2.Insert(0, new YUSubjectionBusiness
			{
				SiteName = "全部",
				SiteCode = null
			});
			source.ItemsSource = observableCollection2;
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
			return ReportConnect.GetPerCapitaAnalysisWithArea(param);
		}

		private void ExportMethod(object sender, RoutedEventArgs e)
		{
			report.ExprtOut("人均分析报表（按区域）", 0);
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
				// The null check covers an area list left empty after a site change.
				param.AreaCode = (RegionTypeHost.SelectedItem == null) ? null : ((TableAreaModel)RegionTypeHost.SelectedItem).AreaCode;
				param.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
				LoadReprot();
			}
		}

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

		/// <summary>
		/// The initial selection in the constructor removes nothing, so this reload only runs on
		/// later site changes.
		/// </summary>
		private void SelectBusiness_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.RemovedItems.Count > 0)
			{
				YUSubjectionBusiness model = source.SelectedItem as YUSubjectionBusiness;
				ObservableCollection<TableAreaModel> observableCollection = SysConnect.SearchTableAreaForList(new TableAreaModel
				{
					HotelCode = User.GetSiteCode().HotelCode,
					SiteCode = model.SiteCode,
					IsDelete = 0
				});
				// The "全部" area is offered only for the "全部" site. For a specific site, the first
				// real area becomes selected.
				if (model.SiteName == "全部")
				{
					observableCollection.Insert(0, new TableAreaModel
					{
						AreaName = "全部",
						AreaCode = null
					});
				}
				RegionTypeHost.ItemsSource = observableCollection;
				RegionTypeHost.DisplayMemberPath = "AreaName";
				RegionTypeHost.SelectedIndex = 0;
			}
		}
	}
}
