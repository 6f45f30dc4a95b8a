/*
 * Backs an editing form for one order relation: a count, a date, an event price type, a remark
 * list, a selected plan and a new price, each raising change notifications through ModelsBase. The
 * plan choices in HousePlanObc are built once from the order's StandardType and its guest-source
 * fields, so _UOrderRela must be assigned before that list is first read. Assigning _NewAgreement
 * drives the rest: depending on which plan constant arrives, it toggles _IsAlter, resets the event
 * price list to one default entry and may recalculate _NewPrice. The price comes from GetPrice,
 * which reloads the order from the server by number, picks a guest source by precedence and hands
 * off to one of four lookup helpers. Each helper falls back to a price on the room type record.
 * All these lookups are direct service calls, so assigning _NewAgreement waits until they return.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;

using MELREVIO.Server.Models.Hotel;
using Model;
using Model.UserModels;
namespace RoomManager.Bussiness
{
    public class ProlongLivedModel:ModelsBase
    {
        /// <summary>
        /// Starts true, so the form counts as enabled until something assigns false.
        /// </summary>
        private bool _isenabled = true;

        public bool IsEnabled
        {
            get { return _isenabled;}
            set { _isenabled = value;
            RaisePropertyChanged("IsEnabled");}
        }
        private Boolean _ischecked;
        public Boolean _IsChecked
        {
            get { return _ischecked; }
            set { _ischecked = value;
            RaisePropertyChanged("_IsChecked");
            }
        }
        /// <summary>
        /// Must be assigned before HousePlanObc is read or GetPrice runs. HousePlanObc casts its
        /// UOrder to TUOrder and GetPrice casts the object itself to TUOrderRela, both without
        /// checks, so another runtime type throws InvalidCastException.
        /// </summary>
        private OrderRelaModel _uorderrela;
        public OrderRelaModel _UOrderRela
        {
            get { return _uorderrela; }
            set { _uorderrela = value; 
            RaisePropertyChanged("_UOrderRela");
            }
        }

        private int _plivecount;
        /// <summary>
        /// A zero is replaced by 1 by assigning the property again. Setting 0 therefore raises two
        /// notifications and leaves 1, while negative values are kept as given.
        /// </summary>
        public int _PLiveCount
        {
            get { return _plivecount; }
            set { _plivecount = value;
            RaisePropertyChanged("_PLiveCount");
                if (_PLiveCount==0)
                {
                    _PLiveCount = 1;
                }
            }
        }
        /// <summary>
        /// Nullable with no default, so it stays null until a date is assigned.
        /// </summary>
        private DateTime? _plivedate;
        public DateTime? _PLiveDate
        {
            get { return _plivedate; }
            set { _plivedate = value;
            RaisePropertyChanged("_PLiveDate");
            }
        }

        //临时价格
        private
            EventRoomPriceType selectactivitytype;

        /// <summary>
        /// The _NewAgreement setter points this at the first entry of EventRoomPriceTypeList right
        /// after rebuilding that list.
        /// </summary>
        public EventRoomPriceType SelectActivitytype
        {
            get { return selectactivitytype; }
            set { selectactivitytype = value;
            RaisePropertyChanged("SelectActivitytype");
            }
        }
        private ObservableCollection<EventRoomPriceType> _EventRoomPriceTypeList;

        /// <summary>
        /// Created on first read, so the Clear and Add calls in _NewAgreement never meet null.
        /// Replacing the whole collection raises PropertyChanged, while adding or removing items is
        /// reported by the ObservableCollection's own CollectionChanged.
        /// </summary>
        public ObservableCollection<EventRoomPriceType> EventRoomPriceTypeList
        {
            get { return _EventRoomPriceTypeList ?? (_EventRoomPriceTypeList = new ObservableCollection<EventRoomPriceType>()); }
            set { _EventRoomPriceTypeList = value;
            RaisePropertyChanged("EventRoomPriceTypeList");
            }
        }

        private ObservableCollection<string> _housePlanObc;
        public ObservableCollection<string> HousePlanObc
        {
            get
            {

                // Built only on the first read. Later changes to the order do not rebuild it, and
                // building it raises no PropertyChanged; only the setter does.
                if (_housePlanObc == null)
                {
                    _housePlanObc = new ObservableCollection<string>();
                    // Dereferences _UOrderRela without a null check, so reading this list before
                    // _UOrderRela is set throws NullReferenceException.
                    TUOrder uorder = (TUOrder)_UOrderRela.UOrder;
                    // Each StandardType from 1 to 4 yields three entries: a type-specific first
                    // option, then Constants.FJFASGFJ and Constants.FJFAHDFJ. Any other
                    // StandardType leaves the list empty.
                    switch (uorder.StandardType)
                    {
                        // The first option follows a precedence in which a null or whitespace
                        // field counts as absent: MemberAccNo, then UnitAccNo, then MediCode, else
                        // Constants.FJFASK. Example: MemberAccNo "  " and UnitAccNo "U01" give
                        // Constants.FJFADW.
                        case 1:
                            if (!string.IsNullOrWhiteSpace(uorder.MemberAccNo))//会员单位
                            {
                                _housePlanObc.Clear();
                                _housePlanObc.Add(Constants.FJFAHY);
                                _housePlanObc.Add(Constants.FJFASGFJ);
                                _housePlanObc.Add(Constants.FJFAHDFJ);
                            }
                            else if (!string.IsNullOrWhiteSpace(uorder.UnitAccNo))//协议单位
                            {
                                _housePlanObc.Clear();
                                _housePlanObc.Add(Constants.FJFADW);
                                _housePlanObc.Add(Constants.FJFASGFJ);
                                _housePlanObc.Add(Constants.FJFAHDFJ);
                            }
                            else if (!string.IsNullOrWhiteSpace(uorder.MediCode)) //中间人
                            {
                                _housePlanObc.Clear();
                                _housePlanObc.Add(Constants.FJFAZJ);
                                _housePlanObc.Add(Constants.FJFASGFJ);
                                _housePlanObc.Add(Constants.FJFAHDFJ);
                            }
                            else
                            {
                                _housePlanObc.Clear();
                                //散客
                                _housePlanObc.Add(Constants.FJFASK);
                                _housePlanObc.Add(Constants.FJFASGFJ);
                                _housePlanObc.Add(Constants.FJFAHDFJ);
                            }
                            break;
                       
                        case 2://钟点房
                            _housePlanObc.Clear();
                            _housePlanObc.Add(Constants.FJFAZD);
                            _housePlanObc.Add(Constants.FJFASGFJ);
                            _housePlanObc.Add(Constants.FJFAHDFJ);
                            break;
                        case 3:  //特殊房
                            _housePlanObc.Clear();
                            _housePlanObc.Add(Constants.FJFATS);
                            _housePlanObc.Add(Constants.FJFASGFJ);
                            _housePlanObc.Add(Constants.FJFAHDFJ);
                            break;
                        case 4: //免费房
                            _housePlanObc.Clear();
                            _housePlanObc.Add(Constants.FJFAMF);
                            _housePlanObc.Add(Constants.FJFASGFJ);
                            _housePlanObc.Add(Constants.FJFAHDFJ);
                            break;
                    }
                }

                return _housePlanObc;
            }
            // Replacing the list bypasses the lazy build; a null assigned here is rebuilt from the
            // order on the next read.
            set { 
                _housePlanObc = value;
                RaisePropertyChanged("HousePlanObc");
            
            }
        }

        private string _newAgreement;

        /// <summary>
        /// Selecting a plan here drives _IsAlter, the event price list and possibly _NewPrice, so
        /// the order of these side effects matters to bound views.
        /// </summary>
        public string _NewAgreement
        {
            get { return _newAgreement; }
            set
            {
                _newAgreement = value;
                // Null is stored without notification and skips every branch below, so the other
                // properties keep their current values.
                if (_newAgreement != null)
                {
                    RaisePropertyChanged("_NewAgreement");
                }
                if (_newAgreement != null)
                {
                    // Constants.FJFASGFJ sets _IsAlter to true and leaves _NewPrice as it was; no
                    // price lookup runs on this path.
                    if (_newAgreement.Equals(Constants.FJFASGFJ))
                    {
                        _IsAlter = true;
                        // Rebuilds the event list as a single entry with Event_pattern_id 5 and
                        // selects it, discarding any earlier options.
                        EventRoomPriceTypeList.Clear();
                        EventRoomPriceTypeList.Add(new EventRoomPriceType()
                            {
                                Event_pattern_id = 5,
                                Event_name = "无"
                            });
                        SelectActivitytype = EventRoomPriceTypeList[0];
                    }
                    else
                    {
                        // Constants.FJFAHDFJ matches neither branch, so choosing it keeps the
                        // current _IsAlter, _NewPrice and event list unchanged.
                        if (!_newAgreement.Equals(Constants.FJFAHDFJ))
                        {
                            _IsAlter = false;
                            // GetPrice makes several server calls. Because decimal? boxes into
                            // Convert.ToDecimal(object), a null price would become 0 here.
                            _NewPrice = Convert.ToDecimal(GetPrice());
                            EventRoomPriceTypeList.Clear();
                            EventRoomPriceTypeList.Add(new EventRoomPriceType()
                                {
                                    Event_pattern_id = 5,
                                    Event_name = "无"
                                });
                            SelectActivitytype = EventRoomPriceTypeList[0];
                        }
                    }
                }
            }
        }

        private string _oldEvent;

        /// <summary>
        /// Stored and notified only; nothing in this class reads or derives it.
        /// </summary>
        public string _OldEvent
        {
            get { return _oldEvent; }
            set
            {
                _oldEvent = value;
                RaisePropertyChanged("_OldEvent");
            }
        }

        private string _oldAgreement;

        /// <summary>
        /// Stored and notified only; nothing in this class compares it with _NewAgreement.
        /// </summary>
        public string _OldAgreement
        {
            get { return _oldAgreement; }
            set
            {
                _oldAgreement = value;
                RaisePropertyChanged("_OldAgreement");
            }
        }

        /// <summary>
        /// Despite its name, GetUser is a settable property backed by this field, not a method, and
        /// nothing here fills it.
        /// </summary>
        private HUser _user;

        //取出当前登录用户
        public HUser GetUser
        {
            get { return _user; }
            set
            {
                _user = value;
                RaisePropertyChanged("GetUser");
            }
        }

        private decimal _newprice;

        /// <summary>
        /// Assigned by the _NewAgreement setter for every non-null plan except Constants.FJFASGFJ
        /// and Constants.FJFAHDFJ; otherwise it changes only by direct assignment.
        /// </summary>
        public decimal _NewPrice
        {
            get { return _newprice; }
            set
            {
                _newprice = value;
                RaisePropertyChanged("_NewPrice");
            }
        }

        private ObservableCollection<THBusinessRemark> _businessremarklist;
        /// <summary>
        /// Created empty on first read, so callers can add remarks without a null check; replacing
        /// the collection raises the notification.
        /// </summary>
        public ObservableCollection<THBusinessRemark> _BusinessRemarkList
        {
            get
            {
                if (_businessremarklist == null)
                {
                    _businessremarklist = new ObservableCollection<THBusinessRemark>();
                }
                return _businessremarklist;
            }
            set { 
                _businessremarklist = value;
                RaisePropertyChanged("_BusinessRemarkList");
            }
        }

        private bool _isopenpop;

        /// <summary>
        /// 弹出业务备注
        /// </summary>
        public bool _IsOpenPop
        {
            get { return _isopenpop; }
            set { _isopenpop = value;
                RaisePropertyChanged("_IsOpenPop");
            }
        }

        private string _selectremark;
        public string _SelectRemark
        {
            get { return _selectremark; }
            set
            {
                _selectremark = value;
                RaisePropertyChanged("_SelectRemark");
            }
        }
        private bool _isAlter;

        /// <summary>
        /// Becomes true after Constants.FJFASGFJ is chosen and false after any other non-null plan
        /// except Constants.FJFAHDFJ, which leaves it as it was.
        /// </summary>
        public bool _IsAlter
        {
            get { return _isAlter; }
            set { _isAlter = value;
                RaisePropertyChanged("_IsAlter");
            }
        }

        /// <summary>
        /// Returns 0 when no order matches the number, when StandardType is outside 1 to 4, or when
        /// the hourly or special branch finds no room. Otherwise it returns the first matching
        /// price row, or the room type's fallback price.
        /// </summary>
        private decimal? GetPrice()
        {
            decimal? price = 0;
            // Reloads the order from the server by its number instead of using _UOrderRela.UOrder,
            // and only the first match is used below.
            string tuserord = ((TUOrderRela)_UOrderRela).OrderNo;
            ObservableCollection<TUOrder> uobc =
                ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { OrderNo = tuserord });
            if (uobc.Count > 0)
            {
                string guestsourcecode = null;
                // The default "4" matches none of the inner cases, so an order with no member,
                // unit or mediator code is priced by GetSkPrice, and guestsourcecode stays null.
                string standardtype = "4";
                // Uses the same precedence as HousePlanObc: MemberAccNo, then UnitAccNo, then
                // MediCode. Example: a blank MemberAccNo and UnitAccNo "U01" give standardtype "2"
                // and a call to GetUnitPrice with "U01".
                if (!string.IsNullOrWhiteSpace(uobc.First().MemberAccNo))
                {
                    standardtype = "1";
                    guestsourcecode = uobc.First().MemberAccNo;
                }
                // 协议单位
                else if (!string.IsNullOrWhiteSpace(uobc.First().UnitAccNo))
                {
                    standardtype = "2";
                    guestsourcecode = uobc.First().UnitAccNo;
                }
                else if (!string.IsNullOrWhiteSpace(uobc.First().MediCode))
                {
                    standardtype = "3";
                    guestsourcecode = uobc.First().MediCode;
                }
                switch (uobc.First().StandardType)
                {
                    //标准房
                    case 1:
                        switch (standardtype)
                        {
                                //会员
                            case "1":
                                price = GetMemberPrice(uobc.First().RoomCode, uobc.First().RoomTypeCode,
                                                       guestsourcecode);
                                break;
                                //协议单位
                            case "2":
                                price = GetUnitPrice(uobc.First().RoomCode, uobc.First().RoomTypeCode,
                                                     guestsourcecode);
                                break;
                                //中间人
                            case "3":
                                price = GetMediPrice(uobc.First().RoomCode, uobc.First().RoomTypeCode,
                                                     guestsourcecode);
                                break;
                            default:
                                price = GetSkPrice(uobc.First().RoomCode, uobc.First().RoomTypeCode);
                                break;
                        }
                        break;
                    //钟点房
                    case 2:
                        // Prices only rooms the server knows; otherwise price stays 0. The price
                        // query is keyed by the order's Standard as ZCode, with the room type code
                        // passed in the RoomCode field.
                        if (ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
                            {
                                RoomCode = uobc.First().RoomCode
                            }).Any())
                        {
                            TRHourRoomPrice[] roomhourprice = ServiceConnect.RoomConnect.SearchRHourRoomPrice(new TRHourRoomPrice()
                                {
                                    ZCode = uobc.First().Standard,
                                    RoomCode = uobc.First().RoomTypeCode
                                });
                            if (roomhourprice.Any())
                            {
                                // Only the first hourly price row is used. Without one, the room
                                // type's HoursPrice applies, and price stays 0 if the type is also
                                // missing.
                                price = roomhourprice[0].Price;
                            }
                            else
                            {
                                TRRoomType[] roomType = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType()
                                {
                                    RoomTypeCode = uobc.First().RoomTypeCode
                                });
                                if (roomType.Any())
                                {
                                    price = roomType[0].HoursPrice;
                                }
                            }

                        }
                        break;
                    //特殊房
                    case 3:
                        if (ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
                            {
                                RoomCode = uobc.First().RoomCode
                            }).Any())
                        {
                            // Mirrors the hourly branch, but keys by PlanCode = Standard and falls
                            // back to the room type's MarketPrice.
                            TRSpecialRoomPrice[] roomspecialprice = ServiceConnect.RoomConnect.SearchRSpecialRoomPrice(new TRSpecialRoomPrice()
                                        {
                                            PlanCode = uobc.First().Standard,
                                            RoomCode = uobc.First().RoomTypeCode
                                        });
                            if (roomspecialprice.Any())
                            {
                                price = roomspecialprice[0].FullPrice;
                            }
                            else
                            {
                                TRRoomType[] roomType = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType()
                                    {
                                        RoomTypeCode = uobc.First().RoomTypeCode
                                    });
                                if (roomType.Any())
                                {
                                    price = roomType[0].MarketPrice;
                                }
                            }
                        }
                        break;
                    //免费房
                    case 4:
                        // new decimal() is 0m, so these orders price at zero without any room
                        // lookup.
                        price = new decimal();
                        break;

                }
            }
            return price;
        }
        /// <summary>
        /// 会员房价（通过房型，房价代码，房间号）
        /// </summary>
        private decimal? GetMemberPrice(string roomCode, string roomType, string guestSourceCode)
        {
            // Starts at 0, so a room code unknown to the server yields 0 rather than null.
            // Otherwise it takes the first TURoomPrice DiscountPrice, queried with the guest
            // source code as TypeCode, else the room type's MembersPrice.
            decimal? price = new decimal();
            if (ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = roomCode }).Any())
            {
                ObservableCollection<TURoomPrice> memberPrice = ServiceConnect.UserConnect.QueryURoomPrice(new TURoomPrice() { TypeCode = guestSourceCode, RoomtypeCode = roomType });
                if (memberPrice.Any())
                {
                    price = memberPrice[0].DiscountPrice;
                }
                else
                {
                    TRRoomType[] roomTypes = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() { RoomTypeCode = roomType });
                    if (roomTypes.Any())
                    {
                        price = roomTypes[0].MembersPrice;
                    }
                }
            }
            return price;
        }
        /// <summary>
        /// 协议单位房价
        /// </summary>

        private decimal? GetUnitPrice(string roomCode, string roomType, string guestSourceCode)
        {
            // Same shape as GetMemberPrice: it queries protocol prices with ArchivesNo =
            // guestSourceCode and falls back to the room type's AgreementPrice, returning 0 if the
            // room is unknown.
            decimal? price = new decimal();
            if (ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = roomCode }).Any())
            {
                ObservableCollection<TUProtocolPrice> unitPrice = ServiceConnect.UserConnect.SearchUProtocolPrice(new TUProtocolPrice() { ArchivesNo = guestSourceCode, RoomTypeCode = roomType });
                if (unitPrice.Any())
                {
                    price = unitPrice[0].Price;
                }
                else
                {
                    TRRoomType[] roomTypes = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() { RoomTypeCode = roomType });
                    if (roomTypes.Any())
                    {
                        price = roomTypes[0].AgreementPrice;
                    }
                }
            }
            return price;
        }
        /// <summary>
        /// 中间人价格
        /// </summary>
        /// <param name="roomCode"></param>
        /// <param name="roomType"></param>
        /// <param name="guestSourceCode"></param>
        /// <returns></returns>
        private decimal? GetMediPrice(string roomCode, string roomType, string guestSourceCode)
        {
            // Same shape again: it takes the first SearchUMedRakeBack row's RoomPrice for this
            // mediator code and room type, else the room type's MediationPrice.
            decimal? price = new decimal();
            if (ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = roomCode }).Any())
            {
                ObservableCollection<TUMedRakeBack> medPrice = ServiceConnect.UserConnect.SearchUMedRakeBack(new TUMedRakeBack() { MediCode = guestSourceCode, RoomTypeCode = roomType });
                if (medPrice.Any())
                {
                    price = medPrice[0].RoomPrice;
                }
                else
                {
                    TRRoomType[] roomTypes = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() { RoomTypeCode = roomType });
                    if (roomTypes.Any())
                    {
                        price = roomTypes[0].MediationPrice;
                    }
                }
            }
            return price;
        }
        //散客价格
        private decimal? GetSkPrice(string roomCode, string roomType)
        {
            decimal? price = new decimal();
            // The member type with SystemDefault "0" is looked up before the room check, so this
            // call runs even when the room turns out to be unknown. Only the first match's
            // TypeCode is used.
            ObservableCollection<TUMemberType> memberTypes = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { SystemDefault = "0" });
            string typeCode = "";
            if (memberTypes.Count > 0)
            {
                typeCode = memberTypes[0].TypeCode;
            }
            // When no member type matched, typeCode keeps its initial value for the price query
            // below.
            if (ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = roomCode }).Any())
            {
                ObservableCollection<TURoomPrice> uroomPrice = ServiceConnect.UserConnect.QueryURoomPrice(new TURoomPrice() { TypeCode = typeCode, RoomtypeCode = roomType });
                if (uroomPrice.Any())
                {
                    price = uroomPrice[0].DiscountPrice;
                }
                else
                {
                    TRRoomType[] roomTypes = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() { RoomTypeCode = roomType });
                    if (roomTypes.Any())
                    {
                        // This fallback applies only when no TURoomPrice row matches the type code
                        // and room type.
                        price = roomTypes[0].IndividualPrice;
                    }
                }
            }
            return price;
        }

      
    }
}
