/*
 * Holds the editable state for a team check-in on a room-management screen and notifies bound
 * views through RaisePropertyChanged. Three switches (normal, preferential, hourly) act as one
 * choice: setting any of them to true clears the other two, empties CheckInStandardObc and refills
 * it from the matching hotel or room service query. After each refill it selects the entry whose
 * code equals the team's Standard. The market-type list, the order-belongs text and the standards
 * reload all read from _uTeam, so the team model must be assigned before any of them is used. The
 * market-type and house-plan lists are built lazily on first read.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Model;
using Model.UserModels;
using Model.HotelModels;
namespace RoomManager.Bussiness
{
    /// <summary>
    /// 开房业务操作类
    /// </summary>
    public class TeamBusModel : ModelsBase
    {
        #region
        /// <summary>
        /// 标准模式 正常,优惠
        /// </summary>
        private bool _normalStandard = true;
        /// <summary>
        /// Setting this to true reloads the list from the hotel standards and clears the
        /// preferential and hourly flags; false leaves the current list and selection as they are.
        /// </summary>
        public bool NormalStandard
        {
            get { return _normalStandard; }
            set
            {
                _normalStandard = value; RaisePropertyChanged("NormalStandard");
                // Assigning false only stores and notifies; the list and selection are left as
                // they are. The initial true value loads nothing, because only assignment runs the
                // reload.
                if (!_normalStandard) return;
                // The other two flags are written through their backing fields, so no change
                // notification is raised for them here.
                _preferentialStandard = false;
                _hourStandard = false;
                CheckInStandardObc.Clear();
                // A new, blank THStandard is passed as the search argument, and each returned
                // record is copied into a CheckInStandard.
                MELREVIO.Server.Models.Hotel.THStandard sh = new MELREVIO.Server.Models.Hotel.THStandard();
                foreach (MELREVIO.Server.Models.Hotel.THStandard th in ServiceConnect.HotelConnect.SearchHStandard(sh))
                {
                    CheckInStandard checkinstand = new CheckInStandard
                    {
                        StandardCode = th.StandardCode,
                        StandardName = th.StandardName,
                        OutTime = th.OutTime
                    };
                    CheckInStandardObc.Add(checkinstand);
                }
                // If the team's Standard is "B" and the list holds "A" and "B", "B" becomes
                // selected. If it is "C", the selection becomes null, and the next read of
                // SelectCheckInStandard returns a fresh empty CheckInStandard. An empty list
                // leaves the previous selection untouched.
                if (CheckInStandardObc.Count > 0)
                { SelectCheckInStandard = CheckInStandardObc.FirstOrDefault(s => s.StandardCode == _tuteam.Standard); }
            }
        }
        private bool _preferentialStandard = false;
        /// <summary>
        /// This follows the same pattern as NormalStandard, but loads from the special-room plans.
        /// Assigning false only stores and notifies.
        /// </summary>
        public bool PreferentialStandard
        {
            get
            {
                return _preferentialStandard;
            }
            set
            {
                _preferentialStandard = value;
                RaisePropertyChanged("PreferentialStandard");
                if (PreferentialStandard)
                {
                    _normalStandard = false;
                    _hourStandard = false;
                    CheckInStandardObc.Clear();
                    TRSpecialRoom sh = new TRSpecialRoom();
                    foreach (TRSpecialRoom th in ServiceConnect.RoomConnect.SearchRSpecialRoom(sh))
                    {
                        // Plan code and plan name fill the standard's code and name, so the match
                        // against the team's Standard compares plan codes.
                        CheckInStandard checkinstand = new CheckInStandard
                        {
                            StandardCode = th.PlanCode,
                            StandardName = th.Planname,
                            OutTime = th.OutTime
                        };
                        CheckInStandardObc.Add(checkinstand);
                    }
                    if (CheckInStandardObc.Count > 0)
                        SelectCheckInStandard = CheckInStandardObc.FirstOrDefault(s => s.StandardCode == _tuteam.Standard);
                }
            }
        }
        private bool _hourStandard = false;
        /// <summary>
        /// This follows the same pattern for hourly rooms. Assigning false only stores and
        /// notifies.
        /// </summary>
        public bool HourStandard
        {
            get
            {
                return _hourStandard;
            }
            set
            {
                _hourStandard = value;
                RaisePropertyChanged("HourStandard");
                if (HourStandard)
                {
                    _normalStandard = false;
                    _preferentialStandard = false;
                    CheckInStandardObc.Clear();
                    TRHourRoom sh = new TRHourRoom();
                    foreach (TRHourRoom th in ServiceConnect.RoomConnect.SearchRHourRoom(sh))
                    {
                        // Hourly entries carry TimeLength instead of OutTime, so OutTime stays at
                        // its default for them.
                        CheckInStandard checkinstand = new CheckInStandard
                        {
                            StandardCode = th.ZCode,
                            StandardName = th.ZName,
                            TimeLength = th.TimeLength,
                        };
                        CheckInStandardObc.Add(checkinstand);
                    }
                    if (CheckInStandardObc.Count > 0)
                        SelectCheckInStandard = CheckInStandardObc.FirstOrDefault(s => s.StandardCode == _tuteam.Standard);
                }
            }
        }

        /// <summary>
        /// 市场分类
        /// </summary>
        private ObservableCollection<string> _marketType;
        /// <summary>
        /// The getter reads _tuteam.MarketType on first access, so a null team at that point
        /// throws.
        /// </summary>
        public ObservableCollection<string> MarketType
        {
            get
            {
                if (_marketType == null)
                {
                    _marketType = new ObservableCollection<string>();
                    _marketType.Add(Constants.SK);
                    _marketType.Add(Constants.BRSK);
                    _marketType.Add(Constants.DW);
                    _marketType.Add(Constants.HY);
                    _marketType.Add(Constants.RZSCFL3);
                    // The selection is written to the backing field without notification, and
                    // becomes null when the team's market type matches none of the five entries.
                    // Calling MarketType here returns the list just assigned, because _marketType
                    // is already set. Replacing the list through the setter does not reselect.
                    _selectMarketType = MarketType.FirstOrDefault(m => m == _tuteam.MarketType);
                }

                return _marketType;
            }
            set { _marketType = value; RaisePropertyChanged("MarketType"); }
        }

        private string _selectMarketType;
        public string SelectMarketType
        {
            get { return _selectMarketType; }
            set
            {
                _selectMarketType = value; RaisePropertyChanged("SelectMarketType");
            }
        }

        /// <summary>
        /// 入住标准model
        /// </summary>
        private CheckInStandard _selectCheckInStandard;
        public CheckInStandard SelectCheckInStandard
        {
            // Reading this never returns null: a null selection is replaced by a new empty
            // CheckInStandard and stored.
            get { return _selectCheckInStandard ?? (_selectCheckInStandard = new CheckInStandard()); }
            set { _selectCheckInStandard = value; RaisePropertyChanged("SelectCheckInStandard"); }
        }

        /// <summary>
        /// 一口价
        /// </summary>
        private string _fullprice;
        public string FullPrice
        {
            get { return _fullprice; }
            set { _fullprice = value; RaisePropertyChanged("FullPrice"); }
        }



        /// <summary>
        /// 客单归属
        /// </summary>
        private string _orderbelongs;
        /// <summary>
        /// A member number takes precedence over a unit account number. If both are blank, the
        /// value last assigned through the setter is returned. Any non-blank team field overrides a
        /// set value on each read.
        /// </summary>
        public string _OrderBelongs
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_tuteam.MenberNo))
                {
                    _orderbelongs = "会员";

                }
                else if (!string.IsNullOrWhiteSpace(_tuteam.UnitAccNo))
                {
                    _orderbelongs = "协议单位";
                }
                return _orderbelongs;
            }
            set { _orderbelongs = value; RaisePropertyChanged("_OrderBelongs"); }
        }

        /// <summary>
        /// 房价方案table
        /// </summary>
        private ObservableCollection<string> _housePlanObc;
        /// <summary>
        /// The getter creates two fixed plan entries once. A list assigned through the setter is
        /// returned as is, and the selection is not changed.
        /// </summary>
        public ObservableCollection<string> HousePlanObc
        {
            get
            {
                if (_housePlanObc == null)
                {
                    _housePlanObc = new ObservableCollection<string>();
                    _housePlanObc.Add(Constants.FJFASK);
                    _housePlanObc.Add(Constants.FJFASGFJ);
                    // The selection is set to the first plan only when the list is first built.
                    if (_housePlanObc.Count > 0)
                    { _selectHousePlan = _housePlanObc[0]; }
                }

                return _housePlanObc;
            }
            set { _housePlanObc = value; RaisePropertyChanged("HousePlanObc"); }
        }

        private string _selectHousePlan;
        public string SelectHousePlan
        {
            get { return _selectHousePlan; }
            set { _selectHousePlan = value; RaisePropertyChanged("SelectHousePlan"); }
        }

        /// <summary>
        /// 入住标准列表
        /// </summary>
        private ObservableCollection<CheckInStandard> _checkInStandardObc;
        public ObservableCollection<CheckInStandard> CheckInStandardObc
        {
            // The list is created on first read, so the standard switches can clear and fill it
            // without a null check.
            get { return _checkInStandardObc ?? (_checkInStandardObc = new ObservableCollection<CheckInStandard>()); }
            set { _checkInStandardObc = value; RaisePropertyChanged("CheckInStandardObc"); }
        }

        /// <summary>
        /// This is the team record that the switches, market-type list and order-belongs text read;
        /// it must be set before them.
        /// </summary>
        private TUTeamModel _tuteam;
        public TUTeamModel _uTeam
        {
            get { return _tuteam; }
            set { _tuteam = value; RaisePropertyChanged("_uTeam"); }
        }


        private ObservableCollection<OrderRelaModel> _orderrela;
        public ObservableCollection<OrderRelaModel> _OrderRela
        {
            get { return _orderrela; }
            set { _orderrela = value; RaisePropertyChanged("_OrderRela"); }
        }


        /// <summary>
        /// 账户信息
        /// </summary>
        private ObservableCollection<Model.HotelModels.Accounts> _accounts;
        public ObservableCollection<Accounts> Actouns
        {
            // The collection is created on first read, like CheckInStandardObc.
            get { return _accounts ?? (_accounts = new ObservableCollection<Accounts>()); }
            set { _accounts = value; RaisePropertyChanged("Actouns"); }

        }
        #endregion
    }
}
