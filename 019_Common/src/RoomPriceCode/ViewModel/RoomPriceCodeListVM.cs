/*
 * Backs a filtered, paged list of forward room prices. init fills three filter lists (open state,
 * validity and check-in way) and picks a default in each. It also loads room types from the
 * server, leaving out the one whose code is "HYS" followed by the current user's hotel code.
 * LoadData passes AsyncLoadData one delegate that builds a THRoomForwardPriceParams from the
 * selected filter codes, the NameOrCode text and today's date, fetches one page of Hashtable rows,
 * and rebuilds Page from the counts the server wrote back. A second delegate clears IsBusy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Common.RoomPriceCode.BaseClass;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using System.Windows;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Hotel;

namespace Common.RoomPriceCode.ViewModel {
	public class RoomPriceCodeListVM : Common.ViewModelBase.BaseViewModel, INotifyPropertyChanged {
		private string _NameOrCode;
		/// <summary>
		/// One Hashtable per row, holding whatever keys the server returns.
		/// </summary>
		private List<Hashtable> _ForwardPriceList;
		private Hashtable _SelectedForwardPrice;
		private PageUtil _page;
		private Selection _selectState;
		private ObservableCollection<Selection> _stateList;
		private Selection _selectValid;
		private ObservableCollection<Selection> _validList;
		private Selection _selectCheckinway;
		private ObservableCollection<Selection> _checkinwayList;
		/// <summary>
		/// Filled once in init and not reloaded by LoadData.
		/// </summary>
		private List<TRRoomType> _roomTypeList;
		
		public RoomPriceCodeListVM() {
			this.init();
		}
		private void init() {
			this.StateList = new ObservableCollection<Selection>();
			this.StateList.Add(new Selection() {
			                   	Code = "",
			                   	Name = "全部"
			                   });
			this.StateList.Add(new Selection() {
			                   	Code = "1",
			                   	Name = "启用"
			                   });
			this.StateList.Add(new Selection() {
			                   	Code = "0",
			                   	Name = "禁用"
			                   });
			// Defaults the state filter to the second entry, code "1", instead of the first.
			this.SelectState = this.StateList[1];
			this.ValidList = new ObservableCollection<Selection>();
			this.ValidList.Add(new Selection() {
			                   	Code = "",
			                   	Name = "全部"
			                   });
			this.ValidList.Add(new Selection() {
			                   	Code = "1",
			                   	Name = "有效"
			                   });
			this.ValidList.Add(new Selection() {
			                   	Code = "2",
			                   	Name = "已过期"
			                   });
			this.ValidList.Add(new Selection() {
			                   	Code = "3",
			                   	Name = "即将过期"
			                   });
			// Likewise defaults validity to the entry with code "1"; check-in way below defaults
			// to its first entry.
			this.SelectValid = this.ValidList[1];
			this.CheckinwayList = new ObservableCollection<Selection>();
			this.CheckinwayList.Add(new Selection() {
			                        	Code = "",
			                        	Name = "全部"
			                        });
			this.CheckinwayList.Add(new Selection() {
			                        	Code = "1",
			                        	Name = "全天房"
			                        });
			this.CheckinwayList.Add(new Selection() {
			                        	Code = "2",
			                        	Name = "钟点房"
			                        });
			this.CheckinwayList.Add(new Selection() {
			                        	Code = "3",
			                        	Name = "特殊房"
			                        });
			this.CheckinwayList.Add(new Selection() {
			                        	Code = "4",
			                        	Name = "免费房"
			                        });
			this.SelectCheckinway = this.CheckinwayList[0];
			// The current user must be a THUser, because the direct cast throws for any other
			// type, and the HotelCode read throws on null. Its hotel code forms the single
			// room-type code excluded from RoomTypeList.
			string hotelcode = ((MELREVIO.Server.Models.Hotel.THUser)(User.GetUser())).HotelCode;
			this.RoomTypeList = ((from a in ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType())
			                      where a.RoomTypeCode != "HYS" + hotelcode
			                      select a)).ToList();
		}
		/// <summary>
		/// IsBusy is set before the work starts, and only the second delegate resets it, so it
		/// stays true until AsyncLoadData invokes that delegate.
		/// </summary>
		public void LoadData(int pageindex, int pagesize) {
			this.IsBusy = true;
			AsyncLoadData async = new AsyncLoadData();
			async.LoadData(
				delegate {
					// Filter selections and NameOrCode are read when this delegate runs, not when
					// LoadData is called.
					THRoomForwardPriceParams param = new THRoomForwardPriceParams();
					param.CheckInWay = SelectCheckinway.Code;
					param.IsOpen = SelectState.Code;
					param.Effect = SelectValid.Code;
					param.Date = DateTime.Now.Date;
					param.NameOrCode = NameOrCode;
					param.PageSize = pagesize;
					param.PageIndex = pageindex;
					// param is passed by ref: the server call fills PageCount and RecordCount,
					// which the new Page below reads, so Page must be built after this call.
					ForwardPriceList = ServiceConnect.HotelConnect.SelectTHRoomForwardPricePPage(ref param);
					// Replacing Page raises a single PropertyChanged for the whole pager, with the
					// requested index and size copied back in.
					Page = new PageUtil(1) {
						PageCount = param.PageCount,
						PageIndex = pageindex,
						Pagesize = pagesize,
						TotalCount = param.RecordCount
					};
				},
				delegate {
					this.IsBusy = false;
				}
			);
		}
		#region Property
		public string NameOrCode {
			get { return this._NameOrCode; }
			set {
				this._NameOrCode = value;
				this.RaisePropertyChanged("NameOrCode");
			}
		}

		public List<Hashtable> ForwardPriceList {
			get { return this._ForwardPriceList; }
			set {
				this._ForwardPriceList = value;
				this.RaisePropertyChanged("ForwardPriceList");
			}
		}

		public Hashtable SelectedForwardPrice {
			get { return this._SelectedForwardPrice; }
			set {
				this._SelectedForwardPrice = value;
				this.RaisePropertyChanged("SelectedForwardPrice");
			}
		}

		public PageUtil Page {
			// Created on first read with the same constructor argument LoadData uses, so bindings
			// see a non-null pager before the first load.
			get { return this._page ?? (this._page = new PageUtil(1)); }
			set {
				this._page = value;
				this.RaisePropertyChanged("Page");
			}
		}
		#endregion

		/// <summary>
		/// Holds one of StateList's entries; its Code is sent as IsOpen in the query.
		/// </summary>
		public Selection SelectState {
			get { return this._selectState; }
			set {
				this._selectState = value;
				this.RaisePropertyChanged("SelectState");
			}
		}

		public ObservableCollection<Selection> StateList {
			get { return this._stateList; }
			set {
				this._stateList = value;
				this.RaisePropertyChanged("StateList");
			}
		}

		/// <summary>
		/// Holds one of ValidList's entries; its Code is sent as Effect in the query.
		/// </summary>
		public Selection SelectValid {
			get { return this._selectValid; }
			set {
				this._selectValid = value;
				this.RaisePropertyChanged("SelectValid");
			}
		}

		public ObservableCollection<Selection> ValidList {
			get { return this._validList; }
			set {
				this._validList = value;
				this.RaisePropertyChanged("ValidList");
			}
		}

		/// <summary>
		/// Holds one of CheckinwayList's entries; its Code is sent as CheckInWay in the query.
		/// </summary>
		public Selection SelectCheckinway {
			get { return this._selectCheckinway; }
			set {
				this._selectCheckinway = value;
				this.RaisePropertyChanged("SelectCheckinway");
			}
		}
		public ObservableCollection<Selection> CheckinwayList {
			get { return this._checkinwayList; }
			set {
				this._checkinwayList = value;
				this.RaisePropertyChanged("CheckinwayList");
			}
		}

		public List<TRRoomType> RoomTypeList {
			get { return this._roomTypeList; }
			set {
				this._roomTypeList = value;
				this.RaisePropertyChanged("RoomTypeList");
			}
		}
	}
}
