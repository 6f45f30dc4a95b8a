/*
 * Builds a yearly member consumption report for one year, one salesperson and a card number. The
 * constructor fills the year, salesperson and site pickers from service calls and then runs a
 * first query. Each query copies the picker values into the shared queryModel and asks CommReport
 * to render the report. CommReport then calls OnLocateDataSource for each data set: DataSet1 gets
 * the consumption rows and DataSet2 gets the year's date range.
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
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
	public partial class MemberConsumeYearReport : UserControl
	{
		/// <summary>
		/// Current year as text, set once at construction. GetDateData compares it with
		/// queryModel.Year to decide whether the range ends today or on the last day of the year.
		/// </summary>
		private string year;

		private int month;

		private CommReport _report;

		private MemberComsumeYearQueryModel queryModel;

		private string SiteName;

		private static string rptName = "AR\\MemberConsumeYearRpt.rdlx";

		private ObservableCollection<string> ActiveYears;

		private List<UsersModel> SalesPersons;

		private List<YUSubjectionBusiness> BusinessSiteInfoList;

		public MemberConsumeYearReport()
		{
			year = DateTime.Now.Year.ToString();
			month = DateTime.Now.Month;
			queryModel = new MemberComsumeYearQueryModel();
			SiteName = "";
			InitializeComponent();
			ObservableCollection<string> observableCollection = ReportConnect.SelectAllYear();
			ObservableCollection<UsersModel> observableCollection2 = UserConnect.SearchUserForList(new UsersModel
			{
				Salesman = (short?)1,
				HotelCode = User.GetUser().HotelCode
			});
			ActiveYears = observableCollection;
			SalesPersons = observableCollection2.ToList();
			// Placeholder entry at index 0 that the salesperson picker selects by default.
			SalesPersons.Insert(0, new UsersModel
			{
				Name = "全部"
			});
			BusinessSiteInfoList = (from p in UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
			{
				BusinessCode = User.GetUser().UserId,
				BusinessType = 1,
				HotelCode = User.GetUser().HotelCode,
				State = 1
			})
				select p).ToList();
			BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness
			{
				SiteName = "全部",
				SiteCode = null
			});
			CbYear.ItemsSource = observableCollection;
			CbSale.ItemsSource = SalesPersons;
			// Falls back to the first year the service returns when the current year is not in the
			// list. An empty list would throw here.
			CbYear.SelectedItem = (observableCollection.Contains(year) ? year : observableCollection[0]);
			CbSale.SelectedItem = SalesPersons[0];
			CbSrc.ItemsSource = BusinessSiteInfoList;
			CbSrc.SelectedItem = BusinessSiteInfoList[0];
			SiteName = User.GetSiteCode().SiteName;
			this._report = new CommReport();
			// The handler must be attached before the first DisplayReport call below, or the
			// report would get no data sets.
			this._report.OnLoadData += OnLocateDataSource;
			Query_Button_Click(null, null);
		}

		/// <summary>
		/// Called by CommReport for each data set in the report layout. Unknown names get null.
		/// </summary>
		private object OnLocateDataSource(ReportDataSet rds)
		{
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
			return ReportConnect.SelectCustomXfByYear(queryModel);
		}

		private object GetDateData()
		{
			DateTime dateTime = Convert.ToDateTime(queryModel.Year + "-01-01");
			// If Y is the current year, the range is Y-01-01 to now. For any other year it is
			// Y-01-01 to Y-12-31.
			DateTime endDate = (!(queryModel.Year == year)) ? Convert.ToDateTime(queryModel.Year + "-12-31") : DateTime.Now;
			List<ReportDateModel> list = new List<ReportDateModel>();
			ReportDateModel item = new ReportDateModel
			{
				StartTime = dateTime,
				EndTime = endDate
			};
			list.Add(item);
			return list;
		}

		private void Query_Button_Click(object sender, RoutedEventArgs e)
		{
			// The selected item is always a UsersModel, because the picker's source is
			// SalesPersons.
			queryModel.UserID = ((UsersModel)CbSale.SelectedItem).UserId;
			queryModel.CardNo = TbCard.Text.Trim();
			queryModel.Year = (string)CbYear.SelectedItem;
			this._report.DisplayReport(ReportViewer, rptName, SiteName, null);
		}

		private void Export_Button_Click(object sender, RoutedEventArgs e)
		{
			_report.ExprtOut("会员消费年报", 0);
		}
	}
}
