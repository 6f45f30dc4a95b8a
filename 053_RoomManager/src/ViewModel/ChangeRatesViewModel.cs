/*
 * Loads the in-house order rows of one order and lets the user change their room rates. The
 * constructor starts a BackgroundWorker that runs Refresh. Refresh fetches the business remarks
 * and the order relations, wraps each relation in a ProlongLivedModel row, and prepares each row
 * with ChangedCust and then NewAgreementAndPrice. It then publishes the results to the bound
 * properties on the UI dispatcher. SaveChangeRates checks each checked row against a price floor
 * built from GetStandPrice and the user's DiscountLowerLimit, then sends a rebuilt TUOrder for
 * that row, stopping at the first failure. The guestCode and targetType fields are shared by all
 * rows, and ChangedCust overwrites them for each row it prepares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Hotel;
using RoomManager.Bussiness;
using Model;
using Common;
using MELREVIO.Server.NewModel.Hotel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Common.Behaviors;
using Model.UserModels;
using Microsoft.Practices.Prism.Commands;
using Common.Event;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// Per-row editing state (old and new agreement, new price, selected activity, checked flag)
    /// lives in the ProlongLivedModel items of _uOrderList. The view model itself holds the lists,
    /// the selections, the user and the state model passed in.
    /// </summary>
    public class ChangeRatesViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// The background load starts at once, so _uOrderList stays empty until Refresh finishes.
        /// If SaveChangeRates is called before then, it finds no rows and returns true.
        /// </summary>
        public ChangeRatesViewModel(RoomMaxStateModel _maxmodel, HUser user)
        {
            // Mutates the passed user object, so the caller's instance also ends up with a limit
            // of 0. With a limit of 0, the floor in ChangePriceVerify is 0.
            if (!user.DiscountLowerLimit.HasValue) user.DiscountLowerLimit = 0;
            // Kept so that SaveChangeRates can pass it to ChangePriceVerify.
            GetUser = user;
            _MaxStateModel = _maxmodel;
            // The worker is a local variable. Its handlers are detached again in the completed
            // callback.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(OnBackgroundWorker3DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorker3RunWorkerCompleted);
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Runs after Refresh returns or throws. It unhooks both handlers from the worker that
        /// raised the event.
        /// </summary>
        void OnBackgroundWorker3RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= new DoWorkEventHandler(OnBackgroundWorker3DoWork);
            (sender as BackgroundWorker).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundWorker3RunWorkerCompleted);
            // Error is set when Refresh threw, for example on a failed service call. Rethrowing
            // here raises it again from the completed callback instead of dropping it.
            if (e.Error != null)
            {
                throw e.Error;
            }
        }
        void OnBackgroundWorker3DoWork(object sender, DoWorkEventArgs e)
        {
            // All loading work happens inside Refresh on the worker thread. Only the final
            // assignment to bound properties is marshalled back to the UI thread.
            Refresh();
        }

        private void Refresh()
        {
            THBusinessRemark remarks = new THBusinessRemark();
            // Restricts the remark search to one business type code, used as given.
            remarks.BusiType = "YD-FJ";
            ObservableCollection<THBusinessRemark> remark = ServiceConnect.HotelConnect.SearchHBusinessRemark(remarks);

            // Fetches every relation of the order held by _MaxStateModel. Only those with InState
            // "3" are turned into rows.
            List<OrderRelaModel> lists = ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder { OrderNo = _MaxStateModel._order_no }).ToList();
            IEnumerable<OrderRelaModel> resultlist = lists.Where(x => x.InState == "3");
            ObservableCollection<ProlongLivedModel> orderList = new ObservableCollection<ProlongLivedModel>();
            foreach (OrderRelaModel item in resultlist)
            {
                // Copies the parent order number onto each relation so the row carries it.
                item.OrderNo = _MaxStateModel._order_no;
                ProlongLivedModel model = new ProlongLivedModel { _IsChecked = false, _UOrderRela = item };
                // ChangedCust must run first. It fills the row's HousePlanObc with exactly three
                // entries, and NewAgreementAndPrice reads them by index 0, 1 and 2 and then
                // removes one.
                ChangedCust(model);
                NewAgreementAndPrice(item, model);
                orderList.Add(model);
            }
            // Dispatcher.Invoke blocks the worker until the UI thread has applied the new lists
            // and selection. The completed handler therefore runs only after the view is updated.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                _BusinessRemarkList = remark;
                _SelectRemark = string.Empty;
                _uOrderList = new ObservableCollection<ProlongLivedModel>();
                _uOrderList = orderList;
                // The first row is preselected and checked. Unless the user changes the checks, a
                // save applies only to that row.
                if (_uOrderList.Count > 0)
                {
                    _SelectUOrderItem = _uOrderList[0];
                    _uOrderList[0]._IsChecked = true;
                }
            }));
        }

        /// <summary>
        /// Derives a row's starting plan and price from the stored order's IsHandPrice. For 0 or 1,
        /// the old agreement is the customer-type plan at index 0 or the manual plan at index 1,
        /// and index 2 is then removed. For example, a member row with IsHandPrice 1 ends up with
        /// plans [member plan, manual plan] and the old agreement set to the manual plan. Any other
        /// IsHandPrice value leaves the row's agreement, price and events as they were.
        /// </summary>
        private void NewAgreementAndPrice(OrderRelaModel o, ProlongLivedModel model)
        {
            if (o.UOrder.IsHandPrice == 1 || o.UOrder.IsHandPrice == 0)
            {
                model._OldAgreement = o.UOrder.IsHandPrice == 1 ? model.HousePlanObc[1] : model.HousePlanObc[0];
                model._OldEvent = "无";
                model.HousePlanObc.RemoveAt(2);
                model._NewAgreement = model.HousePlanObc.First(x => model._OldAgreement == x);
                // The new price starts as the stored order price. A null price becomes 0.
                model._NewPrice = Convert.ToDecimal(model._UOrderRela.UOrder.Price.GetValueOrDefault());
                // Seeds a placeholder event with pattern id 5, which falls outside the cases 1 to
                // 4 handled in ChangeEventPrice.
                model.EventRoomPriceTypeList.Add(new EventRoomPriceType { Event_pattern_id = 5, Event_name = "无" });
                model.SelectActivitytype = model.EventRoomPriceTypeList[0];
            }
            else if (o.UOrder.IsHandPrice == 2)
            {
                // For IsHandPrice 2 the old agreement is the activity plan at index 2. Removing
                // index 0 leaves [manual plan, activity plan].
                model._OldAgreement = model.HousePlanObc[2];
                model._OldEvent = o.UOrder.event_name;
                model.HousePlanObc.RemoveAt(0);
                model._NewAgreement = HousePlanObc.First(x => model._OldAgreement == x);
                model._NewPrice = Convert.ToDecimal(model._UOrderRela.UOrder.Price.GetValueOrDefault());
                // Seeds the event list with the activity already on the order, so the row starts
                // with its current activity selected.
                model.EventRoomPriceTypeList.Add(new EventRoomPriceType { Event_code = o.UOrder.ActivityCode, Event_name = o.UOrder.event_name });
                model.SelectActivitytype = model.EventRoomPriceTypeList[0];
            }
        }

        /// <summary>
        /// Replaces the row's event list with the events returned for today's date range. The range
        /// starts at today's midnight and ends one second before the next midnight. The query uses
        /// the row's market type, room type and standard type, plus guestCode and targetType, which
        /// hold whatever the last ChangedCust call set. Each result is wrapped together with the
        /// row's room type code.
        /// </summary>
        private void GetEventList(ProlongLivedModel model)
        {
            TUOrder order = new TUOrder();
            model.EventRoomPriceTypeList.Clear();
            THEventMain main = new THEventMain();
            main.Id = -4;
            main.StartDate = DateTime.Now.Date;
            main.EndDate = DateTime.Now.AddDays(1).Date.AddSeconds(-1);
            main.EventType = "2";
            main.IsEnable = 1;
            var eventMainList = ServiceConnect.HotelConnect.SearchTHEventMainList(new THEventMainByRoomType
            {
                MarketType = model._UOrderRela.UOrder.MarketType,
                ArchivesNo = guestCode,
                RoomTypeCode = model._UOrderRela.UOrder.RoomTypeCode,
                StandardType = model._UOrderRela.UOrder.StandardType,
                TargetType = targetType,
                ThEventMain = main
            }).ToList();
            // When nothing matches, the row keeps an empty event list because it was cleared
            // above.
            if (eventMainList.Any())
            {
                eventMainList.ForEach(x => { model.EventRoomPriceTypeList.Add(new EventRoomPriceType(x, model._UOrderRela.UOrder.RoomTypeCode)); });
            }
        }
        //根据策略改变价格
        private void ChangeEventPrice(ProlongLivedModel orderModel)
        {
            // The base for patterns 2 to 4 is always the walk-in price of the row's room type from
            // GetSkRoomPrice, whatever the row's market type.
            var price = GetSkRoomPrice(orderModel._UOrderRela.UOrder.RoomTypeCode);
            if (orderModel != null && orderModel.SelectActivitytype != null)
            {
                // Each pattern also switches the new agreement to the activity plan. With a base
                // of 300 and a value of 20, pattern 3 gives 320 and pattern 4 gives 280. With a
                // value of 0.8, pattern 2 gives 240. Pattern 1 uses the value itself as the price.
                // Any other id leaves both agreement and price unchanged.
                switch (orderModel.SelectActivitytype.Event_pattern_id)
                {
                    case 1:
                        orderModel._NewAgreement = Constants.FJFAHDFJ;
                        orderModel._NewPrice = (decimal)orderModel.SelectActivitytype.RoomPriceValue;
                        break;
                    case 2:
                        orderModel._NewAgreement = Constants.FJFAHDFJ;
                        orderModel._NewPrice = price.Value * (decimal)orderModel.SelectActivitytype.RoomPriceValue;  //折扣
                        break;
                    case 3:
                        orderModel._NewAgreement = Constants.FJFAHDFJ;
                        orderModel._NewPrice = price.Value + (decimal)orderModel.SelectActivitytype.RoomPriceValue;
                        break;
                    case 4:
                        orderModel._NewAgreement = Constants.FJFAHDFJ;
                        orderModel._NewPrice = price.Value - (decimal)orderModel.SelectActivitytype.RoomPriceValue;  //减价
                        break;
                }
            }
        }

        //保存房价变更
        public bool SaveChangeRates()
        {
            // Processes rows in list order and stops at the first row that fails verification or
            // saving. Rows saved before that point stay saved even though the method returns
            // false. It returns true when no row is checked or the list is empty.
            if (_uOrderList.Count > 0)
            {
                foreach (var o in _uOrderList)
                {
                    TUOrder uOrder = new TUOrder();
                    // A TUOrder is created for every row, but it is filled and sent only for
                    // checked rows.
                    if (o._IsChecked)
                    {
                        // Verification runs before any field is copied, so a failing row sends
                        // nothing.
                        if (!ChangePriceVerify(o, GetUser))
                        {
                            return false;
                        }
                        // The stored order's fields are copied one by one into the new record, so
                        // a field not listed here is not carried over into the update.
                        uOrder.Id = o._UOrderRela.UOrder.Id;
                        uOrder.OrderNo = o._UOrderRela.UOrder.OrderNo;
                        uOrder.Hotelcode = o._UOrderRela.UOrder.Hotelcode;
                        uOrder.Name = o._UOrderRela.UOrder.Name;
                        uOrder.Spell = o._UOrderRela.UOrder.Spell;
                        uOrder.CredTypeCode = o._UOrderRela.UOrder.CredTypeCode;
                        uOrder.CredNo = o._UOrderRela.UOrder.CredNo;
                        uOrder.Email = o._UOrderRela.UOrder.Email;
                        uOrder.RoomNo = o._UOrderRela.UOrder.RoomNo;
                        uOrder.RoomCode = o._UOrderRela.UOrder.RoomCode;
                        uOrder.RoomTypeCode = o._UOrderRela.UOrder.RoomTypeCode;
                        uOrder.StandardType = o._UOrderRela.UOrder.StandardType;
                        uOrder.Standard = o._UOrderRela.UOrder.Standard;
                        // The chosen plan decides IsHandPrice. The manual plan maps to 1 and the
                        // activity plan to 2, the latter taking the selected activity's code. Any
                        // customer-type plan maps to 0. Only the activity case keeps an activity
                        // code.
                        if (o._NewAgreement.Equals(Constants.FJFASGFJ))
                        {
                            uOrder.IsHandPrice = 1;
                            uOrder.ActivityCode = string.Empty;
                        }
                        else if (o._NewAgreement.Equals(Constants.FJFAHDFJ))
                        {
                            uOrder.IsHandPrice = 2;
                            uOrder.ActivityCode = o.SelectActivitytype.Event_code;
                        }
                        else
                        {
                            uOrder.IsHandPrice = 0;
                            uOrder.ActivityCode = string.Empty;
                        }
                        // The saved price is the row's edited price, not the stored order price.
                        uOrder.Price = o._NewPrice;
                        uOrder.MarketType = o._UOrderRela.UOrder.MarketType;
                        uOrder.Channel = o._UOrderRela.UOrder.Channel;
                        uOrder.CheckInTime = o._UOrderRela.UOrder.CheckInTime;
                        uOrder.DueCheckOutTime = o._UOrderRela.UOrder.DueCheckOutTime;
                        uOrder.Days = o._UOrderRela.UOrder.Days;
                        uOrder.Secrecy = o._UOrderRela.UOrder.Secrecy;
                        uOrder.Address = o._UOrderRela.UOrder.Address;
                        uOrder.Others = o._UOrderRela.UOrder.Others;
                        uOrder.CallLevel = o._UOrderRela.UOrder.CallLevel;
                        uOrder.AccountTo = o._UOrderRela.UOrder.AccountTo;
                        uOrder.FreeTalk = o._UOrderRela.UOrder.FreeTalk;
                        uOrder.CreateTime = o._UOrderRela.UOrder.CreateTime;
                        uOrder.MemberAccNo = o._UOrderRela.UOrder.MemberAccNo;
                        uOrder.UnitAccNo = o._UOrderRela.UOrder.UnitAccNo;
                        uOrder.InClassNo = o._UOrderRela.UOrder.InClassNo;
                        uOrder.InCreater = o._UOrderRela.UOrder.InCreater;
                        uOrder.Salesman = o._UOrderRela.UOrder.Salesman;
                        uOrder.InvoiceNo = o._UOrderRela.UOrder.InvoiceNo;
                        uOrder.ParkNo = o._UOrderRela.UOrder.ParkNo;
                        uOrder.NeedBreakfast = o._UOrderRela.UOrder.NeedBreakfast;
                        uOrder.Breakfast = o._UOrderRela.UOrder.Breakfast;
                        uOrder.Remark = o._UOrderRela.UOrder.Remark;
                        uOrder.GuaranteeNo = o._UOrderRela.UOrder.GuaranteeNo;
                        uOrder.ArchivesNo = o._UOrderRela.UOrder.ArchivesNo;
                        uOrder.MediCode = o._UOrderRela.UOrder.MediCode;
                        uOrder.RoomManageState = o._UOrderRela.UOrder.RoomManageState;
                        uOrder.RoomManageRemark = o._UOrderRela.UOrder.RoomManageRemark;
                        uOrder.RelaCode = o._UOrderRela.UOrder.RelaCode;
                        var price = o._UOrderRela.UOrder.Price;
                        var isHandPrice = o._UOrderRela.UOrder.IsHandPrice;
                        //执行变更房价，在修改房态表房价
                        if (ServiceConnect.UserConnect.UpdateorAddUOrder(uOrder).Equals(Constants.SUCCESS))
                        {
                            // Called only when the update call returns Constants.SUCCESS, using
                            // the saved room code.
                            MessageEx.RefreshRoomStateEx(uOrder.RoomCode);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Rejects the row, after showing a message, unless the user's AllowManualPrice is exactly
        /// 1. The floor is then the standard price from GetStandPrice scaled by DiscountLowerLimit
        /// divided by 10. A limit of 10 makes the floor equal to the standard price, and a limit of
        /// 0 makes it 0. The comparison is strict, so a new price exactly at the floor passes.
        /// </summary>
        private bool ChangePriceVerify(ProlongLivedModel ord, THUser user)
        {
            decimal price;
            if (user.AllowManualPrice == null || user.AllowManualPrice != 1)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "当前用户有手工房价权限,但未设置打折下限" });
                return false;
            }
            // A null standard price is treated as 0, which makes the floor 0.
            decimal rate = GetStandPrice(ord) ?? 0;
            price = Convert.ToDecimal(rate * (decimal)(user.DiscountLowerLimit / 10));
            if (ord._NewPrice < price)
            {
                // The message names the row's room number and the computed floor.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ord._UOrderRela.RoomNumber + "房间价格不能低于" + price.ToString() });
                return false;
            }
            return true;
        }


        /// <summary>
        /// Chooses a price source from the order's MarketType string and its StandardType, with a
        /// null StandardType treated as 1. In every market branch, standard 3 uses the special
        /// price, 2 the hourly price, 4 gives 0, and any other value falls back to the walk-in
        /// price. Only standard 1 depends on the market: walk-in price, unit protocol price,
        /// intermediary price or member price. For example, a member order with a null StandardType
        /// resolves to GetVipRoomPrice(MemberAccNo, room type).
        /// </summary>
        public decimal? GetStandPrice(ProlongLivedModel ord)
        {
            // StandardType is a nullable short, and the switch cases below compare against 1 to 4.
            short standard = ord._UOrderRela.UOrder.StandardType ?? 1;
            string roomTypeCode = ord._UOrderRela.UOrder.RoomTypeCode;
            string standardCode = ord._UOrderRela.UOrder.Standard;
            decimal? rate = new decimal(0);
            switch (ord._UOrderRela.UOrder.MarketType)
            {
                case "散客":
                    switch (standard)
                    {
                        case 1: //散客全日
                            rate = GetSkRoomPrice(roomTypeCode);
                            break;
                        case 3:// 散客特价
                            rate = GetSpecilRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 2://散客钟点
                            rate = GetHourRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 4://散客免费
                            rate = new decimal(0);
                            break;
                        default:
                            rate = GetSkRoomPrice(roomTypeCode);
                            break;

                    }
                    break;
                case "单位":
                    // The unit branch looks up the protocol price by the order's UnitAccNo.
                    string arcNo = ord._UOrderRela.UOrder.UnitAccNo;
                    switch (standard)
                    {
                        case 1: //单位全日(协议价)
                            rate = GetUnitRoomPrice(arcNo, roomTypeCode);
                            break;
                        case 3:// 单位特价
                            rate = GetSpecilRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 2://单位钟点
                            rate = GetHourRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 4://单位免费
                            rate = new decimal(0);
                            break;
                        default:
                            rate = GetSkRoomPrice(roomTypeCode);
                            break;
                    }
                    break;
                case "中介":
                    // The intermediary branch looks up the price by the order's MediCode.
                    string mediCode = ord._UOrderRela.UOrder.MediCode;
                    switch (standard)
                    {
                        case 1: //中介全日(协议价)
                            rate = GetMediRoomPrice(mediCode, roomTypeCode);
                            break;
                        case 3:// 中介特价
                            rate = GetSpecilRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 2://中介钟点
                            rate = GetHourRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 4://中介免费
                            rate = new decimal(0);
                            break;
                        default:
                            rate = GetSkRoomPrice(roomTypeCode);
                            break;
                    }
                    break;
                case "会员":
                    // The member branch passes MemberAccNo as the member type code for the room
                    // price lookup.
                    string memberTypeCode = ord._UOrderRela.UOrder.MemberAccNo;
                    switch (standard)
                    {
                        case 1: //会员全日(会员价)
                            rate = GetVipRoomPrice(memberTypeCode, roomTypeCode);
                            break;
                        case 3:// 会员特价
                            rate = GetSpecilRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 2://会员钟点
                            rate = GetHourRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 4://会员免费
                            rate = new decimal(0);
                            break;
                        default:
                            rate = GetSkRoomPrice(roomTypeCode);
                            break;
                    }
                    break;
                // An unrecognised market type follows the same rules as the first branch.
                default:
                    switch (standard)
                    {
                        case 1: //散客全日
                            rate = GetSkRoomPrice(roomTypeCode);
                            break;
                        case 3:// 散客特价
                            rate = GetSpecilRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 2://散客钟点
                            rate = GetHourRoomPrice(standardCode, roomTypeCode);
                            break;
                        case 4://散客免费
                            rate = new decimal(0);
                            break;
                        default:
                            rate = GetSkRoomPrice(roomTypeCode);
                            break;
                    }
                    break;
            }
            return rate;
        }

        /// <summary>
        /// Looks up the first member type whose SystemDefault is "0", then that type's price row
        /// for the room type, and uses its DiscountPrice. Without a price row it falls back to the
        /// room type's IndividualPrice. Without a matching member type it returns 0 and makes no
        /// room type lookup.
        /// </summary>
        private decimal? GetSkRoomPrice(string roomTypeCode)
        {
            decimal? price = new decimal(0);
            TUMemberType tu = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { SystemDefault = "0" }).FirstOrDefault();
            if (tu != null)
            {
                TURoomPrice vip = ServiceConnect.UserConnect.QueryURoomPrice(new TURoomPrice { TypeCode = tu.TypeCode, RoomtypeCode = roomTypeCode }).FirstOrDefault();
                if (vip != null)
                {
                    // A found price row with a null DiscountPrice yields null rather than falling
                    // back.
                    price = vip.DiscountPrice;
                }
                else
                {
                    TRRoomType rr = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomTypeCode }).FirstOrDefault();
                    if (rr != null)
                    {
                        price = rr.IndividualPrice;
                    }
                }
            }
            return price;
        }

        /// <summary>
        /// Uses the special-price row matching the plan code and the room type. Without one it
        /// falls back to the room type's MarketPrice. It returns 0 when neither exists, and takes
        /// only the first match when there are several.
        /// </summary>
        private decimal? GetSpecilRoomPrice(string standardCode, string roomTypeCode)
        {
            decimal? price = new decimal(0);
            TRSpecialRoomPrice rsp = ServiceConnect.RoomConnect.SearchRSpecialRoomPrice(new TRSpecialRoomPrice { PlanCode = standardCode, RoomCode = roomTypeCode }).FirstOrDefault();
            if (rsp != null)
            {
                price = rsp.FullPrice;
            }
            else
            {
                TRRoomType rr = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomTypeCode }).FirstOrDefault();
                if (rr != null)
                {
                    price = rr.MarketPrice;
                }
            }
            return price;
        }

        /// <summary>
        /// Matches the hourly price row on ZCode, using the order's Standard code, and the room
        /// type. The fallback is the room type's HoursPrice, then 0.
        /// </summary>
        private decimal? GetHourRoomPrice(string standardCode, string roomTypeCode)
        {
            decimal? price = new decimal(0);
            TRHourRoomPrice rh = ServiceConnect.RoomConnect.SearchRHourRoomPrice(new TRHourRoomPrice { ZCode = standardCode, RoomCode = roomTypeCode }).FirstOrDefault();
            if (rh != null)
            {
                price = rh.Price;
            }
            else
            {
                TRRoomType rr = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomTypeCode }).FirstOrDefault();
                if (rr != null)
                {
                    price = rr.HoursPrice;
                }
            }
            return price;
        }

        /// <summary>
        /// Matches the protocol price on the archives number, which GetStandPrice fills from
        /// UnitAccNo. The fallback is the room type's AgreementPrice, then 0.
        /// </summary>
        private decimal? GetUnitRoomPrice(string archivesNo, string roomTypeCode)
        {
            decimal? price = new decimal(0);
            TUProtocolPrice unit = ServiceConnect.UserConnect.SearchUProtocolPrice(new TUProtocolPrice { ArchivesNo = archivesNo, RoomTypeCode = roomTypeCode }).FirstOrDefault();
            if (unit != null)
            {
                price = unit.Price;
            }
            else
            {
                TRRoomType rr = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomTypeCode }).FirstOrDefault();
                if (rr != null)
                {
                    price = rr.AgreementPrice;
                }
            }
            return price;
        }

        /// <summary>
        /// Matches the intermediary price on MediCode and room type and uses RoomPrice. The
        /// fallback is the room type's MediationPrice, then 0.
        /// </summary>
        private decimal? GetMediRoomPrice(string mediCode, string roomTypeCode)
        {
            decimal? price = new decimal(0);
            TUMedRakeBack unit = ServiceConnect.UserConnect.SearchUMedRakeBack(new TUMedRakeBack { MediCode = mediCode, RoomTypeCode = roomTypeCode }).FirstOrDefault();
            if (unit != null)
            {
                price = unit.RoomPrice;
            }
            else
            {
                TRRoomType rr = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomTypeCode }).FirstOrDefault();
                if (rr != null)
                {
                    price = rr.MediationPrice;
                }
            }
            return price;
        }

        /// <summary>
        /// Matches the member price on the member type code and room type and uses DiscountPrice.
        /// The fallback is the room type's MembersPrice, then 0.
        /// </summary>
        private decimal? GetVipRoomPrice(string memberTypeCode, string roomTypeCode)
        {
            decimal? price = new decimal(0);
            TURoomPrice vip = ServiceConnect.UserConnect.QueryURoomPrice(new TURoomPrice { TypeCode = memberTypeCode, RoomtypeCode = roomTypeCode }).FirstOrDefault();
            if (vip != null)
            {
                price = vip.DiscountPrice;
            }
            else
            {
                TRRoomType rr = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomTypeCode }).FirstOrDefault();
                if (rr != null)
                {
                    price = rr.MembersPrice;
                }
            }
            return price;
        }

        #region 客户
        /// <summary>
        /// Classifies the row by the first non-blank code, checked in the order MemberAccNo,
        /// UnitAccNo, MediCode. An order carrying both a member and a unit number is treated as
        /// member. Each branch resets the row's plan list to three entries in a fixed order:
        /// customer-type plan, manual plan, activity plan. NewAgreementAndPrice depends on that
        /// order.
        /// </summary>
        public void ChangedCust(ProlongLivedModel model)
        {
            if (!string.IsNullOrWhiteSpace(model._UOrderRela.UOrder.MemberAccNo))//会员
            {
                // guestCode and targetType are view-model fields, so each call overwrites them.
                // After Refresh they hold the values from the last row prepared.
                guestCode = model._UOrderRela.UOrder.MemberAccNo;
                targetType = 4;
                model.HousePlanObc.Clear();
                model.HousePlanObc.Add(Constants.FJFAHY);
                model.HousePlanObc.Add(Constants.FJFASGFJ);
                model.HousePlanObc.Add(Constants.FJFAHDFJ);
            }
            else if (!string.IsNullOrWhiteSpace(model._UOrderRela.UOrder.UnitAccNo))  //单位
            {
                guestCode = model._UOrderRela.UOrder.UnitAccNo;
                targetType = 5;
                model.HousePlanObc.Clear();
                model.HousePlanObc.Add(Constants.FJFADW);
                model.HousePlanObc.Add(Constants.FJFASGFJ);
                model.HousePlanObc.Add(Constants.FJFAHDFJ);
            }
            else if (!string.IsNullOrWhiteSpace(model._UOrderRela.UOrder.MediCode))  //中介
            {
                guestCode = model._UOrderRela.UOrder.MediCode;
                targetType = 6;
                model.HousePlanObc.Clear();
                model.HousePlanObc.Add(Constants.FJFAZJ);
                model.HousePlanObc.Add(Constants.FJFASGFJ);
                model.HousePlanObc.Add(Constants.FJFAHDFJ);
            }
            else
            {
                // This branch leaves guestCode at whatever an earlier row set.
                targetType = 8;
                model.HousePlanObc.Clear();
                model.HousePlanObc.Add(Constants.FJFASK);
                model.HousePlanObc.Add(Constants.FJFASGFJ);
                model.HousePlanObc.Add(Constants.FJFAHDFJ);
            }
        }
        #endregion

        #region 选择房价方案命令
        public DelegateCommand<object> SelectHousePlanCommand
        {
            get
            {
                // A new command instance is built on every read of the property.
                return new DelegateCommand<object>(
                    ExecSelectHousePlanCommand,
                    CanExecSelectHousePlanCommand);
            }
        }
        private void ExecSelectHousePlanCommand(object obj)
        {
            // The command parameter's text is matched against the rows' RoomNumber, and the first
            // matching row is used.
            string roomnum = obj.ToString();
            ProlongLivedModel orderModel = _uOrderList.FirstOrDefault(x => x._UOrderRela.RoomNumber == roomnum);
            // Only when the activity plan is chosen does this reset the row. It restores the
            // order's stored activity as the single event and restores the stored price, with null
            // becoming 0.
            if (orderModel._NewAgreement == Constants.FJFAHDFJ)
            {
                orderModel._IsAlter = false;
                orderModel.EventRoomPriceTypeList = new ObservableCollection<EventRoomPriceType>() { new EventRoomPriceType { Event_code = orderModel._UOrderRela.UOrder.ActivityCode, Event_name = orderModel._UOrderRela.UOrder.event_name } };
                orderModel.SelectActivitytype = orderModel.EventRoomPriceTypeList[0];
                orderModel._NewPrice = Convert.ToDecimal(orderModel._UOrderRela.UOrder.Price.GetValueOrDefault());
            }
        }
        /// <summary>
        /// 是否能够执行选择房价方案命令
        /// </summary>
        private bool CanExecSelectHousePlanCommand(object obj)
        {
            // The command is always executable.
            return true;
        }
        #endregion

        #region 绑定
        ObservableCollection<ProlongLivedModel> _uorderlist;
        /// <summary>
        /// 在住订单列表
        /// </summary>
        public ObservableCollection<ProlongLivedModel> _uOrderList
        {
            get
            {
                // Lazily created so that bindings and SaveChangeRates never read null through the
                // getter.
                if (_uorderlist == null)
                {
                    _uorderlist = new ObservableCollection<ProlongLivedModel>();
                }
                return _uorderlist;
            }
            set
            {
                _uorderlist = value;
                this.RaisePropertyChanged("_uOrderList");
            }
        }

        /// <summary>
        /// Refresh sets this to the first row when any rows exist.
        /// </summary>
        ProlongLivedModel _selectuorderitem;
        public ProlongLivedModel _SelectUOrderItem
        {
            get { return _selectuorderitem; }
            set { _selectuorderitem = value; this.RaisePropertyChanged("_SelectUOrderItem"); }
        }

        ObservableCollection<TRAnomaly> _anomalylist;
        public ObservableCollection<TRAnomaly> _AnomalyList
        {
            get
            {
                if (_anomalylist == null)
                {
                    _anomalylist = new ObservableCollection<TRAnomaly>();
                }
                return _anomalylist;
            }
            set
            {
                _anomalylist = value;
                this.RaisePropertyChanged("_AnomalyList");
            }
        }
        TRAnomaly _selectanomalyitem;
        public TRAnomaly _SelectAnomalyItem
        {
            get { return _selectanomalyitem; }
            set { _selectanomalyitem = value; this.RaisePropertyChanged("_SelectAnomalyItem"); }
        }
        /// <summary>
        /// Refresh replaces this with the result of the remark search.
        /// </summary>
        ObservableCollection<THBusinessRemark> _businessremarklist;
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
            set
            {
                _businessremarklist = value;
                this.RaisePropertyChanged("_BusinessRemarkList");
            }
        }
        /// <summary>
        /// Refresh resets this to an empty string.
        /// </summary>
        string _selectremark;
        public string _SelectRemark
        {
            get { return _selectremark; }
            set { _selectremark = value; this.RaisePropertyChanged("_SelectRemark"); }
        }
        /// <summary>
        /// Set by the constructor. Its _order_no decides which relations Refresh loads.
        /// </summary>
        RoomMaxStateModel _maxstatemodel;
        public RoomMaxStateModel _MaxStateModel
        {
            get { return _maxstatemodel; }
            set { _maxstatemodel = value; this.RaisePropertyChanged("_MaxStateModel"); }
        }

        string _headertext;
        public string _HeaderText
        {
            get { return _headertext; }
            set { _headertext = value; this.RaisePropertyChanged("_HeaderText"); }
        }

        /// <summary>
        /// Default list of three plans, walk-in first. Rows build and trim their own HousePlanObc,
        /// so editing one row does not change this list.
        /// </summary>
        ObservableCollection<string> _housePlanObc;
        public ObservableCollection<string> HousePlanObc
        {
            get
            {
                if (_housePlanObc == null)
                {
                    _housePlanObc = new ObservableCollection<string>();
                    _housePlanObc.Add(Constants.FJFASK);
                    _housePlanObc.Add(Constants.FJFASGFJ);
                    _housePlanObc.Add(Constants.FJFAHDFJ);
                }
                return _housePlanObc;
            }
            set { _housePlanObc = value; this.RaisePropertyChanged("HousePlanObc"); }
        }



        string eventTitle;
        public string EventTitle
        {
            get { return eventTitle; }
            set { eventTitle = value; this.RaisePropertyChanged("EventTitle"); }
        }

        #endregion
        /// <summary>
        /// Set in the constructor and passed to ChangePriceVerify for every checked row.
        /// </summary>
        public HUser GetUser;
        /// <summary>
        /// Written by ChangedCust and read by GetEventList as the archive number for the event
        /// search.
        /// </summary>
        public string guestCode;
        /// <summary>
        /// Written by ChangedCust as 4, 5, 6 or 8 and passed to GetEventList's event search as the
        /// target type.
        /// </summary>
        public Int16 targetType;
    }
}
