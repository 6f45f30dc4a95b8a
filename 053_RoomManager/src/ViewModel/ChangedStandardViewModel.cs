/*
 * Backs a dialog that changes the check-in standard, or in price-code mode the price code, of an
 * occupied room's order, working from a RoomMaxStateModel passed to the constructor. Init fills
 * the nightly price list and sets NormalStandard, and each of the four standard flags reloads the
 * choice list through LoadStandard. Choosing a standard through SelectCheckInStandard recomputes
 * the due check-out time in _checkOutTime and the price, and GetTotalPrice rebuilds the per-night
 * working list NewList, the change log and DateList. Save checks the choice against the server,
 * sends the order together with any changed nights, and then writes a check-in log and an anomaly
 * record. RoomPriceCode.SysConstant "1" selects the standard-based path throughout; any other
 * value selects the price-code path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MELREVIO.Client.Services;
using log4net;
using MELREVIO.Server.Models.Room;
using Common;
using Common.Event;
using Common.ViewModelBase;
using GuestInformation;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Model;
using Model.UserModels;
using Customization.RoomPriceCode;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// 修改入住标准
    /// </summary>
    public class ChangedStandardViewModel : BaseViewModel
    {
        /// <summary>
        /// The room snapshot this dialog edits. It supplies the order number, room, party codes,
        /// check-in time, stay length in _days and the current nightly PriceList, and the dialog
        /// never replaces it.
        /// </summary>
        private readonly RoomMaxStateModel _roomMaxStateModel;   //维护该界面的房态
        /// <summary>
        /// The due check-out time of the chosen standard. The standard loaders and the
        /// SelectCheckInStandard setter write it, and Save sends it as DueCheckOutTime, so it must
        /// be computed before Save runs.
        /// </summary>
        private DateTime _checkOutTime;

        /// <summary>
        /// Only stores the snapshot and builds the header; Init must be called afterwards to load
        /// prices and standards.
        /// </summary>
        public ChangedStandardViewModel(RoomMaxStateModel maxmodel)
        {
            _roomMaxStateModel = maxmodel;
            // The header joins room number, room type title and guest name with two spaces between
            // each pair.
            HeaderText = maxmodel._room_no + "  " + maxmodel._room_type_title + "  " + maxmodel._name;
        }

        /// <summary>
        /// Loads the current state into the dialog. Setting NormalStandard here starts
        /// InitRoomPriceCode(1) and LoadStandard, so the standard list and the recomputed prices
        /// are ready when Init returns.
        /// </summary>
        public void Init()
        {
            // A missing _standard_type counts as "1"; a value that is not an integer makes
            // Convert.ToInt32 throw.
            standtype = Convert.ToInt32(_roomMaxStateModel._standard_type??"1");

            // The starting total is the plain sum of the booked nightly prices, taken before any
            // standard is applied.
            TotalPrice = _roomMaxStateModel.PriceList.Sum(x => x.Price);
            _roomMaxStateModel.PriceList.ToList().ForEach(cc =>
            {
                DateModel dd = new DateModel();
                dd.Date = (DateTime)cc.Date;
                dd.NewPrice = cc.Price;
                dd.UserFlag = (int)cc.IsUse;
                DateList.Add(dd);
            });
            // Setting the flag resets the other three flags' backing fields, so normal is the
            // starting selection even though _freeStandard starts as true.
            NormalStandard = true;
            // Without this permission Display turns false; Display is the price-setting permission
            // flag bound by the view.
            if (!User.VerifyRolePerm(Constants.TSQX0052))  //修改房价权限
            {
                Display = false;
            }
            // Stays longer than one night clear IsDisplay as well.
            if (_roomMaxStateModel._days > 1)
            {
                IsDisplay = false;
            }
            // Only the first C_JGTX constant row is read, and only a FirstValue of "2" changes the
            // window title; when no row exists the default title stays.
            THSysConstant newStand = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant()
            {
               Code = "C_JGTX"
            }).FirstOrDefault();
            if(newStand!=null && newStand.FirstValue=="2")
            {
                WinName = "修改价格码";
            }
        }
        /// <summary>
        /// A public hook that reloads the standard list, and with it the prices, for whichever flag
        /// is set now.
        /// </summary>
        public void GetPrice()
        {
            LoadStandard();
        }
        /// <summary>
        /// 根据客人标记初始化价格码
        /// </summary>
        /// <param name="checkintype">价格类型 1：全日租 2：钟点房 3：特殊房 4免费入住</param>
        private void InitRoomPriceCode(int checkintype)
        {
            // Does something only in the non-"1" mode. The market type picks the sub-code and
            // price type: member gives TypeCode with "1", unit gives ClassifyCode with "2", agent
            // gives TypeCode with "3", and any other market type passes nulls for both.
            if (RoomPriceCode.SysConstant == "2")
            {
                string subCode = null;
                string priceType = null;
                // Walk-in orders, and any market type not listed, match no case and leave subCode
                // and priceType null.
                switch (_roomMaxStateModel._market_type)
                {
                    case "会员":
                        subCode = _roomMaxStateModel.TypeCode;
                        priceType = "1";
                        break;
                    case "单位":
                        subCode = _roomMaxStateModel.ClassifyCode;
                        priceType = "2";
                        break;
                    case "中介":
                        subCode = _roomMaxStateModel.TypeCode;
                        priceType = "3";
                        break;
                }
                // The first argument is always empty, and the check-in type is passed as text, for
                // example "2" for hourly. OldPriceName is set only when this call returns true.
                if (RoomPriceCode.InitRoomPriceCode("", priceType, subCode, checkintype.ToString()))
                {
                    // An order with no stored price code logs an empty old name instead of a
                    // lookup result.
                    if (String.IsNullOrEmpty(_roomMaxStateModel.RoomPriceCode))
                    {
                        OldPriceName = "";
                    }
                    else
                    {
                        // A stored price code that no longer exists leaves OldPriceName null.
                        OldPriceName = ServiceConnect.HotelConnect.SearchTHRoomPriceCode(new THRoomPriceCode
                        {
                            RoomPriceCode = _roomMaxStateModel.RoomPriceCode
                        }).FirstOrDefault()?.PriceName;
                    }
                }
            }

        }

        /// <summary>
        /// Holds one "date(old-new)" entry for each night GetTotalPrice repriced. The list is
        /// cleared at each recompute, and after a successful save in "1" mode its entries are
        /// joined into the log text.
        /// </summary>
        private List<string> logList = new List<string>();
        /// <summary>
        /// Returns true only when the server accepts the change. Each rejected check shows a
        /// message and returns false before anything is sent, so failed validation never writes any
        /// record.
        /// </summary>
        public bool Save()
        {
            // The standard-based path. Each standard type is checked on the server for existence
            // and for not being disabled before the order is built.
            if (RoomPriceCode.SysConstant == "1")
            {
                // An order number is needed for every later lookup and for the update itself.
                if (String.IsNullOrEmpty(_roomMaxStateModel._order_no))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = "该订单数据异常,无法修改入住标准!"
                    });
                    return false;
                }
                // SelectCheckInStandard never returns null, because its getter creates an empty
                // item, so a missing choice shows up here as a null StandardCode.
                if (SelectCheckInStandard.StandardCode == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = "入住标准不能为空"
                    });
                    return false;
                }
                var order = new TUOrder();
                // StandardType follows the code on InitRoomPriceCode: 1 normal, 2 hourly, 3
                // special, 4 free. A hotel standard is rejected if it is not found or if IsDisable
                // is 1.
                if (NormalStandard)
                {
                    order.StandardType = 1;
                    var hotelstandard=ServiceConnect.HotelConnect.SearchHStandard(new THStandard()
                    {
                        StandardCode=SelectCheckInStandard.StandardCode
                    }).FirstOrDefault();
                    // Found but disabled and not found give separate messages; both ask the user
                    // to close the dialog and retry.
                    if(hotelstandard!=null)
                    {
                        if(hotelstandard.IsDisable==1)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                            {
                                Message = "选择的新入住标准被禁用,请关闭后重试!"
                            });
                            return false;
                        }
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                        {
                            Message = "选择的新入住标准被删除,请关闭后重试!"
                        });
                        return false;
                    }
                }
                else if (HourStandard)
                {
                    // The hourly path also needs an hourly price row for the room's type. Any row
                    // counts here, whatever its ZCode.
                    var zfjgprice = ServiceConnect.RoomConnect.SearchRHourRoomPrice(new TRHourRoomPrice()
                    {
                        RoomCode = _roomMaxStateModel._room_type_code
                    }).FirstOrDefault();
                    // With no price row for the room type, the message sends the user to
                    // back-office setup.
                    if (zfjgprice == null)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                        {
                            Message = "当前入住标准对应的房型未设置价格，请到后台设置！"

                        });
                        return false;
                    }

                    // The chosen hourly plan is matched by ZCode and must exist and not be
                    // disabled.
                    var zfruzhu = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom()
                    {
                        ZCode = SelectCheckInStandard.StandardCode
                    }).FirstOrDefault();

                    if (zfruzhu != null)
                    {
                        if (zfruzhu.IsDisable==1)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                            {
                                Message = "选择的新入住标准被禁用,请关闭后重试!"
                            });
                            return false;
                        }
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                        {
                            Message = "选择的新入住标准被删除,请关闭后重试!"
                        });
                        return false;
                    }
                    order.StandardType = 2;
                }
                else if (FreeStandard)
                {
                    // Free stays also clear the activity code, and then the chosen standard is
                    // checked the same way as a normal one.
                    if (FreeStandard)
                    {
                        order.StandardType = 4;
                        order.ActivityCode = string.Empty;
                    }
                    var hotelstandard = ServiceConnect.HotelConnect.SearchHStandard(new THStandard()
                    {
                        StandardCode = SelectCheckInStandard.StandardCode
                    }).FirstOrDefault();
                    if (hotelstandard != null)
                    {
                        if (hotelstandard.IsDisable == 1)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                            {
                                Message = "选择的新入住标准被禁用,请关闭后重试!"
                            });
                            return false;
                        }
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                        {
                            Message = "选择的新入住标准被删除,请关闭后重试!"
                        });
                        return false;
                    }
                }
                else
                {
                    // The remaining case is the special-room standard, which needs a special price
                    // row for the room type and then an enabled plan matched by PlanCode.
                    var thjgprice = ServiceConnect.RoomConnect.SearchRSpecialRoomPrice(new TRSpecialRoomPrice()
                    {
                        RoomCode = _roomMaxStateModel._room_type_code
                    }).FirstOrDefault();
                    if (thjgprice == null)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                        {
                            Message = "当前入住标准对应的房型未设置价格，请到后台设置！"

                        });
                        return false;
                    }

                    var fjsufang = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom()
                    {
                        PlanCode = SelectCheckInStandard.StandardCode
                    }).FirstOrDefault();

                    if (fjsufang != null)
                    {
                        if (fjsufang.IsDisable==1)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                            {
                                Message = "选择的新入住标准被禁用,请关闭后重试!"
                            });
                            return false;
                        }
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                        {
                            Message = "选择的新入住标准被删除,请关闭后重试!"
                        });
                        return false;
                    }
                    // StandardType is set only after every check on the special plan has passed.
                    order.StandardType = 3;
                }

                // Price is the value on screen, which GetTotalPrice sets to the first night's
                // price when prices are recomputed.
                order.OrderNo = _roomMaxStateModel._order_no;
                order.Price = Price;
                order.DueCheckOutTime = _checkOutTime;
                order.Standard = SelectCheckInStandard.StandardCode;
                order.RoomCode = _roomMaxStateModel._room_code;

                // The stored order is reread to find its current StandardType and, after saving,
                // its old price for the anomaly record.
                var hasorder =
                    ServiceConnect.UserConnect.SearchUOrder(new TUOrder()
                    {
                        OrderNo = _roomMaxStateModel._order_no
                    });

                // The same switch rule the HourStandard and PreferentialStandard setters apply.
                // Once the order has accounts of business type YW-SR-FF-QRZ and its stored type is
                // 1 or 4, moving to hourly or special is refused; the message says a full-day
                // charge already exists.
                if (hasorder.Count > 0)
                {
                    if (ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts()
                    {
                        No = _roomMaxStateModel._order_no,
                        BusinessType = "YW-SR-FF-QRZ"
                    }).Count > 0)
                    {
                        // Only the first order row with this number is consulted.
                        if (hasorder.First().StandardType == 1 || hasorder.First().StandardType == 4)
                        {
                            if (HourStandard || PreferentialStandard)
                            {
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                                {
                                    Message = "已产生全日租,不允许转换成当前入住标准"
                                });
                                return false;
                            }
                        }
                    }

                }


                // Chooses the server call. Without price recomputation, or when no night changed,
                // only the order header goes through ChangeInStandard; otherwise the changed
                // nights go with it through ChangeInStandardNew.
                bool flag = false;
                // NewList rows carry IsChanged only when GetTotalPrice altered them, so nights
                // whose price already matched are not resent.
                if (!needchangeprice || NewList.Where(x => x.IsChanged == true).Count() == 0)
                {
                    flag = ServiceConnect.UserConnect.ChangeInStandard(order);
                }
                else
                {
                    // Each changed night is sent with its row Id, IsUse 0, its date, price and
                    // hand-price flag.
                    List<THLiveOrderPrice> OrderPrice = new List<THLiveOrderPrice>();
                    foreach (var item in NewList)
                    {
                        if (item.IsChanged == true)
                        {
                            THLiveOrderPrice price = new THLiveOrderPrice();
                            price.Id = item.Id;
                            price.IsUse = 0;
                            price.Date = (DateTime)item.Date;
                            price.Price = item.Price;
                            price.IsHandPrice = item.IsHandPrice;
                            // Every sent night takes the order's new StandardType, falling back to
                            // 1 if none was set.
                            price.CheckInType = order.StandardType.HasValue ? order.StandardType.GetValueOrDefault() : (short)1;
                            OrderPrice.Add(price);
                        }
                    }
                    flag = ServiceConnect.UserConnect.ChangeInStandardNew(order, OrderPrice.ToArray());
                }
                // The log, room refresh, anomaly record and success message are written only after
                // the server reports success.
                if (flag)
                {
                    // Log entries are joined with commas and cut to 500 characters. For example,
                    // 40 entries of 15 characters give 40×15+39 = 639 characters, of which the
                    // first 500 are kept.
                    string DESTAIL = string.Join(",", logList.ToArray());
                    if (DESTAIL.Length > 500)
                    {
                        DESTAIL = DESTAIL.Substring(0, 500);
                    }
                    ServiceConnect.UserConnect.SaveUCheckInLog(new TUCheckInLog()
                    {
                        HotelCode = _roomMaxStateModel._hotel_code,
                        Ip = ((THUser)User.GetUser()).Ip,
                        Creater = ((THUser)User.GetUser()).Name,
                        RoomNo = _roomMaxStateModel._room_no,
                        OrderNo = _roomMaxStateModel._order_no,
                        Name = _roomMaxStateModel._name,
                        BusinessType = "Y3-5",
                        Bigbusinesstype = "Y3",
                        BusinessDetail = DESTAIL
                    });
                    // Asks for the room's displayed state to refresh now that its standard
                    // changed.
                    MessageEx.RefreshRoomStateEx(_roomMaxStateModel._room_code);
                    // The remark reads "old standard name 到 new standard name", using the
                    // snapshot's _standard_name as the old side.
                    string xinxi = _roomMaxStateModel._standard_name + "到" + SelectCheckInStandard.StandardName;
                    // The anomaly record stores old and new prices as "0.00"-formatted text, with
                    // a null price written as 0.00. The old price comes from the stored order and
                    // the new one from Price.
                    ServiceConnect.RoomConnect.SaveRAnomaly(new TRAnomaly()
                    {
                        AnomalyTypeCode = "YD-BZ",
                        RoomCode = _roomMaxStateModel._room_code,
                        NewPricePlan = SelectCheckInStandard.StandardName,
                        OldPricePlan = _roomMaxStateModel._standard_name,
                        OldPrice = (hasorder.First().Price ?? 0).ToString("0.00"),
                        NewPrice = (Price ?? 0).ToString("0.00"),
                        Employee = ((THUser)User.GetUser()).Name,
                        Remark = xinxi
                    }, null);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = Constants.SUCCESS
                    });
                    return true;
                }
                // A false result from either server call ends here with a failure message.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "失败"
                });
                return false;
            }
            #region 修改价格码
            else
            {
                // The price-code path. It checks only the order number and that a price code is
                // chosen, with no server-side existence or disabled check on the standard.
                if (String.IsNullOrEmpty(_roomMaxStateModel._order_no))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = "该订单数据异常,无法修改价格码!"
                    });
                    return false;
                }
                // SelectedRoomPriceCode is null until the price-code model has a selection.
                if (RoomPriceCode.SelectedRoomPriceCode == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = "价格码不能为空"
                    });
                    return false;
                }
                // The type mapping matches the standard path, but the choice is taken from the
                // flags alone.
                var order = new TUOrder();
                if (NormalStandard)
                {
                    order.StandardType = 1;
                }
                else if (HourStandard)
                {
                    order.StandardType = 2;
                }
                else if (FreeStandard)
                {
                    order.StandardType = 4;
                    order.ActivityCode = string.Empty;
                }
                else
                {
                    order.StandardType = 3;
                }
                order.OrderNo = _roomMaxStateModel._order_no;
                order.Price = Price;
                order.DueCheckOutTime = _checkOutTime;
                // Here the order's standard comes from the price code's PriceStandard instead of
                // the selected list entry, and the price code itself is stored on the order.
                order.Standard = RoomPriceCode.SelectedRoomPriceCode.PriceStandard;
                order.RoomCode = _roomMaxStateModel._room_code;
                // The price code travels with the order so the server can record the new code.
                order.RoomPriceCode = RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode;

                var hasorder =
                    ServiceConnect.UserConnect.SearchUOrder(new TUOrder()
                    {
                        OrderNo = _roomMaxStateModel._order_no
                    });

                // Same switch rule as the standard path, with a message that names the price code.
                if (hasorder.Count > 0)
                {
                    if (ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts()
                    {
                        No = _roomMaxStateModel._order_no,
                        BusinessType = "YW-SR-FF-QRZ"
                    }).Count > 0)
                    {
                        if (hasorder.First().StandardType == 1 || hasorder.First().StandardType == 4)
                        {
                            if (HourStandard || PreferentialStandard)
                            {
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                                {
                                    Message = "已产生全日租,不允许转换成当前价格码"
                                });
                                return false;
                            }
                        }
                    }
                }

                // The same rule as the standard path for choosing between the header-only update
                // and the update with changed nights.
                bool flag = false;
                if (!needchangeprice || NewList.Where(x => x.IsChanged == true).Count() == 0)
                {
                    flag = ServiceConnect.UserConnect.ChangeInStandard(order);
                }
                else
                {
                    List<THLiveOrderPrice> OrderPrice = new List<THLiveOrderPrice>();
                    foreach (var item in NewList)
                    {
                        if (item.IsChanged == true)
                        {
                            THLiveOrderPrice price = new THLiveOrderPrice();
                            price.Id = item.Id;
                            price.IsUse = 0;
                            price.Date = (DateTime)item.Date;
                            price.Price = item.Price;
                            price.IsHandPrice = item.IsHandPrice;
                            price.CheckInType = order.StandardType.HasValue ? order.StandardType.GetValueOrDefault() : (short)1;
                            OrderPrice.Add(price);
                        }
                    }
                    flag = ServiceConnect.UserConnect.ChangeInStandardNew(order, OrderPrice.ToArray());
                }
                if (flag)
                {
                    // Joined and cut to 500 characters as in the standard path. This text is not
                    // passed to the log below, which records the price-name change instead.
                    string DESTAIL = string.Join(",", logList.ToArray());
                    if (DESTAIL.Length > 500)
                    {
                        DESTAIL = DESTAIL.Substring(0, 500);
                    }
                    // Logged under business type Y3-15, with text that names the old and new price
                    // codes using OldPriceName from InitRoomPriceCode.
                    ServiceConnect.UserConnect.SaveUCheckInLog(new TUCheckInLog()
                    {
                        HotelCode = _roomMaxStateModel._hotel_code,
                        Ip = ((THUser)User.GetUser()).Ip,
                        Creater = ((THUser)User.GetUser()).Name,
                        RoomNo = _roomMaxStateModel._room_no,
                        OrderNo = _roomMaxStateModel._order_no,
                        Name = _roomMaxStateModel._name,
                        BusinessType = "Y3-15",
                        Bigbusinesstype = "Y3",
                        BusinessDetail = "订单异动日志(更改价格码：" + OldPriceName + "到" + RoomPriceCode.SelectedRoomPriceCode.PriceName + ")"
                    });
                    // Asks for the room's displayed state to refresh after the price code changed.
                    MessageEx.RefreshRoomStateEx(_roomMaxStateModel._room_code);
                    string xinxi = OldPriceName + "到" + RoomPriceCode.SelectedRoomPriceCode.PriceName;
                    // Recorded under anomaly code YD-JGM, with price names rather than standard
                    // names on both sides.
                    ServiceConnect.RoomConnect.SaveRAnomaly(new TRAnomaly()
                    {
                        AnomalyTypeCode = "YD-JGM",
                        RoomCode = _roomMaxStateModel._room_code,
                        NewPricePlan = RoomPriceCode.SelectedRoomPriceCode.PriceName,
                        OldPricePlan = OldPriceName,
                        OldPrice = (hasorder.First().Price ?? 0).ToString("0.00"),
                        NewPrice = (Price ?? 0).ToString("0.00"),
                        Employee = ((THUser)User.GetUser()).Name,
                        Remark = xinxi
                    }, null);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = Constants.SUCCESS
                    });
                    return true;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "失败"
                });
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 设置特殊房的价格
        /// </summary>
        private void GetSpecialPrice()
        {
            // When prices are not to be recomputed, the booked price is kept as the displayed
            // price.
            if (needchangeprice == false)
            {
                Price = _roomMaxStateModel._price;
                return;
            }
            // The room type code is cached. It is looked up only once, and if the lookup finds
            // nothing it stays empty and no prices are fetched.
            if (String.IsNullOrEmpty(roomtypecode))
            {
                GetRoomTypeCode();
            }
            if (!String.IsNullOrEmpty(roomtypecode))
            {
                // Fetches one daily price row per night with check-in type 3. The setter that
                // called this then runs GetTotalPrice to apply them.
                StandPriceList = ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, 3, _roomMaxStateModel._market_type, targetCode, SelectCheckInStandard.StandardCode, _roomMaxStateModel._hotel_code, _roomMaxStateModel._days, _checkOutTime, "").ToList();
            }
        }

        /// <summary>
        /// 设置钟点房的价格
        /// </summary>
        private void GetHourPrice()
        {
            // Hourly stays use a single price, so no daily price list is fetched here.
            if (needchangeprice == false)
            {
                Price = _roomMaxStateModel._price;
                return;
            }
            if (String.IsNullOrEmpty(roomtypecode))
            {
                GetRoomTypeCode();
            }
            if (!String.IsNullOrEmpty(roomtypecode))
            {
                // Looks up the price by the chosen plan code and the room type together.
                var listTHRoomPrice = ServiceConnect.RoomConnect.SearchRHourRoomPrice(new TRHourRoomPrice()
                {
                    ZCode = SelectCheckInStandard.StandardCode,
                    RoomCode = roomtypecode,
                });
                // The first matching row wins. With none, Price becomes null, which GetTotalPrice
                // later treats as 0.
                if (listTHRoomPrice.Any())
                    Price = listTHRoomPrice[0].Price;
                else
                    Price = null;
            }
        }

        /// <summary>
        /// 获取散客的入住标准
        /// </summary>
        private void GetGuestStandard(int checkInType = 1)
        {
            // The checkout date string is the check-in date plus _days. For example, a check-in on
            // day D with 2 days gives the date D+2 in the current culture's short format.
            string checkOutDateStr = _roomMaxStateModel._check_in_time.GetValueOrDefault().AddDays(_roomMaxStateModel._days).ToShortDateString();
            if (String.IsNullOrEmpty(roomtypecode))
            {
                GetRoomTypeCode();
            }
            #region 返回散客标准给前台用户选择

            // Walk-ins take their standard from the first member type whose SystemDefault is "0".
            var members = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType()
            {
                SystemDefault = "0"
            });
            if (members.Count > 0)
            {
                // The list is cleared only when such a member type exists, so otherwise the
                // previous entries stay.
                CheckInStandardObc.Clear();
                var standards = ServiceConnect.HotelConnect.SearchHStandard(new THStandard()
                {
                    StandardCode = members[0].CheckinStandard,
                    IsDisable = 0
                });
                foreach (var s in standards)
                {
                    CheckInStandard c = new CheckInStandard()
                    {
                        StandardCode = s.StandardCode,
                        StandardName = s.StandardName,
                        OutTime = s.OutTime
                    };
                    CheckInStandardObc.Add(c);
                }
                // The first enabled standard becomes the selection, and its OutTime sets the
                // checkout clock time.
                if (CheckInStandardObc.Count > 0)
                {
                    SelectCheckInStandard = CheckInStandardObc[0];
                    // Reads OutTime from the server rows; CheckInStandardObc was filled from those
                    // same rows in the same order, so entry 0 matches.
                    if (standards[0].OutTime != null)
                    {
                        var time = standards[0].OutTime.Value.ToShortTimeString();
                        _checkOutTime = DateTime.Parse(checkOutDateStr + " " + time);
                        var time0 = _roomMaxStateModel._check_in_time.Value;

                        // The C-LCRZ constant is a time of day; the first row is required and
                        // First throws if none exists.
                        string constantValue = ServiceConnect.HotelConnect.SearchHSysConstant(
                            new THSysConstant()
                            {
                                Code = "C-LCRZ"//临晨入账时间
                            }).First().FirstValue;

                        // A check-in before that time moves checkout back one day. For example,
                        // check-in at 02:00 with the constant at 06:00, one night and OutTime
                        // 12:00 gives check-in date + 1 at 12:00, less one day, so 12:00 the same
                        // day.
                        if (time0 < DateTime.Parse(time0.ToShortDateString() + " " + constantValue))
                        {
                            _checkOutTime = _checkOutTime.AddDays(-1);
                        }
                    }
                    else
                    {
                        // A standard with no OutTime keeps the check-in clock time, shifted by
                        // _days.
                        _checkOutTime = _roomMaxStateModel._check_in_time.GetValueOrDefault().AddDays(_roomMaxStateModel._days);
                    }

                }
                else
                {
                    // With no enabled standard, checkout falls back to the computed date at 12:00.
                    _checkOutTime = DateTime.Parse(checkOutDateStr + _otherTime);
                }
            }
            else
            {
                _checkOutTime = DateTime.Parse(checkOutDateStr + _otherTime);
            }
            
            #endregion
            // Uses CheckInStandardObc[0] as the standard code. The daily prices it fetches are
            // then applied by GetTotalPrice.
            if (needchangeprice == true)
            {
                StandPriceList = ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, checkInType, _roomMaxStateModel._market_type, targetCode, CheckInStandardObc[0].StandardCode, _roomMaxStateModel._hotel_code, _roomMaxStateModel._days, _checkOutTime, "").ToList();
                GetTotalPrice();
            }
        }

        /// <summary>
        /// The fallback checkout clock time for walk-ins, written with a leading space so it can be
        /// appended straight to a date string.
        /// </summary>
        private String _otherTime = " 12:00";

        /// <summary>
        /// 获取会员的入住标准
        /// </summary>
        private void GetMemberStandard(int checkInType = 1)
        {
            //根据会员账号以及会员类型获取相应入住标准
            var listTUMember =
                ServiceConnect.UserConnect.SearchUMember(new TUMember()
                {
                    AccNo = _roomMaxStateModel._member_acc_no
                });
            // Stays empty unless the member lookup below succeeds.
            string lastStandardCode = string.Empty;

            if (String.IsNullOrEmpty(roomtypecode))
            {
                GetRoomTypeCode();
            }

            // A member account that no longer resolves is handled as a walk-in, with check-in type
            // 1.
            if (listTUMember.Any())
            {
                lastStandardCode = listTUMember[0].MemberType;
            }
            else
            {
                GetGuestStandard(1);
                return;
            }
            // Same checkout date rule as for walk-ins: check-in date plus _days.
            string checkOutDateStr = _roomMaxStateModel._check_in_time.GetValueOrDefault().AddDays(_roomMaxStateModel._days).ToShortDateString();

            #region 返回对应标准给前台用户选择

            var members = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType()
            {
                TypeCode = lastStandardCode
            });
            if (members.Count > 0)
            {

                // While an hourly or special standard is active, the member's list and checkout
                // time are left as they are; the price fetch below still runs.
                if (PreferentialStandard || HourStandard)
                {
                }
                else
                {
                    // The member's type row supplies a standard code, and only enabled standards
                    // with that code are offered.
                    CheckInStandardObc.Clear();
                    THStandard tStandard = new THStandard();
                    tStandard.StandardCode = members[0].CheckinStandard;
                    tStandard.IsDisable = 0;
                    var standards = ServiceConnect.HotelConnect.SearchHStandard(tStandard);
                    foreach (var s in standards)
                    {
                        CheckInStandard c = new CheckInStandard()
                        {
                            StandardCode = s.StandardCode,
                            StandardName = s.StandardName,
                            OutTime = s.OutTime
                        };
                        CheckInStandardObc.Add(c);
                    }
                    if (CheckInStandardObc.Any())
                    {
                        SelectCheckInStandard = CheckInStandardObc[0];
                        // Same OutTime and C-LCRZ handling as for walk-ins, except that the time
                        // is formatted as HH:mm.
                        if (CheckInStandardObc[0].OutTime != null)
                        {
                            var time = CheckInStandardObc[0].OutTime.Value.ToString("HH:mm");
                            _checkOutTime = DateTime.Parse(checkOutDateStr + " " + time);
                            var time0 = _roomMaxStateModel._check_in_time.Value;

                            string constantValue = ServiceConnect.HotelConnect.SearchHSysConstant(
                                new THSysConstant()
                                {
                                    Code = "C-LCRZ"//临晨入账时间
                                }).First().FirstValue;

                            if (time0 < DateTime.Parse(time0.ToShortDateString() + " " + constantValue))
                            {
                                _checkOutTime = _checkOutTime.AddDays(-1);
                            }
                        }
                        else
                        {
                            _checkOutTime = _roomMaxStateModel._check_in_time.GetValueOrDefault().AddDays(_roomMaxStateModel._days);
                        }
                    }
                    else
                    {
                        // The 12:00 fallback is written inline here instead of using _otherTime.
                        _checkOutTime = DateTime.Parse(checkOutDateStr + " 12:00");
                    }
                }
            }
            else
            {
                _checkOutTime = DateTime.Parse(checkOutDateStr + " 12:00");
            }
            #endregion
            // Uses the current selection rather than list entry 0, so a standard kept from before
            // also gets priced.
            if (needchangeprice == true)
            {
                StandPriceList = ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, checkInType, _roomMaxStateModel._market_type, targetCode, SelectCheckInStandard.StandardCode, _roomMaxStateModel._hotel_code, _roomMaxStateModel._days, _checkOutTime, "").ToList();
                GetTotalPrice();
            }
        }

        /// <summary>
        /// 获取单位的入住标准
        /// </summary>
        private void GetUnitStandard(int checkInType = 1)
        {

            //根据单位档案账号以及单位类型获取相应入住标准
            var listTUOrder =
                ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit()
                {
                    ArchivesNo = _roomMaxStateModel._unit_acc_no
                });
            string lastStandardCode = String.Empty;
            // The unit's protocol record supplies the standard code directly. Without a record the
            // walk-in standards are used with type 1.
            if (listTUOrder.Any())
            {
                lastStandardCode = listTUOrder[0].Standard;
            }
            else
            {
                GetGuestStandard(1);
                return;
            }
            if (string.IsNullOrEmpty(roomtypecode))
            {
                GetRoomTypeCode();
            }
            // Only enabled standards matching the unit's code are listed.
            var standards = ServiceConnect.HotelConnect.SearchHStandard(new THStandard()
            {
                StandardCode = lastStandardCode,
                IsDisable = 0
            });
            CheckInStandardObc.Clear();
            foreach (var s in standards)
            {
                CheckInStandard c = new CheckInStandard()
                {
                    StandardCode = s.StandardCode,
                    StandardName = s.StandardName,
                    OutTime = s.OutTime
                };
                CheckInStandardObc.Add(c);
            }
            // With no matching standard, both the selection and _checkOutTime keep their earlier
            // values.
            if (CheckInStandardObc.Count >= 1)
            {
                SelectCheckInStandard = CheckInStandardObc[0];
                string checkOutDateStr = _roomMaxStateModel._check_in_time.GetValueOrDefault().AddDays(_roomMaxStateModel._days).ToShortDateString();
                // Units skip the C-LCRZ adjustment: checkout is simply the date plus OutTime, or
                // 12:00.
                if (CheckInStandardObc[0].OutTime != null)
                {
                    var time = CheckInStandardObc[0].OutTime.Value.ToString("HH:mm");
                    _checkOutTime = DateTime.Parse(checkOutDateStr + " " + time);

                }
                else
                {
                    _checkOutTime = DateTime.Parse(checkOutDateStr + " 12:00");
                }
            }
            // Prices for the selected standard are fetched with the unit's target code set by
            // LoadStandard.
            if (needchangeprice == true)
            {
                StandPriceList = ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, checkInType, _roomMaxStateModel._market_type, targetCode, SelectCheckInStandard.StandardCode, _roomMaxStateModel._hotel_code, _roomMaxStateModel._days, _checkOutTime, "").ToList();
                GetTotalPrice();
            }
        }

        /// <summary>
        /// 获取中介的入住标准
        /// </summary>
        private void GetMediStandard(int checkInType = 1)
        {
            #region 中介入住标准从中介档案获取
            //根据中介账号以及中介类型获取相应入住标准
            var listTUOrder =
                ServiceConnect.UserConnect.SearchUMedi(new TUMedi()
                {
                    MediCode = _roomMaxStateModel._medi_code
                });
            string lastStandardCode = String.Empty;
            // Agents take the standard code from their agent record; without one the walk-in
            // standards are used with type 1.
            if (listTUOrder.Any())
            {
                lastStandardCode = listTUOrder[0].Standard;
            }
            else
            {
                GetGuestStandard(1);
                return;
            }
            #endregion
            if (string.IsNullOrEmpty(roomtypecode))
            {
                GetRoomTypeCode();
            }
            // Only enabled standards matching the agent's code are listed.
            var standards = ServiceConnect.HotelConnect.SearchHStandard(new THStandard()
            {
                StandardCode = lastStandardCode,
                IsDisable = 0
            });
            CheckInStandardObc.Clear();
            foreach (var s in standards)
            {
                CheckInStandard c = new CheckInStandard()
                {
                    StandardCode = s.StandardCode,
                    StandardName = s.StandardName,
                    OutTime = s.OutTime
                };
                CheckInStandardObc.Add(c);
            }
            if (CheckInStandardObc.Count >= 1)
            {
                SelectCheckInStandard = CheckInStandardObc[0];
                string checkOutDateStr = _roomMaxStateModel._check_in_time.GetValueOrDefault().AddDays(_roomMaxStateModel._days).ToShortDateString();
                if (CheckInStandardObc[0].OutTime != null)
                {
                    var time = CheckInStandardObc[0].OutTime.Value.ToString("HH:mm");
                    _checkOutTime = DateTime.Parse(checkOutDateStr + " " + time);

                }
                else
                {
                    _checkOutTime = DateTime.Parse(checkOutDateStr + " 12:00");
                }
            }
            // Unlike the other party types, agents skip the price fetch for free stays.
            if (needchangeprice == true && !FreeStandard)
            {
                StandPriceList = ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, checkInType, _roomMaxStateModel._market_type, targetCode, SelectCheckInStandard.StandardCode, _roomMaxStateModel._hotel_code, _roomMaxStateModel._days, _checkOutTime, "").ToList();
                GetTotalPrice();
            }
        }

        /// <summary>
        /// 获取房间类型码（ROOMTYPECODE）
        /// </summary>
        private void GetRoomTypeCode()
        {
            // Looks up the room by its code and caches the type of the first match in
            // roomtypecode.
            var listTRRoom =
                ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
                {
                    RoomCode = _roomMaxStateModel._room_code
                });
            // With no match roomtypecode stays as it was, and callers check it again before using
            // it.
            if (listTRRoom.Any())
                roomtypecode = listTRRoom[0].RoomTypeCode;
        }
        /// <summary>
        /// Per-night rows the view displays. Init fills it from the booked prices, and
        /// GetTotalPrice clears and refills it from NewList.
        /// </summary>
        private ObservableCollection<DateModel> _DateList = new ObservableCollection<DateModel>();
        public ObservableCollection<DateModel> DateList
        {
            get
            {
                return _DateList;
            }
            set
            {
                this._DateList = value;
                this.RaisePropertyChanged("DateList");
            }
        }

        /// <summary>
        /// 一口价
        /// </summary>
        private decimal? _price;

        /// <summary>
        /// The single displayed price. It is reset to 0 on every standard selection and later set
        /// from a lookup or from the first night.
        /// </summary>
        public decimal? Price
        {
            get { return _price; }
            set
            {
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        private decimal? _totalprice;
        /// <summary>
        /// The sum over all nights of NewList after recomputation; Init first sets it from the
        /// booked prices.
        /// </summary>
        public decimal? TotalPrice
        {
            get
            {
                return _totalprice;
            }
            set
            {
                _totalprice = value;
                RaisePropertyChanged("TotalPrice");
            }
        }
        /// <summary>
        /// One daily price row per night for the chosen standard. Null or empty makes GetTotalPrice
        /// apply the single Price to every eligible night, and the flag setters clear it so no
        /// stale list is reused.
        /// </summary>
        private List<RoomPriceDailySchedule> StandPriceList
        {
            get;
            set;
        }
        #region 窗口头部显示的房号，房型，房间状态等描述
        /// <summary>
        /// 窗口头部显示的房号，房型，房间状态等描述
        /// </summary>
        private string _headerText;
        /// <summary>
        /// Raises the change notification so the bound header updates.
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set
            {
                _headerText = value;
                RaisePropertyChanged("HeaderText");
            }
        }
        #endregion

        #region 活动标题
        /// <summary>
        /// 活动标题
        /// </summary>
        private string eventTitle;
        /// <summary>
        /// Cleared when switching to hourly, special or free standards.
        /// </summary>
        public string EventTitle
        {
            get { return eventTitle; }
            set
            {
                eventTitle = value;
                RaisePropertyChanged("EventTitle");
            }
        }
        #endregion

        /// <summary>
        /// 入住标准项
        /// </summary>
        private ObservableCollection<CheckInStandard> _checkInStandardObc;
        /// <summary>
        /// Created on first read, so callers can Clear and Add without a null check.
        /// </summary>
        public ObservableCollection<CheckInStandard> CheckInStandardObc
        {
            get { return _checkInStandardObc ?? (_checkInStandardObc = new ObservableCollection<CheckInStandard>()); }
            set
            {
                _checkInStandardObc = value;
                RaisePropertyChanged("CheckInStandardObc");
            }
        }

        /// <summary>
        /// 选中的入住标准项
        /// </summary>
        private CheckInStandard _selectCheckInStandard;

        /// <summary>
        /// Setting this is what recomputes checkout time and price for non-normal standards; the
        /// standard loaders set it first and then price the normal case themselves.
        /// </summary>
        public CheckInStandard SelectCheckInStandard
        {
            // Never returns null: an empty item is created instead, with a null StandardCode that
            // Save rejects.
            get { return _selectCheckInStandard ?? (_selectCheckInStandard = new CheckInStandard()); }
            set
            {
                _selectCheckInStandard = value;
                // Assigning null stores null but sends no notification and does no pricing; the
                // next read then yields a new empty item.
                if (_selectCheckInStandard == null) return;
                RaisePropertyChanged("SelectCheckInStandard");
                decimal price = 0;
                // The price is reset to 0 before any branch, so a lookup that fails leaves 0 or
                // null rather than the earlier price.
                Price = price;
                // The standard-based path first, then the price-code path. Both handle the normal,
                // hourly, free and special cases in that order.
                if (RoomPriceCode.SysConstant == "1")
                {
                    // Normal standards are priced by the loader that made the selection, so
                    // nothing more happens here.
                    if (NormalStandard)
                    {
                        return;
                    }
                    else if (HourStandard)
                    {
                        // Hourly checkout is check-in plus TimeLength hours, or 3 hours without
                        // one. For example, check-in at 14:00 with TimeLength 4 gives 18:00, and
                        // with 0 gives 17:00.
                        if (SelectCheckInStandard.TimeLength > 0)
                            _checkOutTime = _roomMaxStateModel._check_in_time.Value.AddHours(Convert.ToDouble(SelectCheckInStandard.TimeLength));
                        else
                            _checkOutTime = _roomMaxStateModel._check_in_time.Value.AddHours(3);
                        //获取钟点房价格
                        GetHourPrice();
                    }
                    else if (FreeStandard)//免费入住
                    {
                        // Free stays drop the daily list and zero both Price and, when
                        // recomputing, TotalPrice. The early return skips GetTotalPrice, which the
                        // caller runs instead.
                        StandPriceList = null;
                        price = 0;
                        Price = price;
                        if (needchangeprice)
                        {
                            price = 0;
                            TotalPrice = price;
                        }
                        return;
                    }
                    else
                    {
                        //特殊房设置
                        StandPriceList = null;
                        // Special-room checkout starts from the plan's OutTime and the server's
                        // current time.
                        DateTime? DbOutTime = SelectCheckInStandard.OutTime;//退房时间
                        // Uses the server's clock, not the local one, to decide the checkout date.
                        var _now = ServiceConnect.HotelConnect.GetDateTime();
                        String checkOutTime = String.Empty;
                        String checkOutDateStr = String.Empty;
                        // The time-only string parses to today's date at that time. If the server
                        // time is already past it, checkout is tomorrow; otherwise it is today.
                        if (DbOutTime.HasValue)
                        {
                            checkOutTime = DbOutTime.Value.ToShortTimeString();
                            //入住日时间小于退房日时。退房日期=系统时间+1：考虑跨天
                            if (DateTime.Compare(_now, Convert.ToDateTime(checkOutTime)) == 1)
                            {
                                // For example, at 15:00 with OutTime 12:00, the checkout date
                                // becomes the next day.
                                checkOutDateStr = _now.AddDays(1).ToShortDateString();
                            }
                            else
                            {
                                checkOutDateStr = _now.ToShortDateString();
                            }
                        }
                        // Without an OutTime the date string stays empty, so the parse gives 12:00
                        // on the current local date.
                        if (DbOutTime.HasValue)
                        {
                            var time = DbOutTime.Value.ToString("HH:mm");
                            _checkOutTime = DateTime.Parse(checkOutDateStr + " " + time);

                        }
                        else
                        {
                            // This 12:00 fallback has no date part because checkOutDateStr was
                            // left empty above.
                            _checkOutTime = DateTime.Parse(checkOutDateStr + " 12:00");
                        }
                        //特殊房跨多天的处理按全日租算
                        _checkOutTime = _checkOutTime.AddDays(_roomMaxStateModel._days - 1);
                        // The checkout was moved by _days - 1 just above, so a two-night special
                        // stay ends one day after the first checkout. For example, with OutTime
                        // 12:00 at 15:00 and 2 days, checkout is two days after today at 12:00.
                        GetSpecialPrice();
                    }
                }
                else
                {
                    // The price-code path. Normal standards are priced by LoadStandard, which made
                    // the selection.
                    if (NormalStandard)
                    {
                        return;
                    }
                    else if (HourStandard)
                    {
                        // Same hourly checkout rule as the standard path: TimeLength hours, or 3.
                        if (SelectCheckInStandard.TimeLength > 0)
                            _checkOutTime = _roomMaxStateModel._check_in_time.Value.AddHours(Convert.ToDouble(SelectCheckInStandard.TimeLength));
                        else
                            _checkOutTime = _roomMaxStateModel._check_in_time.Value.AddHours(3);
                        // Without recomputation the booked price is shown unchanged.
                        if (needchangeprice == false)
                        {
                            Price = _roomMaxStateModel._price;
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(roomtypecode))
                            {
                                GetRoomTypeCode();
                            }
                            if (!String.IsNullOrEmpty(roomtypecode))
                            {
                                // Asks the server for today's single-day price of this room type,
                                // for check-in type "2", the price code's standard and the price
                                // code itself.
                                Hashtable hash = new Hashtable();
                                // The date comes from the local clock here, unlike the special
                                // path, which asks the server.
                                DateTime NOW = DateTime.Now.Date;
                                hash.Add("Begindate", NOW);
                                hash.Add("Enddate", NOW);
                                hash.Add("HotelCode", ((THUser)User.GetUser()).HotelCode);
                                hash.Add("RoomtypeCode", roomtypecode);
                                hash.Add("CheckInType", "2");
                                hash.Add("StandCode", RoomPriceCode.SelectedRoomPriceCode.PriceStandard);
                                hash.Add("RoomPriceCode", RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);

                                string Flag = null;
                                string Code = null;
                                // The market type sets Flag and Code: walk-in gives "1" with no
                                // code, member gives "1" with TypeCode, unit gives "2" with
                                // ClassifyCode, agent gives "3" with TypeCode. Any other type
                                // leaves both null.
                                switch (_roomMaxStateModel._market_type)
                                {
                                    case "散客":
                                        Flag = "1";
                                        break;
                                    case "会员":
                                        Code = _roomMaxStateModel.TypeCode;
                                        Flag = "1";
                                        break;
                                    case "单位":
                                        Code = _roomMaxStateModel.ClassifyCode;
                                        Flag = "2";
                                        break;
                                    case "中介":
                                        Code = _roomMaxStateModel.TypeCode;
                                        Flag = "3";
                                        break;
                                }
                                hash.Add("Flag", Flag);
                                hash.Add("Code", Code);
                                // Each result row is a Hashtable; only the "Price" entry of the
                                // first row is read.
                                List<Hashtable> list = ServiceConnect.HotelConnect.SelectForwardPriceAndStandPriceForSingle(hash);
                                // An empty result leaves Price null, which GetTotalPrice then
                                // treats as 0.
                                if (list.Count > 0)
                                {
                                    Price = Convert.ToDecimal(list[0]["Price"]);
                                }
                                else
                                {
                                    Price = null;
                                }
                            }
                        }
                    }
                    else if (FreeStandard)//免费入住
                    {
                        // Free stays here behave as in the standard path: zero prices, and an
                        // early return that skips GetTotalPrice.
                        StandPriceList = null;
                        price = 0;
                        Price = price;
                        if (needchangeprice)
                        {
                            price = 0;
                            TotalPrice = price;
                        }
                        return;
                    }
                    else
                    {
                        //特殊房设置
                        StandPriceList = null;
                        // Same special checkout computation as the standard path, based on the
                        // server's time.
                        DateTime? DbOutTime = SelectCheckInStandard.OutTime;//退房时间
                        var _now = ServiceConnect.HotelConnect.GetDateTime();
                        String checkOutTime = String.Empty;
                        String checkOutDateStr = String.Empty;
                        if (DbOutTime.HasValue)
                        {
                            checkOutTime = DbOutTime.Value.ToShortTimeString();
                            //入住日时间小于退房日时。退房日期=系统时间+1：考虑跨天
                            if (DateTime.Compare(_now, Convert.ToDateTime(checkOutTime)) == 1)
                            {
                                checkOutDateStr = _now.AddDays(1).ToShortDateString();
                            }
                            else
                            {
                                checkOutDateStr = _now.ToShortDateString();
                            }
                        }
                        if (DbOutTime.HasValue)
                        {
                            var time = DbOutTime.Value.ToString("HH:mm");
                            _checkOutTime = DateTime.Parse(checkOutDateStr + " " + time);

                        }
                        else
                        {
                            _checkOutTime = DateTime.Parse(checkOutDateStr + " 12:00");
                        }
                        //特殊房跨多天的处理按全日租算
                        _checkOutTime = _checkOutTime.AddDays(_roomMaxStateModel._days - 1);
                        // Without recomputation the booked price is kept; otherwise daily prices
                        // are fetched with the price code appended.
                        if (needchangeprice == false)
                        {
                            Price = _roomMaxStateModel._price;
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(roomtypecode))
                            {
                                GetRoomTypeCode();
                            }
                            if (!String.IsNullOrEmpty(roomtypecode))
                            {
                                // Fetches daily special prices with type 3 and the selected price
                                // code. The GetTotalPrice call below then applies them.
                                StandPriceList = ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, 3, _roomMaxStateModel._market_type, targetCode, SelectCheckInStandard.StandardCode, _roomMaxStateModel._hotel_code, _roomMaxStateModel._days, _checkOutTime, "", RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode).ToList();
                            }
                        }
                    }
                }
                // Reached by the hourly and special branches of both paths. Free has already
                // returned, so in practice this runs only when recomputing.
                if (needchangeprice == true || FreeStandard)
                {
                    GetTotalPrice();
                }
            }
        }

        #region 入住标准类型
        /// <summary>
        /// 一般的入住标准
        /// </summary>
        private bool _normalStandard;
        /// <summary>
        /// Setting it true clears the other three flags' backing fields directly, without
        /// notifications, then resets the daily list and reloads. Setting it false does nothing
        /// more.
        /// </summary>
        public bool NormalStandard
        {
            get { return _normalStandard; }
            set
            {
                _normalStandard = value;
                RaisePropertyChanged("NormalStandard");
                // InitRoomPriceCode runs before LoadStandard, so in price-code mode the code list
                // is refreshed before standards are read from the selected code.
                if (NormalStandard)
                {
                    _freeStandard = false;
                    _preferentialStandard = false;
                    _hourStandard = false;
                    StandPriceList = null;
                    InitRoomPriceCode(1);
                    LoadStandard();
                }
            }
        }
        /// <summary>
        /// 钟点房的入住标准
        /// </summary>
        private bool _hourStandard;
        /// <summary>
        /// StandPriceList is cleared even when the flag turns false, so any later pricing starts
        /// without a daily list.
        /// </summary>
        public bool HourStandard
        {
            get { return _hourStandard; }
            set
            {
                // Cleared before the new value is stored, on both true and false.
                StandPriceList = null;
                _hourStandard = value;
                RaisePropertyChanged("HourStandard");
                if (HourStandard)
                {
                    // The same full-day check Save applies, run at the moment of switching. For
                    // hourly it also blocks orders of stored type 3.
                    var hasorder =
                    ServiceConnect.UserConnect.SearchUOrder(new TUOrder()
                    {
                        OrderNo = _roomMaxStateModel._order_no
                    });

                    if (hasorder.Count > 0)
                    {
                        if (ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts()
                        {
                            No = _roomMaxStateModel._order_no,
                            BusinessType = "YW-SR-FF-QRZ"
                        }).Count > 0)
                        {
                            // Switching is blocked only when accounts of business type
                            // YW-SR-FF-QRZ already exist for the order.
                            if (hasorder.First().StandardType == 1 || hasorder.First().StandardType == 4 || hasorder.First().StandardType == 3)
                            {
                                if (HourStandard)
                                {
                                    // Re-entering the setter with false only clears the daily list
                                    // and notifies the view, so the radio choice springs back, and
                                    // the return skips loading.
                                    HourStandard = false;
                                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                                    {
                                        Message = "已产生全日租,不允许转换成当前入住标准"
                                    });
                                    return;
                                }
                            }
                        }

                    }
            
                    
                    // Clears the event title and the other flags' backing fields, then refreshes
                    // price codes and standards for check-in type 2.
                    EventTitle = null;
                    _freeStandard = false;
                    _normalStandard = false;
                    _preferentialStandard = false;
                    InitRoomPriceCode(2);
                    LoadStandard();
                }
            }
        }

        /// <summary>
        /// 特殊房的入住标准
        /// </summary>
        private bool _preferentialStandard;
        /// <summary>
        /// Setting it true runs the full-day check for stored types 1 and 4 only, then clears the
        /// other flags and reloads as check-in type 3.
        /// </summary>
        public bool PreferentialStandard
        {
            get { return _preferentialStandard; }
            set
            {
                _preferentialStandard = value;
                RaisePropertyChanged("PreferentialStandard");
                if (PreferentialStandard)
                {
                    var hasorder =
                    ServiceConnect.UserConnect.SearchUOrder(new TUOrder()
                    {
                        OrderNo = _roomMaxStateModel._order_no
                    });

                    if (hasorder.Count > 0)
                    {
                        if (ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts()
                        {
                            No = _roomMaxStateModel._order_no,
                            BusinessType = "YW-SR-FF-QRZ"
                        }).Count > 0)
                        {
                            // Only stored types 1 and 4 block the switch here; an order of stored
                            // type 3 may change to another special plan.
                            if (hasorder.First().StandardType == 1 || hasorder.First().StandardType == 4)
                            {
                                if (HourStandard || PreferentialStandard)
                                {
                                    // Turns the flag back off through the setter, which does
                                    // nothing more for false, then shows the message.
                                    PreferentialStandard = false;
                                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                                    {
                                        Message = "已产生全日租,不允许转换成当前入住标准"
                                    });
                                    return;
                                }
                            }
                        }

                    }
                    
                    // Clears the event title and the other flags' backing fields, then refreshes
                    // price codes and standards for check-in type 3.
                    EventTitle = null;
                    _freeStandard = false;
                    _normalStandard = false;
                    _hourStandard = false;
                    InitRoomPriceCode(3);
                    LoadStandard();
                }
            }
        }
        /// <summary>
        /// 免费入住
        /// </summary>
        private bool _freeStandard = true;
        /// <summary>
        /// Starts as true; Init's switch to normal clears it. Setting it true zeroes prices through
        /// LoadStandard, which runs with check-in type 4.
        /// </summary>
        public bool FreeStandard
        {
            get { return _freeStandard; }
            set
            {
                // Cleared on every assignment, as HourStandard does.
                StandPriceList = null;
                _freeStandard = value;
                RaisePropertyChanged("FreeStandard");
                if (FreeStandard)
                {
                    _preferentialStandard = false;
                    _hourStandard = false;
                    _normalStandard = false;
                    InitRoomPriceCode(4);
                    LoadStandard();
                }
            }
        }

        /// <summary>
        /// 加载入住标准
        /// </summary>
        private void LoadStandard()
        {
            // Rebuilds the choice list for the active flag. Normal and free share one path, hourly
            // and special each have their own, and with no flag set the list is just left empty.
            CheckInStandardObc.Clear();
            // Normal and free both use party-based standards; the check-in type passed on is 1 for
            // normal and 4 for free.
            if (NormalStandard || FreeStandard)
            {
                // In standard mode the order's party decides the source, checked in this order:
                // member account, then agent code, then unit account, then walk-in.
                if (RoomPriceCode.SysConstant == "1")
                {
                    // Member accounts are checked first, so an order that also carries agent or
                    // unit codes is priced as a member stay.
                    if (!String.IsNullOrEmpty(_roomMaxStateModel._member_acc_no))
                    {
                        targetType = 4;

                        // SingleOrDefault throws if several members share the account number; none
                        // found leaves targetCode null.
                        targetCode = ServiceConnect.UserConnect.SearchUMember(new TUMember()
                        {
                            AccNo = _roomMaxStateModel._member_acc_no
                        }).SingleOrDefault()?.MemberType;
                        GetMemberStandard(NormalStandard ? 1 : 4);
                    }
                    else if (!String.IsNullOrEmpty(_roomMaxStateModel._medi_code))
                    {
                        // For agents, the agent code itself is the target code used in the price
                        // fetch.
                        targetType = 6;
                        targetCode = _roomMaxStateModel._medi_code;
                        GetMediStandard(NormalStandard ? 1 : 4);
                    }
                    else if (!String.IsNullOrEmpty(_roomMaxStateModel._unit_acc_no))
                    {
                        // For units, the unit account number is the target code.
                        targetType = 5;
                        targetCode = _roomMaxStateModel._unit_acc_no;
                        GetUnitStandard(NormalStandard ? 1 : 4);
                    }
                    else
                    {
                        // The walk-in branch does not set targetCode, so it keeps its earlier
                        // value, starting as the literal "targetCode".
                        targetType = 8;
                        GetGuestStandard(NormalStandard ? 1 : 4);
                    }
                }
                else
                {
                    // Price-code mode takes standards from the selected price code instead of from
                    // the party, starting from a default checkout of the computed date at 12:00.
                    string checkOutDateStr = _roomMaxStateModel._check_in_time.GetValueOrDefault().AddDays(_roomMaxStateModel._days).ToShortDateString();
                    _checkOutTime = DateTime.Parse(checkOutDateStr + " 12:00");


                    // Only enabled standards whose code equals the price code's PriceStandard are
                    // listed.
                    THStandard tStandard = new THStandard();
                    tStandard.StandardCode = RoomPriceCode.SelectedRoomPriceCode.PriceStandard;
                    tStandard.IsDisable = 0;
                    var standards = ServiceConnect.HotelConnect.SearchHStandard(tStandard);
                    foreach (var s in standards)
                    {
                        CheckInStandard c = new CheckInStandard()
                        {
                            StandardCode = s.StandardCode,
                            StandardName = s.StandardName,
                            OutTime = s.OutTime
                        };
                        CheckInStandardObc.Add(c);
                    }
                    // The selection is matched by code. If nothing matches, FirstOrDefault yields
                    // null and the setter keeps the earlier selection without notifying.
                    if (CheckInStandardObc.Any())
                    {
                        // An empty PriceStandard leaves the selection unchanged.
                        var standardCode = RoomPriceCode.SelectedRoomPriceCode.PriceStandard;
                        if (!String.IsNullOrEmpty(standardCode))
                            SelectCheckInStandard = CheckInStandardObc.Where(p => p.StandardCode == standardCode).FirstOrDefault();

                        // Checkout follows the first listed entry, with the same C-LCRZ
                        // early-check-in adjustment as for walk-ins.
                        if (CheckInStandardObc[0].OutTime != null)
                        {
                            var time = CheckInStandardObc[0].OutTime.Value.ToString("HH:mm");
                            _checkOutTime = DateTime.Parse(checkOutDateStr + " " + time);

                            var time0 = _roomMaxStateModel._check_in_time.Value;

                            string constantValue = ServiceConnect.HotelConnect.SearchHSysConstant(
                                new THSysConstant()
                                {
                                    Code = "C-LCRZ"//临晨入账时间
                                }).First().FirstValue;

                            // A check-in before the C-LCRZ time on its day moves checkout back one
                            // day.
                            if (time0 < DateTime.Parse(time0.ToShortDateString() + " " + constantValue))
                            {
                                _checkOutTime = _checkOutTime.AddDays(-1);
                            }
                        }
                        else
                        {
                            _checkOutTime = _roomMaxStateModel._check_in_time.GetValueOrDefault().AddDays(_roomMaxStateModel._days);
                        }
                    }
                    else
                    {
                        _checkOutTime = DateTime.Parse(checkOutDateStr + " 12:00");
                    }
                    // Fetches daily prices with the price code appended and check-in type 1 for
                    // normal or 4 for free, using targetCode as last set.
                    if (needchangeprice == true)
                    {
                        if (String.IsNullOrEmpty(roomtypecode))
                        {
                            GetRoomTypeCode();
                        }
                        StandPriceList = ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, NormalStandard ? 1 : 4, _roomMaxStateModel._market_type, targetCode, SelectCheckInStandard.StandardCode, _roomMaxStateModel._hotel_code, _roomMaxStateModel._days, _checkOutTime, "", RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode).ToList();
                        GetTotalPrice();
                    }
                }
                // Free stays end with a displayed price of 0 and no event title, whatever the
                // pricing above produced.
                if (FreeStandard)
                {
                    decimal price;
                    price = 0;
                    Price = price;
                    EventTitle = null;
                }
            }
            else if (HourStandard)
            {
                #region 钟点房入住标准
                // Lists hourly plans with LimitLogo "1" that are not disabled. Entries carry
                // TimeLength instead of OutTime, and the hourly checkout rule uses it.
                TRHourRoom iFParameters = new TRHourRoom();
                iFParameters.LimitLogo = "1";
                iFParameters.IsDisable = 0;
                var fhourRoom = ServiceConnect.RoomConnect.SearchRHourRoom(iFParameters);
                foreach (var s in fhourRoom)
                {
                    CheckInStandard c = new CheckInStandard()
                    {
                        StandardCode = s.ZCode,
                        StandardName = s.ZName,
                        TimeLength = s.TimeLength
                    };
                    CheckInStandardObc.Add(c);
                }
                // Standard mode selects the first plan; price-code mode selects the plan whose
                // code equals the price code's PriceStandard. An empty list only shows a message.
                if (RoomPriceCode.SysConstant == "1")
                {
                    if (CheckInStandardObc.Count >= 1) SelectCheckInStandard = CheckInStandardObc[0];
                    else CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "未找到启用的钟点房入住标准或者未到有效的入住时间" });
                }
                else
                {
                    // An empty PriceStandard, or no plan with that code, leaves the selection as
                    // it was.
                    if (CheckInStandardObc.Count >= 1)
                    {
                        var standardCode = RoomPriceCode.SelectedRoomPriceCode.PriceStandard;
                        if (!String.IsNullOrEmpty(standardCode))
                            SelectCheckInStandard = CheckInStandardObc.Where(p => p.StandardCode == standardCode).FirstOrDefault();
                    }
                    else CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "未找到价格码对应的启用的钟点房入住标准或者未到有效的入住时间" });
                }
                #endregion
            }
            else if (PreferentialStandard)
            {
                #region 特殊房入住标准
                // Lists special plans with LimitLogo "1" that are not disabled, keeping each
                // plan's OutTime for the checkout computation.
                TRSpecialRoom sr = new TRSpecialRoom();
                sr.LimitLogo = "1";
                sr.IsDisable = 0;
                var fhourRoom = ServiceConnect.RoomConnect.SearchRSpecialRoom(sr);
                foreach (var s in fhourRoom)
                {
                    CheckInStandard c = new CheckInStandard()
                    {
                        StandardCode = s.PlanCode,
                        StandardName = s.Planname,
                        OutTime = s.OutTime
                    };
                    CheckInStandardObc.Add(c);
                }
                // Selects the same way as for hourly plans, using PlanCode as the standard code.
                if (RoomPriceCode.SysConstant == "1")
                {
                    if (CheckInStandardObc.Count >= 1) SelectCheckInStandard = CheckInStandardObc[0];
                    else CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "未找到启用的特殊房入住标准或者未到有效的入住时间" });
                }
                else
                {
                    // PriceStandard is read again inside the filter, so a change between the check
                    // and the query would be seen by the filter.
                    if (CheckInStandardObc.Count >= 1)
                    {
                        if (!String.IsNullOrEmpty(RoomPriceCode.SelectedRoomPriceCode.PriceStandard))
                            SelectCheckInStandard = CheckInStandardObc.Where(p => p.StandardCode == RoomPriceCode.SelectedRoomPriceCode.PriceStandard).FirstOrDefault();
                    }
                    else CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "未找到价格码对应的启用的特殊房入住标准或者未到有效的入住时间" });
                }
                #endregion
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds NewList from the booked nights and reprices it, either from the single Price or
        /// from StandPriceList night by night, recording each change in logList. It then sets
        /// TotalPrice, sets Price from the first night, and rebuilds DateList.
        /// </summary>
        private void GetTotalPrice()
        {
            // Empties the previous working list before it is replaced.
            NewList.Clear();
            // NewList is rebuilt from the snapshot's PriceList on every call, so no repricing from
            // an earlier call carries over.
            NewList = ObjectExtensions.Copy<ObservableCollection<THLiveOrderPrice>>(_roomMaxStateModel.PriceList);
            // With no daily list, the single Price applies to every eligible night.
            if (StandPriceList == null || StandPriceList.Count == 0)
            {
                logList.Clear();
                // The first night is dated from the check-in date before the loop compares prices.
                NewList[0].Date = _roomMaxStateModel._check_in_time.Value.Date;
                foreach (var item in NewList)
                {
                    // Reads as (unused and not hand-priced) or free. For example, with Price 260
                    // and nights at 300 unused, 300 hand-priced and 300 used, only the first
                    // changes, logged as "date(300-260)".
                    if (item.IsUse == 0 && item.IsHandPrice!=1 || FreeStandard)
                    {
                        decimal q = Price ?? 0;
                        if (item.Price != q)
                        {
                            // The log entry has the form "date(old-new)" using the short date
                            // format.
                            string dlog = item.Date.Value.ToShortDateString() + "(" + item.Price + "-" + q + ")";
                            logList.Add(dlog);
                            item.Price = q;
                            item.IsChanged = true;
                        }
                    }
                }
            }
            else
            {
                //修改原来的价格
                logList.Clear();
                // NewList and StandPriceList are matched by index, so StandPriceList needs at
                // least as many rows as there are booked nights.
                for (int i = 0; i < NewList.Count; i++)
                {
                    // Each night takes its date from the daily price row, even when IsUse is 1.
                    NewList[i].Date = StandPriceList[i].PriceDate;
                    // Nights with IsUse 1 keep their price; hand-priced nights keep theirs too
                    // unless the stay is free.
                    if (NewList[i].IsUse != 1)
                    {
                        if (NewList[i].IsHandPrice != 1  || FreeStandard  )
                        {
                            // For free stays the fetched price row is itself set to 0 before the
                            // comparison.
                            if (FreeStandard)
                                StandPriceList[i].RoomPrice = 0;
                            if (NewList[i].Price != StandPriceList[i].RoomPrice)
                            {
                                string dlog = NewList[i].Date.Value.ToShortDateString() + "(" + NewList[i].Price + "-" + StandPriceList[i].RoomPrice + ")";
                                logList.Add(dlog);
                                NewList[i].Price = StandPriceList[i].RoomPrice;
                                NewList[i].IsChanged = true;
                                // A repriced night is no longer marked as hand-priced, so it is
                                // sent to the server as a computed price.
                                NewList[i].IsHandPrice = 0;
                            }
                        }
                    }
                }
            }
            
            // The total includes unchanged nights, which keep their booked prices.
            TotalPrice = NewList.Sum(y => y.Price);
            if (NewList.Count > 0)
            {
                // The displayed price becomes the first night's price, which can differ from the
                // single Price used in the no-list case.
                Price = NewList[0].Price;
            }

            // DateList is rebuilt from NewList so the view shows the recomputed nights.
            DateList.Clear();
            NewList.ToList().ForEach(cc =>
            {
                DateModel dd = new DateModel();
                dd.Date = (DateTime)cc.Date;
                dd.UserFlag = (int)cc.IsUse;
                dd.NewPrice = cc.Price;
                DateList.Add(dd);
            });
        }

        /// <summary>
        /// 设置价格的权限控制
        /// </summary>
        private bool _display = true;
        /// <summary>
        /// Raises the change notification whenever the flag is set.
        /// </summary>
        public bool Display
        {
            get { return _display; }
            set
            {
                _display = value;
                RaisePropertyChanged("Display");
            }
        }
        /// <summary>
        /// Cleared by Init for stays longer than one night.
        /// </summary>
        private bool _isDisplay = true;
        /// <summary>
        /// 设置价格的权限控制
        /// </summary>
        public bool IsDisplay
        {
            get { return _isDisplay; }
            set
            {
                _isDisplay = value;
                RaisePropertyChanged("IsDisplay");
            }
        }
        private RoomPriceCodeModel _roomPriceCode;
        /// <summary>
        /// Created on first read, so SysConstant and SelectedRoomPriceCode can be read without a
        /// null check.
        /// </summary>
        public RoomPriceCodeModel RoomPriceCode
        {
            get
            {
                // The created model is kept for later reads until the setter replaces it.
                if (_roomPriceCode == null)
                {
                    _roomPriceCode = new RoomPriceCodeModel();
                }
                return _roomPriceCode;
            }
            set
            {

                _roomPriceCode = value;
                RaisePropertyChanged("RoomPriceCode");
            }
        }
        /// <summary>
        /// 修改前录入的RoomPriceCode，为了在日志中体现
        /// </summary>
        private string _oldPriceName;
        /// <summary>
        /// Set only by InitRoomPriceCode and read by the price-code path of Save for its log and
        /// anomaly text.
        /// </summary>
        public string OldPriceName
        {
            get { return _oldPriceName; }
            set
            {
                _oldPriceName = value;
                RaisePropertyChanged("OldPriceName");
            }
        }

        /// <summary>
        /// Party code passed to GetOrderForwardPrice. LoadStandard sets it for members, agents and
        /// units.
        /// </summary>
        private string targetCode = "targetCode";
        private int targetType;
        private int standtype;
        private string eventCode = "";
        /// <summary>
        /// Cached room type code, filled on demand by GetRoomTypeCode; empty means not yet found.
        /// </summary>
        private string roomtypecode = "";
        /// <summary>
        /// Working copy of the nightly prices. Save sends only the rows that GetTotalPrice marked
        /// IsChanged.
        /// </summary>
        public ObservableCollection<THLiveOrderPrice> NewList = new ObservableCollection<THLiveOrderPrice>();
        /// <summary>
        /// Starts true and is never changed here, so the recompute branches always run.
        /// </summary>
        private bool needchangeprice = true;
        private string desStand = string.Empty;

        /// <summary>
        /// The default window title; Init changes it when the C_JGTX constant's value is "2".
        /// </summary>
        private string _WinName = "修改入住标准";
        public string WinName
        {
            get { return _WinName; }
            set
            {
                _WinName = value;
                RaisePropertyChanged("WinName");
            }
        }
    }
}
