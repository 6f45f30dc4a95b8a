/*
 * Backs a dialog that creates or edits one billing method. Refresh loads a stored method, or
 * starts a blank one, copies its fields into bindable properties and builds the list of table
 * areas. Setting SelectedBillingModel then shows the matching pricing section and prepares the
 * session list. Sessions form a linked chain of hour ranges that must cover exactly 24 hours; each
 * Session broadcasts its Begin and End changes through the default Messenger, and the view model's
 * handlers extend, trim or shift neighbours to keep that span. ComfirmFunc validates, writes
 * everything back into the shared currentModel, and Submit saves it as an update or an insert.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using ALMERO.SvcModel.Billing;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using ALMERO.Services;
using ALMERO.SvcModel;
using ALMERO.Common;
using System.Collections.Generic;
using ALMERO.SvcModel.Dining;
using System.Windows;
using MELREVIO.Controls.NotificationShowMessage;
using System.ComponentModel;
using GalaSoft.MvvmLight.Messaging;
using System.Text.RegularExpressions;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.ValidationRules;

namespace ALMERO.SysConfig.ViewModel
{
	public class AddAndEditBillingMethodVM : BaseViewModel, IValidationExceptionHandler
	{
		/// <summary>
		/// The record being edited; Refresh replaces it, SwitchBillingModel reads defaults from it
		/// and ComfirmFunc writes all edits back into it before Submit sends it.
		/// </summary>
		private YDBillingMethod currentModel;
		/// <summary>
		/// A null code makes Refresh start from a new, empty billing method, which Submit later
		/// inserts because its ID is not positive.
		/// </summary>
		public AddAndEditBillingMethodVM()
			: this(null)
		{ }
		public AddAndEditBillingMethodVM(string code)
		{
			// Refresh runs before the Messenger handlers are registered, so the sessions it builds
			// cannot trigger FreshSessionsBegin or FreshSessionsEnd while loading.
			Refresh(code);
			Messenger.Default.Register<Session>(this, "AddAndEditBillingMethodVM.Sessions.Begin", FreshSessionsBegin);
			Messenger.Default.Register<Session>(this, "AddAndEditBillingMethodVM.Sessions.End", FreshSessionsEnd);
		}

		private void CloseWindowFunc()
		{
			// Sends this view model to recipients registered for the AddAndEditBillingMethod
			// window type; both the cancel command and a successful Submit use it.
			Messenger.Default.Send<AddAndEditBillingMethodVM, ALMERO.SysConfig.ChildWindow.AddAndEditBillingMethod>(this);
		}

		public void Refresh(string code = null)
		{
			if (code == null)
			{
				currentModel = new YDBillingMethod();
			}
			else
			{
				// Single throws unless exactly one non-deleted method with this code exists for
				// the current hotel and site, so a missing or duplicated code fails here.
				currentModel = ServiceConnect.SysConnect.SearchBillingMethodForList(new YDBillingMethod
				{
					BillingMethodCode = code,
					HotelCode = User.GetUser().HotelCode,
					SiteCode = User.GetSiteCode().SiteCode,
					IsDelete = 0
				}).Single();
			}
			Name = currentModel.BillingMethodName?.Trim();
			HasMost = currentModel.HasMostPrice == 1;
			Most = HasMost ? currentModel.MostPrice ?? 0 : 0;
			BeginTime = currentModel.BeginTime;
			EndTime = currentModel.EndTime;
			// ComfirmFunc stores Sunday as 1 up to Saturday as 64, so the default 127 is the sum
			// of all seven bits and a method with no stored days starts with every day ticked.
			Constants.DayOfWeek dOW = (Constants.DayOfWeek)(currentModel.DaysOfWeek ?? 127);
			IsSunday = dOW.HasFlag(Constants.DayOfWeek.Sunday);
			IsModay = dOW.HasFlag(Constants.DayOfWeek.Monday);
			IsTuesday = dOW.HasFlag(Constants.DayOfWeek.Tuesday);
			IsWendsday = dOW.HasFlag(Constants.DayOfWeek.Wendsday);
			IsThusday = dOW.HasFlag(Constants.DayOfWeek.Thusday);
			IsFriday = dOW.HasFlag(Constants.DayOfWeek.Friday);
			IsSaturday = dOW.HasFlag(Constants.DayOfWeek.Saturday);
			// A method with no stored minimum period starts at 15 and a minimum price of 0.
			Least_time = currentModel.LeastTime ?? 15;
			Least = currentModel.LeastPrice ?? 0;
			IsServiceCharge = currentModel.IsServiceCharge == 1;
			IsMinCharge = currentModel.IsMinCharge == 1;
			IsPoint = currentModel.IsPoint == 1;
			IEnumerable<AreaItem> areas;
			var ta = ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel
			{
				HotelCode = User.GetUser().HotelCode,
				SiteCode = User.GetSiteCode().SiteCode,
				IsDelete = 0
			});
			var currentArea = currentModel.Areas;
			// An area is pre-checked only when the method's own area list holds the same AreaCode;
			// a method without areas shows all of them unchecked.
			areas = ta.Select(a =>
			  {
			      return new AreaItem
			      {
			          AreaCode = a.AreaCode,
			          AreaName = a.AreaName,
			          IsChecked = currentArea == null
				  ? false
				  : currentArea.Exists(x => x.AreaCode == a.AreaCode)
			      };
			  });
			Areas = new ObservableCollection<AreaItem>(areas);

			// Assigned last on purpose: the setter calls SwitchBillingModel, which reads
			// currentModel and the price fields, so every other field must already be loaded. A
			// method without a stored model opens as model 1.
			SelectedBillingModel = currentModel.BillingModel ?? 1;
		}

		/// <summary>
		/// Shows exactly one pricing section for ids 1 to 5 and hides all of them for any other id.
		/// Calling it again, even with the same id, rebuilds Sessions from currentModel and drops
		/// unsaved session edits.
		/// </summary>
		public void SwitchBillingModel(int id)
		{
			PerHourPartVisibility = id == 1 ? Visibility.Visible : Visibility.Collapsed;
			PerPeriodPartVisibility = id == 2 ? Visibility.Visible : Visibility.Collapsed;
			PerSessionPartVisibility = id == 3 ? Visibility.Visible : Visibility.Collapsed;
			PerMinutePartVisibility = id == 4 ? Visibility.Visible : Visibility.Collapsed;
			PerHourInSessionPartVisibility = id == 5 ? Visibility.Visible : Visibility.Collapsed;

			// Models 3 and 5 share the session list; the other models leave Sessions as it was.
			if (id == 3 || id == 5)
			{
				if (currentModel.Sessions == null || !currentModel.Sessions.Any())
				{
					Sessions = new ObservableCollection<Session>();
					// The default split is two sessions, 0–9 and 9–24, covering 24 hours. The
					// first may only start on the same day, so it gets the first 24 time points
					// (hours 0 to 23); the second uses all 48.
					var s1 = new Session
					(
						index: 0,
						begin: 0,
						end: 9,
						money: 0,
						sttimepoint: TimePoints.Take(24).ToDictionary(x => x.Key, x => x.Value)
					);
					var s2 = new Session(1, 9, 24, 0);
					// Setting Next also sets s2.Prev, so the two sessions are linked in both
					// directions.
					s1.Next = s2;
					Sessions.Add(s1);
					Sessions.Add(s2);
				}
				else
				{
					// Stored sessions must carry begin, end and money, because .Value is read on
					// each; their list position becomes the Index.
					var ws = currentModel.Sessions.Select(x => new Session(currentModel.Sessions.IndexOf(x), x.BeginTime.Value, x.EndTime.Value, x.Money.Value)).ToList();
					Sessions = new ObservableCollection<Session>();
					foreach (var l in ws)
					{
						if (ws.IndexOf(l) == 0)
						{
							l.Prev = null;
						}
						else
						{
							// The Prev setter also sets the previous session's Next, so the whole
							// chain is linked both ways. The Session constructor and Prev send no
							// Messenger notifications, so loading does not reshape the chain.
							l.Prev = ws[ws.IndexOf(l) - 1];
						}
						Sessions.Add(l);
					}
				}
			}
			// Model 5 defaults the period length to 0 and model 2 defaults it to 4; models 1, 3
			// and 4 keep whatever LengthOfPeriod already held.
			if (id == 5)
			{
				LengthOfPeriod = currentModel.LengthOfPeriod ?? 0;
				PricePerPeriod = currentModel.PricePerPeriod ?? 0;
			}
			if (id == 3)
			{
				LeastTimeOfSession = currentModel.LeastOfSession ?? 30;
			}
			if (id == 2)
			{
				LengthOfPeriod = currentModel.LengthOfPeriod ?? 4;
				PricePerPeriod = currentModel.PricePerPeriod ?? 0;
			}
			PricePerHour = currentModel.PricePerHour ?? 0;
			// OTMode is assigned first because IsOTSimpleChecked and IsOTComplexChecked are
			// computed from it. For example, a null OvertimeMode gives mode 1, so the operation
			// comes from the model (or 1) and the two complex points fall back to 15 and 30.
			OTMode = currentModel.OvertimeMode ?? 1;
			OTMode1Operation = IsOTSimpleChecked ? (currentModel.OtMode1Operation ?? 1) : 1;
			OTMode2Point1 = IsOTComplexChecked ? (currentModel.OtMode2Point1 ?? 15) : 15;
			OTMode2Point2 = IsOTComplexChecked ? (currentModel.OtMode2Point2 ?? 30) : 30;
		}

		/// <summary>
		/// Checks run in a fixed order; the first failure shows a warning and returns false, so
		/// later checks are never reached. Only the fields of the selected billing model and
		/// overtime mode are checked.
		/// </summary>
		public bool Validate()
		{
			// IsValid is an external flag; while it is false, Validate refuses silently with no
			// warning.
			if (!IsValid)
			{
				return false;
			}
			if (string.IsNullOrWhiteSpace(Name))
			{
				NotificationShow.ShowWarningBox("名称不能为空！");
				return false;
			}
			if (!IsSunday && !IsModay && !IsTuesday && !IsWendsday && !IsThusday && !IsFriday && !IsSaturday)
			{
				NotificationShow.ShowWarningBox("至少选择一个有效星期！");
				return false;
			}
			// The date range is checked only when both ends are set. For example, a
			// Monday-to-Tuesday range with only Sunday ticked fails in IsDayInDate.
			if (BeginTime != null && EndTime != null)
			{
				if (BeginTime > EndTime)
				{
					NotificationShow.ShowWarningBox("有效时间终止时间必须在起始时间后！");
					return false;
				}
				if (EndTime != null)
				{
					if (!IsDayInDate())
					{
						NotificationShow.ShowWarningBox("有效星期不在设置的日期范围内！");
						return false;
					}
				}
			}
			if (Least < 0)
			{
				NotificationShow.ShowWarningBox($"开单后{Least_time}分钟之内价格不能为负数！");
				return false;
			}
			if (Least_time < 0)
			{
				NotificationShow.ShowWarningBox("开单后时间不能为负数！");
				return false;
			}
			if (SelectedBillingModel == 1 && PricePerHour < 0)
			{
				NotificationShow.ShowWarningBox("每小时价格不能为负数！");
				return false;
			}
			if (SelectedBillingModel == 2)
			{
				if (LengthOfPeriod < 0)
				{
					NotificationShow.ShowWarningBox("时段长度不能为负数！");
					return false;
				}
				if (PricePerPeriod < 0)
				{
					NotificationShow.ShowWarningBox("时段价格不能为负数！");
					return false;
				}
			}
			if (SelectedBillingModel == 3)
			{
				if (Sessions.Any())
				{
					var s1 = Sessions.First();
					// The chain must span exactly one day. For example, a first Begin of 8
					// requires the last End to be 32, which is next day 8 o'clock in TimePoints.
					if (Sessions.Last().End - s1.Begin != 24)
					{
						NotificationShow.ShowWarningBox("场次一的开始时间和最后场次的结束时间范围为24小时！");
						return false;
					}
					for (int i = 1; i < Sessions.Count; i++)
					{
						var current = Sessions[i - 1];
						var next = Sessions[i];
						// Each session must start no earlier than the previous one ends and must
						// have a positive length; gaps between sessions are allowed.
						if (next.Begin < current.End)
						{
							NotificationShow.ShowWarningBox("场次起始时间需在上一场次之后");
							return false;
						}
						if (current.End <= current.Begin || next.End <= next.Begin)
						{
							NotificationShow.ShowWarningBox("场次起始时间必须小于终止时间");
							return false;
						}
					}
				}
				else
				{
					NotificationShow.ShowWarningBox("至少选择一个场次！");
					return false;
				}
			}
			// Model 4 keeps its per-minute price in PricePerHour too, so the same field is checked
			// under a per-minute message.
			if (SelectedBillingModel == 4 && PricePerHour < 0)
			{
				NotificationShow.ShowWarningBox("每分钟价格不能为负数！");
				return false;
			}

			if (SelectedBillingModel == 5)
			{
				if (Sessions.Any())
				{
					var s1 = Sessions.First();
					if (Sessions.Last().End - s1.Begin != 24)
					{
						NotificationShow.ShowWarningBox("时段一的开始时间和最后时段的结束时间范围为24小时！");
						return false;
					}
					for (int i = 1; i < Sessions.Count; i++)
					{
						var current = Sessions[i - 1];
						var next = Sessions[i];
						if (next.Begin < current.End)
						{
							NotificationShow.ShowWarningBox("时段起始时间需在上一场次之后");
							return false;
						}
						if (current.End <= current.Begin || next.End <= next.Begin)
						{
							NotificationShow.ShowWarningBox("时段起始时间必须小于终止时间");
							return false;
						}
					}
				}
				else
				{
					NotificationShow.ShowWarningBox("至少选择一个时段！");
					return false;
				}
			}

			if (OTMode == 1)
			{
				if (SelectedBillingModel == 2 && PricePerHour < 0)
				{
					NotificationShow.ShowWarningBox("小时价格不能为负数！");
					return false;
				}
				if (SelectedBillingModel == 3 && LeastTimeOfSession < 0)
				{
					NotificationShow.ShowWarningBox("包场超时时长不能为负数！");
					return false;
				}
			}
			// Complex overtime needs 0 ≤ OTMode2Point1 ≤ OTMode2Point2 ≤ 60 minutes.
			if (OTMode == 2)
			{
				if (OTMode2Point2 < 0 || OTMode2Point1 < 0)
				{
					NotificationShow.ShowWarningBox("超时分钟数不能为负数！");
					return false;
				}
				if (OTMode2Point2 < OTMode2Point1)
				{
					NotificationShow.ShowWarningBox("超时终止时间应大于起始时间！");
					return false;
				}
				if (OTMode2Point2 > 60)
				{
					NotificationShow.ShowWarningBox("超时分钟数不能大于60分钟！");
					return false;
				}
				if (SelectedBillingModel == 2 || SelectedBillingModel == 3)
				{
					if (PricePerHour < 0)
					{
						NotificationShow.ShowWarningBox("小时价格不能为负数！");
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Maps a DayOfWeek name as produced by ToString to the matching checkbox; any other string
		/// returns false.
		/// </summary>
		public bool IsInsertDate(string dayofweek)
		{
			bool returnresult = false;
			switch (dayofweek)
			{
				case "Monday":
					{
						if (IsModay)
						{
							returnresult = true;
						}
					}
					break;
				case "Tuesday":
					{
						if (IsTuesday)
						{
							returnresult = true;
						}
					}
					break;
				case "Wednesday":
					{
						if (IsWendsday)
						{
							returnresult = true;
						}
					}
					break;
				case "Thursday":
					{
						if (IsThusday)
						{
							returnresult = true;
						}
					}
					break;
				case "Friday":
					{
						if (IsFriday)
						{
							returnresult = true;
						}
					}
					break;
				case "Saturday":
					{
						if (IsSaturday)
						{
							returnresult = true;
						}
					}
					break;
				case "Sunday":
					{
						if (IsSunday)
						{
							returnresult = true;
						}
					}
					break;
			}
			return returnresult;
		}
		public bool IsDayInDate()
		{
			bool returnresult = false;
			// Walks one day at a time from BeginTime through EndTime and stops at the first
			// weekday that is ticked. If either end is null, the lifted comparison is false, so
			// the loop never runs and the result is false.
			for (DateTime? date = BeginTime; date <= EndTime; date = date.Value.AddDays(1))  //当其已大于指定数值时停止循环
			{
				if (IsInsertDate(date.Value.DayOfWeek.ToString()))
				{
					returnresult = true;
					break;
				}
			}
			return returnresult;
		}
		/// <summary>
		/// Nothing is written back unless Validate passes, so a rejected form leaves currentModel
		/// untouched.
		/// </summary>
		private void ComfirmFunc()
		{
			if (Validate())
			{
				currentModel.BillingMethodName = Name.Trim();
				currentModel.HasMostPrice = (short?)(HasMost ? 1 : 0);
				currentModel.MostPrice = HasMost ? Most : (int?)null;
				currentModel.BeginTime = BeginTime;
				currentModel.EndTime = EndTime;
				// Builds the weekday bitmask that Refresh reads back; for example, Monday and
				// Friday give 2 + 32 = 34.
				currentModel.DaysOfWeek = (short)((IsSunday ? 1 : 0) + (IsModay ? 2 : 0) + (IsTuesday ? 4 : 0) + (IsWendsday ? 8 : 0) + (IsThusday ? 16 : 0) + (IsFriday ? 32 : 0) + (IsSaturday ? 64 : 0));
				currentModel.LeastTime = Least_time;
				currentModel.LeastPrice = Least;
				currentModel.IsServiceCharge = (short?)(IsServiceCharge ? 1 : 0);
				currentModel.IsMinCharge = (short?)(IsMinCharge ? 1 : 0);
				currentModel.IsPoint = (short?)(IsPoint ? 1 : 0);

				List<YDBillingMethodArea> areas = new List<YDBillingMethodArea>();
				foreach (var area in Areas)
				{
					// Reuses the stored row's ID so the service can tell existing area links from
					// new ones; SingleOrDefault throws if the stored list holds the same AreaCode
					// twice.
					var old = currentModel.Areas != null ? currentModel.Areas.SingleOrDefault(x => x.AreaCode == area.AreaCode) : (YDBillingMethodArea)null;
					var yDBillingMethodArea = new YDBillingMethodArea { AreaCode = area.AreaCode, BillingMethodCode = currentModel.BillingMethodCode, ID = old == null ? null : old.ID };
					// An unchecked area that already has a stored row is kept but marked deleted,
					// so it can be removed; an unchecked area with no stored row is skipped
					// because there is nothing to delete.
					if (!area.IsChecked)
						yDBillingMethodArea.MarkAsDeleted();
					if (!area.IsChecked && yDBillingMethodArea.ID == null)
						continue;
					areas.Add(yDBillingMethodArea);
				}
				currentModel.Areas = areas;
				currentModel.BillingModel = (short)SelectedBillingModel;
				currentModel.OvertimeMode = (short)OTMode;
				currentModel.PricePerHour = PricePerHour;
				currentModel.PricePerPeriod = PricePerPeriod;
				currentModel.LengthOfPeriod = LengthOfPeriod;
				// Only models 3 and 5 keep sessions, each coded by its position as a string; other
				// models clear them to null.
				currentModel.Sessions = (currentModel.BillingModel == 3 || currentModel.BillingModel == 5) && Sessions != null
				? Sessions.Select(x => new YDBillingMethodSession
				{
					SessionCode = Sessions.IndexOf(x).ToString(),
					BeginTime = x.Begin,
					EndTime = x.End,
					Money = x.Money
				}).ToList()
				: null;
				currentModel.OtMode1Operation = (short)OTMode1Operation;
				currentModel.OtMode2Point1 = OTMode2Point1;
				currentModel.OtMode2Point2 = OTMode2Point2;
				// The third overtime point is always saved as 30 and is never edited in this form.
				currentModel.OtMode2Point3 = 30;
				currentModel.LeastOfSession = LeastTimeOfSession;
				currentModel.SiteCode = User.GetSiteCode().SiteCode;
				currentModel.HotelCode = User.GetUser().HotelCode;
				currentModel.IsEnabled = 1;
				currentModel.IsDelete = 0;
				Submit();
			}

		}

		/// <summary>
		/// Runs whenever any Session's End changes. The first session's Begin plus 24 is the
		/// required end of the chain, and this method reshapes the list so it still reaches that
		/// end. It relies on each Index matching the session's position in Sessions.
		/// </summary>
		private void FreshSessionsEnd(Session model)
		{
			if (Sessions == null)
				return;
			int lastIndex = Sessions.Count - 1;
			int start = Sessions.First().Begin;
			int end = start + 24;
			//当修改的是最后一个时段
			if (model.Index == lastIndex)
			{
				// Ending the last session too early appends a filler session. For example, with
				// start 8, moving the last End to 20 adds a session 20–32 linked after it.
				if (model.End - start < 24)
				{
					Sessions.Add(new Session(lastIndex + 1, model.End, end, 0)
					{
						Prev = model
					});
				}
				else if (model.End - start > 24)
				{
					// Ending the last session too late moves the first Begin instead. For example,
					// with start 8 and last End 34, Begin becomes 10. That fires
					// FreshSessionsBegin, which sets the last End to 34 again; the span is now
					// exactly 24, so the chain stops.
					Sessions.First().Begin = model.End - 24;
				}
			}
			//当修改的不是最后一个时段
			else
			{
				//如果时段满足要求
				if (model.End - start == 24)
				{
					// When an inner session already reaches the full 24 hours, every later session
					// is dropped and the new last session is unlinked from the removed ones.
					// Because the new last session is this one, the shift below is then skipped.
					Sessions = new ObservableCollection<Session>(Sessions.Take(model.Index + 1));
					Sessions.Last().Next = null;
				}
				//移动后一个时段的开始时间至当前时段的结束时间
				if (model.Next != null)
				{
					// Closes any gap by starting the next session where this one ends. Begin
					// changes on sessions other than the first do nothing in FreshSessionsBegin,
					// so this does not cascade further.
					model.Next.Begin = model.End;
				}

			}
		}

		/// <summary>
		/// Moving the first session's Begin pulls the last session's End along to keep the 24-hour
		/// span. The resulting End message then finds the span already correct, so nothing else
		/// changes. Begin changes on any other session are ignored here.
		/// </summary>
		private void FreshSessionsBegin(Session model)
		{
			if (model.Index == 0)
			{
				//移动最后一个时段至当前时段的24小时后
				Sessions.Last().End = model.Begin + 24;
			}
		}

		private void Submit()
		{

			// A positive ID means the method already exists, so it is updated with modifier
			// details; otherwise it is inserted with creator details.
			if (currentModel.ID > 0)
			{
				currentModel.Modifier = User.GetUser().UserId;
				currentModel.UpdateTime = System.DateTime.Now;

				string result = ServiceConnect.SysConnect.UpdateBillingMethod(currentModel);
				if (result == Constants.SUCCESS)
				{
					NotificationShow.ShowSuccessBox("成功");
					// Result reports to the caller whether the save succeeded; only a success
					// closes the window, so after a failure the dialog stays open for correction.
					Result = true;
					this.CloseWindowFunc();
				}
				else if (result == Constants.ERROR2)
				{
					NotificationShow.ShowWarningBox("该计费名称已存在");
					Result = false;
				}
				else
				{
					NotificationShow.ShowWarningBox("失败");
					Result = false;
				}
			}
			else
			{
				currentModel.Creater = User.GetUser().UserId;
				currentModel.CreateTime = System.DateTime.Now;
				string result = ServiceConnect.SysConnect.SaveBillingMethod(currentModel);
				if (result == Constants.SUCCESS)
				{
					NotificationShow.ShowSuccessBox("成功");
					Result = true;
					this.CloseWindowFunc();
				}
				else if (result == Constants.ERROR2)
				{
					NotificationShow.ShowWarningBox("该计费名称已存在");
					Result = false;
				}
				else
				{
					NotificationShow.ShowWarningBox("失败");
					Result = false;
				}
			}
		}


		private ObservableCollection<AreaItem> _areas;

		public ObservableCollection<AreaItem> Areas
		{
			get { return _areas; }
			set
			{
				_areas = value;
				RaisePropertyChanged("Areas");
			}
		}

		/// <summary>
		/// One selectable table area in the dialog; IsChecked decides whether ComfirmFunc keeps,
		/// adds or deletes the area link.
		/// </summary>
		public class AreaItem : BaseViewModel
		{
			public AreaItem(string areaCode, string areaName, bool isChecked)
			{
				this._areaCode = areaCode;
				this._areaName = areaName;
				this._isChecked = isChecked;
			}

			public AreaItem()
			{

			}

			private string _areaCode;

			public string AreaCode
			{
				get { return _areaCode; }
				set
				{
					_areaCode = value;
					RaisePropertyChanged("AreaCode");
				}
			}

			private string _areaName;

			public string AreaName
			{
				get { return _areaName; }
				set
				{
					_areaName = value;
					RaisePropertyChanged("AreaName");
				}
			}

			private bool _isChecked;

			public bool IsChecked
			{
				get { return _isChecked; }
				set
				{
					_isChecked = value;
					RaisePropertyChanged("IsChecked");
				}
			}


		}

		private System.DateTime? _beginTime;

		public System.DateTime? BeginTime
		{
			get { return _beginTime; }
			set
			{
				_beginTime = value;
				RaisePropertyChanged("BeginTime");
			}
		}

		private System.DateTime? _endTime;

		public System.DateTime? EndTime
		{
			get { return _endTime; }
			set
			{
				_endTime = value;
				RaisePropertyChanged("EndTime");
			}
		}

		private bool _hasMost;

		public bool HasMost
		{
			get { return _hasMost; }
			set
			{
				_hasMost = value;
				RaisePropertyChanged("HasMost");
			}
		}

		private bool _isFriday;

		public bool IsFriday
		{
			get { return _isFriday; }
			set
			{
				_isFriday = value;
				RaisePropertyChanged("IsFriday");
			}
		}

		private bool _isModay;

		public bool IsModay
		{
			get { return _isModay; }
			set
			{
				_isModay = value;
				RaisePropertyChanged("IsModay");
			}
		}

		private bool _isSaturday;

		public bool IsSaturday
		{
			get { return _isSaturday; }
			set
			{
				_isSaturday = value;
				RaisePropertyChanged("IsSaturday");
			}
		}

		private bool _isSunday;

		public bool IsSunday
		{
			get { return _isSunday; }
			set
			{
				_isSunday = value;
				RaisePropertyChanged("IsSunday");
			}
		}

		private bool _isThusday;

		public bool IsThusday
		{
			get { return _isThusday; }
			set
			{
				_isThusday = value;
				RaisePropertyChanged("IsThusday");
			}
		}

		private bool _isTuesday;

		public bool IsTuesday
		{
			get { return _isTuesday; }
			set
			{
				_isTuesday = value;
				RaisePropertyChanged("IsTuesday");
			}
		}

		private bool _isWendsday;

		public bool IsWendsday
		{
			get { return _isWendsday; }
			set
			{
				_isWendsday = value;
				RaisePropertyChanged("IsWendsday");
			}
		}

		private int _least;

		public int Least
		{
			get { return _least; }
			set
			{
				_least = value;
				RaisePropertyChanged("Least");
			}
		}

		private int _leastTime;

		public int Least_time
		{
			get { return _leastTime; }
			set
			{
				_leastTime = value;
				RaisePropertyChanged("Least_time");
			}
		}

		private int _most;

		public int Most
		{
			get { return _most; }
			set
			{
				_most = value;
				RaisePropertyChanged("Most");
			}
		}

		private string _name;

		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				RaisePropertyChanged("Name");
			}
		}

		/// <summary>
		/// The setter only acts on true, so unchecking the radio button never changes OTMode; the
		/// mode changes only when the other option is chosen.
		/// </summary>
		public bool IsOTComplexChecked
		{
			get { return OTMode == 2; }
			set
			{
				if (value)
				{
					OTMode = 2;
					RaisePropertyChanged("IsOTSimpleChecked");
					RaisePropertyChanged("IsOTComplexChecked");
				}
			}
		}

		public bool IsOTSimpleChecked
		{
			get { return OTMode == 1; }
			set
			{
				if (value)
				{
					OTMode = 1;
					RaisePropertyChanged("IsOTSimpleChecked");
					RaisePropertyChanged("IsOTComplexChecked");
				}
			}
		}

		private int _otMode;

		public int OTMode
		{
			get { return _otMode; }
			set
			{
				// Raises change notifications for both computed radio properties, because they
				// read this field.
				_otMode = value;
				RaisePropertyChanged("IsOTSimpleChecked");
				RaisePropertyChanged("IsOTComplexChecked");
				RaisePropertyChanged("OTMode");
			}
		}

		private Visibility _perHourPartVisibility;

		public Visibility PerHourPartVisibility
		{
			get { return _perHourPartVisibility; }
			set
			{
				_perHourPartVisibility = value;
				RaisePropertyChanged("PerHourPartVisibility");
			}
		}

		private Visibility _perPeriodPartVisibility;

		public Visibility PerPeriodPartVisibility
		{
			get { return _perPeriodPartVisibility; }
			set
			{
				_perPeriodPartVisibility = value;
				RaisePropertyChanged("PerPeriodPartVisibility");
			}
		}

		private Visibility _perSessionPartVisibility;

		public Visibility PerSessionPartVisibility
		{
			get { return _perSessionPartVisibility; }
			set
			{
				_perSessionPartVisibility = value;
				RaisePropertyChanged("PerSessionPartVisibility");
			}
		}
		private Visibility _perMinutePartVisibility;

		public Visibility PerMinutePartVisibility
		{
			get { return _perMinutePartVisibility; }
			set
			{
				_perMinutePartVisibility = value;
				RaisePropertyChanged("PerMinutePartVisibility");
			}
		}
		private Visibility _perHourInSessionPartVisibility;

		public Visibility PerHourInSessionPartVisibility
		{
			get { return _perHourInSessionPartVisibility; }
			set
			{
				_perHourInSessionPartVisibility = value;
				RaisePropertyChanged("PerHourInSessionPartVisibility");
			}
		}

		private int _selectedBillingModel;

		public int SelectedBillingModel
		{
			get { return _selectedBillingModel; }
			set
			{
				_selectedBillingModel = value;
				RaisePropertyChanged("SelectedBillingModel");
				// Every assignment, including the one at the end of Refresh, reshapes the visible
				// sections and the session list through SwitchBillingModel.
				SwitchBillingModel(value);
			}
		}

		/// <summary>
		/// Keys are the billing model ids that SwitchBillingModel, Validate and ComfirmFunc test
		/// for.
		/// </summary>
		private static readonly Dictionary<int, string> BillingModels = new Dictionary<int, string>
		{
			{ 4,"按分钟计费" },
			{ 1,"按小时计费"},
			{ 2 ,"按包段计费"},
			{ 5, "按分段计费" },
			{ 3,"按包场计费" },

		};

		public Dictionary<int, string> Types
		{
			get
			{
				return BillingModels;
			}
		}

		private bool _isMinCharge;

		public bool IsMinCharge
		{
			get { return _isMinCharge; }
			set
			{
				_isMinCharge = value;
				RaisePropertyChanged("IsMinCharge");
			}
		}
		private bool _isPoint;

		public bool IsPoint
		{
			get { return _isPoint; }
			set
			{
				_isPoint = value;
				RaisePropertyChanged("IsPoint");
			}
		}
		private bool _isServiceCharge;

		public bool IsServiceCharge
		{
			get { return _isServiceCharge; }
			set
			{
				_isServiceCharge = value;
				RaisePropertyChanged("IsServiceCharge");
			}
		}

		private int _otMode1Operation;

		public int OTMode1Operation
		{
			get { return _otMode1Operation; }
			set
			{
				_otMode1Operation = value;
				RaisePropertyChanged("OTMode1Operation");
			}
		}

		/// <summary>
		/// Keys are the OTMode1Operation values that Refresh defaults to 1 and ComfirmFunc stores
		/// as a short.
		/// </summary>
		private static readonly Dictionary<int, string> OT1Mode1Operations = new Dictionary<int, string>
		{
			{ 1,"免去" },
			{ 2,"按半小时计费" },
			{ 3,"按一小时计费" }
		};

		public Dictionary<int, string> OTMode1Operations
		{
			get
			{
				return OT1Mode1Operations;
			}
		}

		private int _otMode2Point1;

		public int OTMode2Point1
		{
			get { return _otMode2Point1; }
			set
			{
				_otMode2Point1 = value;
				RaisePropertyChanged("OTMode2Point1");
			}
		}
		private int _otMode2Point2;

		public int OTMode2Point2
		{
			get { return _otMode2Point2; }
			set
			{
				_otMode2Point2 = value;
				RaisePropertyChanged("OTMode2Point2");
			}
		}

		private int _pricePerHour;

		public int PricePerHour
		{
			get { return _pricePerHour; }
			set
			{
				_pricePerHour = value;
				RaisePropertyChanged("PricePerHour");
			}
		}

		private int _lengthOfPeriod;

		public int LengthOfPeriod
		{
			get { return _lengthOfPeriod; }
			set
			{
				_lengthOfPeriod = value;
				RaisePropertyChanged("LengthOfPeriod");
			}
		}

		private int _pricePerPeriod;

		public int PricePerPeriod
		{
			get { return _pricePerPeriod; }
			set
			{
				_pricePerPeriod = value;
				RaisePropertyChanged("PricePerPeriod");
			}
		}

		private int _leastOfSession;

		public int LeastTimeOfSession
		{
			get { return _leastOfSession; }
			set
			{
				_leastOfSession = value;
				RaisePropertyChanged("LeastTimeOfSession");
			}
		}

		private ObservableCollection<Session> _sessions;

		public ObservableCollection<Session> Sessions
		{
			get { return _sessions; }
			set
			{
				_sessions = value;
				RaisePropertyChanged("Sessions");
			}
		}

		/// <summary>
		/// One time range in the session chain. It is linked to its neighbours through Prev and
		/// Next, and it reports its Begin and End changes to the owning view model through
		/// Messenger tokens.
		/// </summary>
		public class Session : BaseViewModel, IDataErrorInfo
		{
			public Session(int index, int begin, int end, int money, Dictionary<int, string> sttimepoint = null, Dictionary<int, string> edtimepoint = null, Session prev = null, Session next = null)
			{
				_index = index;
				_begin = begin;
				_end = end;
				_money = money;
				// Without explicit lists, both pickers offer all 48 shared time points, which
				// allows end times on the next day.
				_stTimePoints = sttimepoint ?? TimePoints;
				_edTimePoints = edtimepoint ?? TimePoints;
				_prev = prev;
				_next = next;
			}

			private int _begin;

			public int Begin
			{
				get { return _begin; }
				set
				{
					_begin = value;
					RaisePropertyChanged("Begin");
					// Every assignment broadcasts, even one made by a handler, which is why
					// FreshSessionsBegin and FreshSessionsEnd must reach a state where they stop
					// changing values.
					Messenger.Default.Send(this, "AddAndEditBillingMethodVM.Sessions.Begin");
				}
			}


			private int _end;

			public int End
			{
				get { return _end; }
				set
				{
					_end = value;
					RaisePropertyChanged("End");
					Messenger.Default.Send(this, "AddAndEditBillingMethodVM.Sessions.End");
				}
			}

			private int _index;

			public int Index
			{
				get { return _index; }
				set
				{
					_index = value;
					RaisePropertyChanged("Index");
					RaisePropertyChanged("CHIndex");
				}
			}

			private int _money;

			public int Money
			{
				get { return _money; }
				set
				{
					_money = value;
					RaisePropertyChanged("Money");
				}
			}

			/// <summary>
			/// Numbers sessions from one for display; Index 0 is shown as position 1 through
			/// NumberToChinese.
			/// </summary>
			public string CHIndex { get { return NumberToChinese(Index + 1); } }

			private Dictionary<int, string> _stTimePoints;

			/// <summary>
			/// 开始时间的可选时间表
			/// </summary>
			public Dictionary<int, string> STTimePoints
			{
				get
				{
					return _stTimePoints;

				}
				set
				{
					_stTimePoints = value;
					RaisePropertyChanged("STTimePoints");
				}
			}

			private Dictionary<int, string> _edTimePoints;

			/// <summary>
			/// 结束时间的可选时间表
			/// </summary>
			public Dictionary<int, string> EDTimePoints
			{
				get
				{
					return _edTimePoints;

				}
				set
				{
					_edTimePoints = value;
					RaisePropertyChanged("EDTimePoints");
				}
			}

			private Session _prev;

			public Session Prev
			{
				get { return _prev; }
				set
				{
					// Clears the old neighbour's back-link first, then links the new one both ways
					// through the field, so no extra change notifications fire. For example,
					// setting b.Prev = a also sets a's next session to b.
					if (_prev != null)
					{
						_prev._next = null;
					}
					_prev = value;
					RaisePropertyChanged("Prev");
					if (_prev != null && _prev.Next != this)
					{
						_prev._next = this;
					}
				}
			}

			private Session _next;
			public Session Next
			{
				get { return _next; }
				set
				{
					if (_next != null)
					{
						_next._prev = null;
					}
					_next = value;
					RaisePropertyChanged("Next");
					if (_next != null && _next.Prev != this)
					{
						_next._prev = this;
					}
				}
			}
			private string _error;

			public string Error
			{
				get { return _error; }
				private set { _error = value; }
			}

			public string this[string columnName]
			{
				get
				{
					// Returns an empty string for every column, so bindings never get a field
					// error from this indexer.
					return string.Empty;
				}
			}
		}



		private RelayCommand _cancelCommand;

		/// <summary>
		/// 返回按钮。
		/// </summary>
		public RelayCommand CancelCommand
		{
			get
			{
				return _cancelCommand
					?? (_cancelCommand = new RelayCommand(CloseWindowFunc));
			}
		}

		private RelayCommand _confirmCommand;

		/// <summary>
		/// 确认按钮。
		/// </summary>
		public RelayCommand ComfirmCommand
		{
			get
			{
				return _confirmCommand
					?? (_confirmCommand = new RelayCommand(ComfirmFunc));
			}
		}
		/// <summary>
		/// 数字转中文金额 2018/9/2 
		/// </summary>
		/// <param name="number">待转换的数字</param>
		/// <returns>转换后的中文金额</returns>
		public static string NumberToChinese(int number)
		{
			// Formats the number with a custom pattern, collapses parts with the regular
			// expression, then replaces each remaining character by looking it up in the character
			// table at its offset from '-'.
			return Regex.Replace(Regex.Replace(number.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A"),
			"((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\\.]|$))))",
			 "${b}${z}"), ".", m => "负 空零一二三四五六七八九空空空空空空空分角十百千万亿兆京垓秭穰"[m.Value[0] - '-'].ToString());
		}

		/// <summary>
		/// Filled once by the static constructor and shared by the view model and every Session as
		/// the default picker list.
		/// </summary>
		private static readonly Dictionary<int, string> TimePoints = new Dictionary<int, string>();

		/// <summary>
		/// Set by Submit after a save attempt; the cancel path leaves it unchanged.
		/// </summary>
		public bool Result
		{
			get; set;
		}

		static AddAndEditBillingMethodVM()
		{
			for (int i = 0; i < 48; i++)
			{
				// Keys 0 to 47 count hours from midnight. Keys from 24 on get the next-day prefix
				// with the hour modulo 24, so key 30 is labelled as next day 6 o'clock.
				TimePoints.Add(i, string.Format("{0}{1}点", i / 24 == 0 ? "" : "次日", i % 24));
			}

		}

		private bool _isValid;
		/// <summary>
		/// Validate checks this flag before anything else and rejects the form while it is false.
		/// </summary>
		public bool IsValid
		{
			get { return _isValid; }
			set
			{
				_isValid = value;
				RaisePropertyChanged("IsValid");
			}
		}
	}
}
