/*
 * Shows member promotion details for a date range, site, card number, member name and operator.
 * The constructor presets the pickers to the current month and runs a first query.
 * Query_Button_Click turns the picked dates into _beginTime and an exclusive _endTime, copies them
 * and the text filters into queryModel, and renders the report. During rendering, ReportOnLoadData
 * first repairs empty pickers, then serves DataSet1 from the service and DataSet2 from _beginTime
 * and _endTime, so the printed range matches the queried one.
 */
using ALMERO.Common.Report;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
	public partial class MemberPromotionReport : UserControl
	{
		private static string rptName = "AR\\MemPromDetailComRpt.rdlx";

		private DateTime _beginTime;

		private DateTime _endTime;

		private CommReport _report;

		private MemberPromotionQueryModel queryModel = new MemberPromotionQueryModel();

		private string SiteName = "";

		public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
		{
			get;
			set;
		}

		public MemberPromotionReport()
		{
			InitializeComponent();
			BusinessSiteInfoList = UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
			{
				BusinessCode = User.GetUser().UserId,
				BusinessType = 1,
				HotelCode = User.GetUser().HotelCode,
				State = 1
			});
			BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness
			{
				SiteName = "全部",
				SiteCode = null
			});
			SourceCombox.ItemsSource = BusinessSiteInfoList;
			SourceCombox.SelectedItem = BusinessSiteInfoList[0];
			this._report = new CommReport();
			this._report.OnLoadData += ReportOnLoadData;
			// Gets the first day of the current month by formatting with the month name and
			// parsing the text back with the current culture.
			_beginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy MMMM 01"));
			// The preset end is the last day of this month, so the first query covers the whole
			// current month.
			_endTime = _beginTime.AddMonths(1).AddDays(-1.0);
			SiteName = User.GetSiteCode().SiteName;
			BeginDate.SelectedDate = _beginTime;
			EndDate.SelectedDate = _endTime;
			Query_Button_Click(null, null);
		}

		private object ReportOnLoadData(ReportDataSet rds)
		{
			// Dispatcher.Invoke runs the picker check on the control's UI thread, so the callback
			// can read and write the pickers on whatever thread it is called from.
			this.Dispatcher.Invoke(new Action(delegate
			{
				if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
				{
					DatePicker beginDate = BeginDate;
					DateTime now = DateTime.Now;
					beginDate.SelectedDate = now.AddDays(-DateTime.Now.Day + 1).Date;
					EndDate.SelectedDate = DateTime.Now.Date;
					_beginTime = BeginDate.SelectedDate.Value;
					// The end is one day after the picked date, so that whole day is included. If
					// today is the 10th, the query runs from the 1st up to, but not including, the
					// 11th.
					_endTime = EndDate.SelectedDate.Value.AddDays(1.0);
					queryModel.BeginTime = _beginTime;
					queryModel.EndTime = _endTime;
				}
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

		private object load_data()
		{
			return ReportConnect.GetPromotDetailRpt(queryModel);
		}

		/// <summary>
		/// Uses the same fields as queryModel, so the heading's end is also the exclusive day after
		/// the picked end.
		/// </summary>
		private object GetDateData()
		{
			List<ReportDateModel> list = new List<ReportDateModel>();
			ReportDateModel item = new ReportDateModel
			{
				StartTime = _beginTime,
				EndTime = _endTime
			};
			list.Add(item);
			return list;
		}

		private void Query_Button_Click(object sender, RoutedEventArgs e)
		{
			// An empty picker converts to DateTime.MinValue here; ReportOnLoadData then resets
			// the pickers and the queried range.
			_beginTime = Convert.ToDateTime(BeginDate.SelectedDate);
			// Adding one day makes the picked end date inclusive. The constructor's month-end
			// preset therefore becomes the first day of the next month here.
			_endTime = Convert.ToDateTime(EndDate.SelectedDate).AddDays(1.0);
			queryModel.SiteCode = ((YUSubjectionBusiness)SourceCombox.SelectedItem).SiteCode;
			queryModel.BeginTime = _beginTime;
			queryModel.EndTime = _endTime;
			queryModel.CardNo = TbCardNo.Text.Trim();
			queryModel.MemberName = TbMemName.Text.Trim();
			queryModel.Operator = TbOpr.Text.Trim();
			this._report.DisplayReport(ReportViewer, rptName, SiteName, null);
		}

		private void Export_Button_Click(object sender, RoutedEventArgs e)
		{
			_report.ExprtOut("会员升级明细表", 0);
		}
	}
}
