/*
 * Edits forward room prices for one room price code. The constructor looks up the code's record.
 * The view fills RoomPrice with per-room-type settings and sets a StartTime–EndTime range. Save
 * turns these into one dated price record per room type per day. Save runs Validation first and
 * then sends all records to the server in one SaveBatchForwardPrice call, returning its result.
 * Each SetRoomPrice has a Type: 1 gives every day the single price from GetPrice, and 2 uses the
 * weekday price that matches each date.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;

namespace Common.RoomPriceCode.ViewModel {
	public class ChangeRoomPriceCodeVM : Common.ViewModelBase.BaseViewModel, INotifyPropertyChanged {
		/// <summary>
		/// The code passed to the constructor; it is used to look up Code and is stamped as
		/// RoomPriceCode on every saved record.
		/// </summary>
		string RoomPriceCode;
		private ObservableCollection<SetRoomPrice> _RoomPrice;
		private THRoomPriceCode _code;
		private decimal? _price;
		private DateTime? _StartTime;
		private DateTime? _EndTime;
		private DateTime _EnableStartTime;
		private DateTime _EnableEndTime;

		public ChangeRoomPriceCodeVM(string code) {
			this.RoomPriceCode = code;
			this.init();
		}
		/// <summary>
		/// Sets the earliest selectable start to today's date with the time stripped.
		/// FirstOrDefault leaves Code null when the search finds nothing, and the Code getter then
		/// stores and returns a new empty record instead.
		/// </summary>
		private void init() {
			this.EnableStartTime = DateTime.Now.Date;
			this.Code = (from a in ServiceConnect.HotelConnect.SearchTHRoomPriceCode(new THRoomPriceCode() { RoomPriceCode = this.RoomPriceCode })
			             select a).FirstOrDefault();
		}
		public ObservableCollection<SetRoomPrice> RoomPrice {
			get {

				// Created on first read, so the view, Validation and Save iterate an empty
				// collection rather than null.
				return this._RoomPrice ?? (this._RoomPrice = new ObservableCollection<SetRoomPrice>());
			}
			set {
				this._RoomPrice = value;
				this.RaisePropertyChanged("RoomPrice");
			}
		}

		public THRoomPriceCode Code {
			get {

				return this._code ?? (this._code = new THRoomPriceCode());
			}
			set {
				this._code = value;
				this.RaisePropertyChanged("Code");
			}
		}

		public decimal? Price {
			get { return this._price; }
			set {
				this._price = value;
				this.RaisePropertyChanged("Price");
			}
		}
		public DateTime? StartTime {
			get { return this._StartTime; }
			set {
				this._StartTime = value;
				// Each new start date moves EnableEndTime to one calendar month later; AddMonths
				// clamps to the target month's last day when needed. Clearing StartTime leaves
				// EnableEndTime unchanged, and EndTime itself is never adjusted here.
				if (this._StartTime.HasValue) {
					this.EnableEndTime = this.StartTime.Value.AddMonths(1);
				}
				this.RaisePropertyChanged("StartTime");
			}
		}

		public DateTime? EndTime {
			get { return this._EndTime; }
			set {
				this._EndTime = value;
				this.RaisePropertyChanged("EndTime");
			}
		}
		public DateTime EnableStartTime {
			get { return this._EnableStartTime; }
			set {
				this._EnableStartTime = value;
				this.RaisePropertyChanged("EnableStartTime");
			}
		}
		public DateTime EnableEndTime {
			get { return this._EnableEndTime; }
			set {
				this._EnableEndTime = value;
				this.RaisePropertyChanged("EnableEndTime");
			}
		}
		/// <summary>
		/// Builds a new DelegateCommand on every read, and CanExecRemove always allows execution.
		/// </summary>
		public DelegateCommand<object> RemoveCommand {
			get {
				return new DelegateCommand<object>(this.ExecRemove, this.CanExecRemove);
			}
		}
		/// <summary>
		/// The command parameter is matched by its string form against each entry's room type code,
		/// and only the first match is removed.
		/// </summary>
		private void ExecRemove(object obj) {
			var typeCode = obj.ToString();
			var item = (from a in RoomPrice
			            where a.Trrommtype.RoomTypeCode == typeCode
			            select a).FirstOrDefault();
			this.RoomPrice.Remove(item);
		}
		private bool CanExecRemove(object obj) {
			return true;
		}

		public bool Save() {
			if (Validation()) {
				// Records are gathered across all entries and sent in a single batch.
				List<THRoomForwardPrice> list = new List<THRoomForwardPrice>();
				foreach (var item in this.RoomPrice) {
					// Computed once per entry because it does not depend on the date; for Type 2
					// entries it is 0 and goes unused.
					decimal price = this.GetPrice(item);
					// Days run from StartTime to EndTime inclusive, one day per step. If EndTime
					// is before StartTime the loop never runs, so no records are added and the
					// no-prices message below appears.
					for (DateTime itemDate = this.StartTime.Value; itemDate <= this.EndTime.Value; itemDate = itemDate.AddDays(1)) {
						// A fresh record is made per day so that each list entry carries its own
						// Date and Price.
						var thfp = new THRoomForwardPrice();
						thfp.RoomTypeCode = item.Trrommtype.RoomTypeCode;
						thfp.StartPrice = item.StartPrice;
						thfp.AddTopMoney = item.AddTopMoney;
						thfp.AddUnitTimePrice = item.AddUnitTimePrice;
						thfp.Deposit = item.Deposit;
						thfp.RoomPriceCode = this.RoomPriceCode;
						// Type 1 adds a record for every day. Type 2 adds one only when that
						// weekday's price is set, so entries with only Monday and Friday prices
						// yield two records per week. Any other Type adds nothing.
						if (item.Type == 1) {
							thfp.Price = price;
							thfp.Date = itemDate;
							list.Add(thfp);
						} else if (item.Type == 2) {
							// DayOfWeek converts to 0 for Sunday through 6 for Saturday, which is
							// why Sunday is matched with 0.
							if (Convert.ToInt32(itemDate.DayOfWeek) == 1 && item.MondayPrice != null) {// 周一
								thfp.Date = itemDate;
								thfp.Price = item.MondayPrice;
								list.Add(thfp);
							} else if (Convert.ToInt32(itemDate.DayOfWeek) == 2 && item.TuesdayPrice != null) {// 周二
								thfp.Date = itemDate;
								thfp.Price = item.TuesdayPrice;
								list.Add(thfp);
							} else if (Convert.ToInt32(itemDate.DayOfWeek) == 3 && item.WednesdayPrice != null) {// 周三
								thfp.Date = itemDate;
								thfp.Price = item.WednesdayPrice;
								list.Add(thfp);
							} else if (Convert.ToInt32(itemDate.DayOfWeek) == 4 && item.ThursdayPrice != null) {// 周四
								thfp.Date = itemDate;
								thfp.Price = item.ThursdayPrice;
								list.Add(thfp);
							} else if (Convert.ToInt32(itemDate.DayOfWeek) == 5 && item.FridayPrice != null) {// 周五
								thfp.Date = itemDate;
								thfp.Price = item.FridayPrice;
								list.Add(thfp);
							} else if (Convert.ToInt32(itemDate.DayOfWeek) == 6 && item.SaturdayPrice != null) {// 周六
								thfp.Date = itemDate;
								thfp.Price = item.SaturdayPrice;
								list.Add(thfp);
							} else if (Convert.ToInt32(itemDate.DayOfWeek) == 0 && item.SundayPrice != null) {// 周天
								thfp.Date = itemDate;
								thfp.Price = item.SundayPrice;
								list.Add(thfp);
							}
						}
					}
				}
				// Also reached when RoomPrice is empty, because Validation loops over no entries
				// and passes.
				if (list.Count > 0) {
					return ServiceConnect.HotelConnect.SaveBatchForwardPrice(list);
				} else {
					Application.Current.Dispatcher.Invoke(new Action(() => {
						EventHandlerArgs ehargs = new EventHandlerArgs();
						ehargs.Message = "未设置任何房型价格";
						CustomShowMessage.ShowMessage(null, ehargs);
					}));
					return false;
				}
			} else {
				return false;
			}
		}
		/// <summary>
		/// Returns the single daily price for Type 1 entries and 0 for any other Type or for labels
		/// that match no branch. The first list option takes PriceVal as is. The second option
		/// starts from OriPrice and either keeps it, adds or subtracts PriceVal as an amount, or
		/// scales it by 1 plus or minus PriceVal as a fraction. Amount changes are returned
		/// unrounded.
		/// </summary>
		private decimal GetPrice(SetRoomPrice p) {
			decimal rt = default(decimal);
			if (p.Type == 1) {
				if (p.SelectPriceList == "固定价格") {
					rt = p.PriceVal.Value;
				} else if (p.SelectPriceList == "引用门市价") {
					if (p.SelectPriceType == "不变") {
						rt = p.OriPrice.Value;
					} else if (p.SelectPriceType == "上调金额") {
						rt = p.OriPrice.Value + p.PriceVal.Value;
					} else if (p.SelectPriceType == "下调金额") {
						rt = p.OriPrice.Value - p.PriceVal.Value;
					} else if (p.SelectPriceType == "上浮比例") {
						// PriceVal is a fraction here. For example, OriPrice 199.99 with PriceVal
						// 0.1 gives 219.989; the floor option turns this into 219, and either
						// two-decimal option gives 219.99. An unmatched option returns the
						// unrounded value.
						rt = p.OriPrice.Value * (1 + p.PriceVal.Value);
						if (p.SelectOption == "保留到分") {
							// Rounds to two decimal places, e.g. 123.456 becomes 123.46.
							rt = Math.Round(rt, 2, MidpointRounding.AwayFromZero);
						} else if (p.SelectOption == "舍零取整") {
							rt = Math.Floor(rt);
						} else if (p.SelectOption == "四舍五入") {
							rt = Math.Round(rt, 2, MidpointRounding.AwayFromZero);
						}
					} else if (p.SelectPriceType == "下浮比例") {
						// For example, OriPrice 200 with PriceVal 0.15 gives 170.00. The same
						// three rounding options apply as for the upward ratio above.
						rt = p.OriPrice.Value * (1 - p.PriceVal.Value);
						if (p.SelectOption == "保留到分") {
							rt = Math.Round(rt, 2, MidpointRounding.AwayFromZero);
						} else if (p.SelectOption == "舍零取整") {
							rt = Math.Floor(rt);
						} else if (p.SelectOption == "四舍五入") {
							rt = Math.Round(rt, 2, MidpointRounding.AwayFromZero);
						}
					}
				}
			}
			return rt;
		}
		/// <summary>
		/// Checks run in a fixed order and return false at the first failure, so only one message
		/// is shown at a time. The order is start date, end date, then for each entry its four
		/// required amounts, then the daily price for Type 1 or at least one weekday price for Type
		/// 2. Messages go through Dispatcher.Invoke, which runs the display on the UI thread even
		/// when Validation is called from another thread.
		/// </summary>
		private bool Validation() {
			if (!this.StartTime.HasValue) {
				Application.Current.Dispatcher.Invoke(new Action(() => {
					EventHandlerArgs ehargs = new EventHandlerArgs();
					ehargs.Message = "请选择起始时间";
					CustomShowMessage.ShowMessage(null, ehargs);
				}));
				return false;
			}
			if (!this.EndTime.HasValue) {
				Application.Current.Dispatcher.Invoke(new Action(() => {
					EventHandlerArgs ehargs = new EventHandlerArgs();
					ehargs.Message = "请选择结束时间";
					CustomShowMessage.ShowMessage(null, ehargs);
				}));
				return false;
			}
			foreach (var item in this.RoomPrice) {
				if (!item.StartPrice.HasValue) {
					Application.Current.Dispatcher.Invoke(new Action(() => {
						EventHandlerArgs ehargs = new EventHandlerArgs();
						ehargs.Message = "请设置房型：" + item.Trrommtype.RoomTypeTitle + " 起步价";
						CustomShowMessage.ShowMessage(null, ehargs);
					}));
					return false;
				}
				if (!item.AddUnitTimePrice.HasValue) {
					Application.Current.Dispatcher.Invoke(new Action(() => {
						EventHandlerArgs ehargs = new EventHandlerArgs();
						ehargs.Message = "请设置：" + item.Trrommtype.RoomTypeTitle + " 小时价";
						CustomShowMessage.ShowMessage(null, ehargs);
					}));
					return false;
				}
				if (!item.AddTopMoney.HasValue) {
					Application.Current.Dispatcher.Invoke(new Action(() => {
						EventHandlerArgs ehargs = new EventHandlerArgs();
						ehargs.Message = "请设置：" + item.Trrommtype.RoomTypeTitle + " 加收封顶";
						CustomShowMessage.ShowMessage(null, ehargs);
					}));
					return false;
				}
				if (!item.Deposit.HasValue) {
					Application.Current.Dispatcher.Invoke(new Action(() => {
						EventHandlerArgs ehargs = new EventHandlerArgs();
						ehargs.Message = "请设置：" + item.Trrommtype.RoomTypeTitle + " 预收房费";
						CustomShowMessage.ShowMessage(null, ehargs);
					}));
					return false;
				}
				if (item.Type == 1) {
					if (!item.PriceVal.HasValue) {
						Application.Current.Dispatcher.Invoke(new Action(() => {
							EventHandlerArgs ehargs = new EventHandlerArgs();
							ehargs.Message = "请设置每日价";
							CustomShowMessage.ShowMessage(null, ehargs);
						}));
						return false;
					}
				} else if (item.Type == 2) {
					// Fails only when all seven weekday prices are empty; any single one being set
					// is enough.
					if (!item.MondayPrice.HasValue
					    && !item.TuesdayPrice.HasValue
					    && !item.WednesdayPrice.HasValue
					    && !item.ThursdayPrice.HasValue
					    && !item.FridayPrice.HasValue
					    && !item.SaturdayPrice.HasValue
					    && !item.SundayPrice.HasValue) {
						Application.Current.Dispatcher.Invoke(new Action(() => {
							EventHandlerArgs ehargs = new EventHandlerArgs();
							ehargs.Message = "请至少设置一个每周价";
							CustomShowMessage.ShowMessage(null, ehargs);
						}));
						return false;
					}
				}
			}
			return true;
		}
	}
}
