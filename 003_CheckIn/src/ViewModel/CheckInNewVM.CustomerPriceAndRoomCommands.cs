/*
 * Handles the check-in window's customer, price, companion, card-reader, remark and room-selection
 * commands. Choosing a customer looks up that customer's salesman and price-secrecy setting, may
 * prefill the main guest, and then recalculates the price code, check-in standard, leave time,
 * guest source and every room's price. Manual price changes go through a batch dialog. Each
 * changed day is checked against the user's discount floor before any room is updated. Shared
 * state includes SelectedCustomer, MainGuest, CheckInList, SelectCheckInLists and RoomPriceCode.
 * Card-reader timers are stopped while some modal dialogs are open and restarted afterwards when
 * auto reading is set up.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.CommonView;
using Common.Event;
using Common.InterfaceFile.ID;
using Common.ShowWindow;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model;
using MELREVIO.Server.NewModel.ApiPolice;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.UserCommon;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM : BaseViewModel
    {
        #region 命令执行
        /// <summary>
        /// 选择客户
        /// </summary>
        private void ExecSelectKyCommand()
        {
            isshowSearchTextBoxchange=0;
            // State starts at 3, and 3 is always added to StateList. The version flags can only
            // move the default to 2 or 4 and add those states; with both flags set, State ends as
            // 4 and StateList is [2, 4, 3].
            GuestState state = new GuestState();
            state.State = 3;
            state.SelectionMode = SelectionMode.Single;

            // The version type of the user's first hotel decides which extra customer kinds the
            // picker offers.
            MELREVIO.Shared.UserCommon.MaleControlByVesersiontype v= StockUsers.VerifyByVersiontype(((THUser)Common.User.GetUser()).HHotels[0].VersionType);
            if (v.DwMenuItems || v.HyMenuItems)
            {
                state.State = 3;
                if (v.DwMenuItems)
                {
                    state.State = 2;
                    state.StateList.Add(2);
                }
                if (v.HyMenuItems)
                {
                    state.State = 4;
                    state.StateList.Add(4);
                }
            }
            else
            {
                state.State = 3;
            }
            state.StateList.Add(3);
            // Both reader timers are stopped so they cannot fire while the modal picker is open.
            // After the dialog, the ID timer restarts only when auto reading with a library name
            // is set, and the member timer only when a member library is set.
            StopTimerBeforeClosed();
            StopTimer();
            SelectCustomer select = new SelectCustomer(state,Constants.U_CheckIn) { Owner = Application.Current.MainWindow };

            select.ShowDialog();
            if (select != null && select._Customer != null)
            {
                // The picker is single-select but returns a collection. If it held several items,
                // each would overwrite SelectedCustomer and the last one would win.
                foreach (var item in select._Customer)
                {
                    SelectedCustomer = item;
                    #region 级联客户是会员  
                    // Customer type "1" is looked up by account number through SearchUMember. Its
                    // salesman name is resolved through SearchHUser, and room price secrecy is
                    // turned off once the member is found.
                    if (SelectedCustomer.CustomerType == "1")
                    {
                        var getMember = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = SelectedCustomer.CustomerCode });
                        if (getMember.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(getMember[0].Salesman))
                            {
                                var getSalesmanName =
                                    ServiceConnect.WareHouseConnect.SearchHUser(new THUser {UserId = getMember[0].Salesman});
                                if (getSalesmanName.Count > 0)
                                {
                                    Salesman = getSalesmanName[0].Name;
                                    SalesmanId = getMember[0].Salesman;
                                }
                                else
                                {
                                    Salesman = null;
                                }
                            }
                            else
                            {
                                Salesman = null;
                            }

                            RoompriceSecrecy = false;
                        }
                        // The main guest is prefilled from the customer's archive only when
                        // neither a name nor a certificate number has been entered, so typed data
                        // is kept. The guest's order history is then loaded.
                        if (string.IsNullOrEmpty(MainGuest.Name) && string.IsNullOrEmpty(MainGuest.CertNo))
                        {
                            var tuguest = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = SelectedCustomer.ArchivesNo }).FirstOrDefault();
                            if (tuguest != null)
                            {
                                MainGuest = tuguest;
                                GetGuestHistoryOrder(MainGuest.ArchivesNo);
                            }
                        }
                    }
                    #endregion
                     #region 级联客户是协议单位
                    else if (SelectedCustomer.CustomerType == "2")
                    {
                        // Type "2" is found through SearchUProtocolUnit using CustomerCode as the
                        // archive number. Its salesman comes from the unit's UserId.
                        var getMember = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = SelectedCustomer.CustomerCode });
                        if (getMember.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(getMember[0].UserId))
                            {
                                var getSalesmanName =
                                   ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = getMember[0].UserId });
                                if (getSalesmanName.Count > 0)
                                {
                                    Salesman = getSalesmanName[0].Name;
                                    SalesmanId = getMember[0].UserId;
                                }
                                else
                                {
                                    Salesman = null;
                                }
                            }
                            else
                            {
                                Salesman = null;
                            }
                            // Secrecy 1 hides the room price and null or 0 shows it. Any other
                            // value leaves RoompriceSecrecy as it was.
                            if (getMember[0].Secrecy != null && (int)getMember[0].Secrecy == 1)//需要保密
                            {
                                RoompriceSecrecy = true;
                            }
                            else if (getMember[0].Secrecy == null || (int)getMember[0].Secrecy == 0)
                            {
                                RoompriceSecrecy = false;
                            }
                        }
                    }
                    #endregion
                    #region 级联客户是中介
                    else if (SelectedCustomer.CustomerType == "3")
                    {
                        // Type "3" is found through SearchUMedi by code, with the same salesman
                        // and secrecy handling as type "2".
                        var getMember = ServiceConnect.UserConnect.SearchUMedi(new TUMedi { MediCode = SelectedCustomer.CustomerCode });
                        if (getMember.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(getMember[0].UserId))
                            {
                                var getSalesmanName =
                                 ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = getMember[0].UserId });
                                if (getSalesmanName.Count > 0)
                                {
                                    Salesman = getSalesmanName[0].Name;
                                    SalesmanId = getMember[0].UserId;
                                }
                                else
                                {
                                    Salesman = null;
                                }
                            }
                            else
                            {
                                Salesman = null;
                            }
                            if(getMember[0].Secrecy!=null && (int)getMember[0].Secrecy==1)//需要保密
                            {
                                RoompriceSecrecy = true;
                            }
                            else if (getMember[0].Secrecy == null || (int)getMember[0].Secrecy == 0)
                            {
                                RoompriceSecrecy = false;
                            }
                        }
                    }
                    #endregion
                }
                // Price code, standard, leave time and guest source are recomputed first, because
                // each room's price is reset from them. ResetGuest0ByMainGuest then refreshes the
                // first guest from the current main guest.
                InitRoomPirceCode();
                ResetCheckinStand();
                ResetOuttime();
                ResetGuestSouce();
                foreach (var item in CheckInList)
                {
                    ResetRoomPrice(item,false);
                }
                ResetGuest0ByMainGuest();//如果列表里面有选择过的宾客 进行一次最新宾客的回填
            }
            // The timers are restarted whether or not a customer was chosen, as long as their
            // library names are configured.
            if ( _isAuto && !string.IsNullOrEmpty(_dllName))
            {
                GenerateTimer();
            }
            if (!string.IsNullOrEmpty(_memberdll))
            {
               MemberReaderTimer();
            }
        }
        #endregion

        #region 调整房价


        /// <summary>
        /// Each access builds a new command. Its can-execute check always returns true, so checks
        /// happen inside the handler.
        /// </summary>
        public DelegateCommand AlterRoomPriceCommand
        {
            get { return new DelegateCommand(ExecAlterRoomPrice, CanExecAlterRoomPrice); }
        }
        private void ExecAlterRoomPrice()
        {
            HUser hUser = User.GetUser();
            // Three gates run in order: role permission TSQX0023, a manual-price flag equal to 1
            // with a discount lower limit set, and at least one selected room. Each failure shows
            // a message and stops.
            if (!User.VerifyRolePerm(Constants.TSQX0023))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = "当前用户没有手工房价权限"});
                return;
            }
            //没有折扣下限返回
            if (hUser.AllowManualPrice == null || hUser.AllowManualPrice != 1 || hUser.DiscountLowerLimit == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = "当前用户有手工房价权限,但未设置打折下限"});
                return;
            }
            if (SelectCheckInLists.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = "请选择房间"});
                return;
            }
            var isSame = true;
            //房型不同给与提示
            var roomtypecode = SelectCheckInLists.Select(p => p.TrRoom.RoomTypeCode).Distinct().ToList();
            if (roomtypecode.Count > 1)
            {
                isSame = false;
            }

            if (!isSame)
            {
                var dleresult = UMessageBox.Show(Constants.TOOLTIPTITLE, "检测到勾选了不同的房型,是否继续批量改价");
                if (dleresult == false)
                {
                    return;
                }
            }
            //获取选取的客房中第一个客房的房间类型
            var roomTypeCode = SelectCheckInLists[0].TrRoom.RoomTypeCode;
            // SysConstant "2" is the price-code mode, which requires a price code. Any other mode
            // requires a check-in standard.
            if (RoomPriceCode.SysConstant=="2")
            {
                if (string.IsNullOrWhiteSpace(RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "价格码不能为空" });
                    return;
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(SelectedCheckInStandard.StandardCode))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "入住标准不能为空" });
                    return;
                } 
            }
            // Members are priced by their member type; other customers by their own customer code.
            var customerCode = SelectedCustomer.CustomerType == "1" ? SelectedCustomer.MemberType : SelectedCustomer.CustomerCode;

            // The dialog starts with the first selected room's daily prices, with the time part of
            // each date dropped.
            var priceList = new ObservableCollection<DateModel>();

            DateModel dateModel = null;
            foreach (var item in (SelectCheckInLists[0]).ThLiveOrderPriceList)
            {
                dateModel = new DateModel();
                dateModel.Date = item.Date.Value.Date;
                dateModel.NewPrice = item.Price;
                priceList.Add(dateModel);
            }

            // The batch window gets the current time, leave time, guest source, customer, room
            // type, standard, check-in type, day count and price code. isSame lets it know that
            // the selected room types differ.
            var window = new BatchAlterPriceWindow(DateTime.Now, OutTime, GuestSource, customerCode, roomTypeCode,
                SelectedCheckInStandard.StandardCode, CheckInType, priceList, DayNum, isSame,RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode)
            {
                Owner = Application.Current.MainWindow
            };
            window.ShowDialog();
            if (window.isCancel)
            {
                return;
            }
            //获取重新生成的每日价格
            var salePriceList = (window.DataContext as BatchAlterPriceVM).DailyRoomPriceList;
            if (salePriceList.Count > 0)
            {
                //检查价格是否低于折扣下限:价格>=对应的门市价*折扣下限：才放行
                foreach (var item in salePriceList)
                {
                    //门市价与价格不等则进行验证
                    if (item.StandPrice != item.NewPrice)
                    {
                        //获取当前价目
                        var sourceprice = item.StandPrice;

                        // The floor is the standard price times DiscountLowerLimit divided by ten.
                        // For example, a factor of 0.8 on a standard price of 300 gives a floor of
                        // 240, so 239 is rejected.
                        var newPrice =
                            Convert.ToDecimal(sourceprice * (decimal) (float) (hUser.DiscountLowerLimit / 10));
                        //最低限制价格*折扣下限  小于折扣后的价格都不允许保存
                        if (item.NewPrice < newPrice)
                        {
                            // One day below the floor aborts the whole change before any room is
                            // touched, so rooms are updated all or nothing.
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "价格不能低于" + newPrice });
                            return;
                        }
                    }
                }
                //价格合符规则，则进行为每个
                foreach (var orderItem in SelectCheckInLists)
                {
                    // The room total sums only the dates found in the dialog's list. For example,
                    // returned prices of 260 and 280 for two nights give TuOrder.Price 540. Dates
                    // missing from the list keep their price and are not counted.
                    decimal? priceCount = 0.00m;
                    foreach (var priceItem in orderItem.ThLiveOrderPriceList)
                    {
                        //每个房间的价格，循环所选的日期，并赋值价格
                        var price = salePriceList.Where(t => t.Date == priceItem.Date.Value.Date);
                        if (price.Any())
                        {
                           
                            var saleprice = (price.FirstOrDefault()).NewPrice;
                            if (saleprice != null)
                            {
                                priceItem.Price = (decimal) saleprice;
                                //合算总首日价格
                                priceCount = priceCount + saleprice;
                                //是否手工改价IsHandPrice
                                var oldprice = (price.FirstOrDefault()).NewPrice;
                                var  originalPrice= (price.FirstOrDefault()).StandPrice;
                                // IsHandPrice becomes 1 whenever the applied price differs from
                                // the standard price, and 0 when they are equal.
                                if (oldprice == originalPrice)
                                    priceItem.IsHandPrice = 0;
                                else
                                    priceItem.IsHandPrice = 1;
                            }
                            else
                            {
                                // A null new price keeps the room's existing price for that day
                                // but still adds it to the total.
                                priceCount = priceCount + priceItem.Price;
                            }
                        }
                       
                    }
                    //赋值总价格
                    orderItem.TuOrder.Price = priceCount;
                    // DateRoomList is cleared and rebuilt so the displayed daily prices match the
                    // updated ThLiveOrderPriceList.
                    orderItem.DateRoomList.Clear();
                    //赋值房价警告
                    orderItem.ThLiveOrderPriceList.ToList().ForEach(cc =>
                    {
                        var dateroom = new DateModel();
                        dateroom.Date = cc.Date.Value.Date;
                        dateroom.NewPrice = cc.Price;
                        orderItem.DateRoomList.Add(dateroom);
                    });

                }
            }

        }

        private bool CanExecAlterRoomPrice()
        {
            return true;
        }

        #endregion

        #region 入住类型变更
        /// <summary>
        /// Each access builds a new command, and it can always execute.
        /// </summary>
        public DelegateCommand CheckInTypeChang
        {
            get { return new DelegateCommand(ExecCheckInTypeChang, CanExecCheckInTypeChang); }
        }

        private bool CanExecCheckInTypeChang()
        {
            return true;
        }
        private void ExecCheckInTypeChang()//当入住类型选择发生变化后的通知后触发的代码
        {
            // In price-code mode, a failed InitRoomPirceCode stops the handler before anything
            // else is recomputed.
            if (RoomPriceCode.SysConstant == "2")//使用价格码
            {
                if (!InitRoomPirceCode())
                    return;
            }
            ResetCheckinStand();
            ResetOuttime();
            
            // Unlike the customer path, the day count is recomputed here, before the room prices
            // are reset from it.
            ResetDayNum();
            foreach (var item in CheckInList)//重新赋值了一次价格
            {
                ResetRoomPrice(item,false);
            }

        }
        #endregion


        #region 制作门卡

        public DelegateCommand MakeCardCommand
        {
            get { return new DelegateCommand(ExecMakeCard, CanExecMakeCard); }
        }
        private void ExecMakeCard()
        {
            MessageBox.Show("功能待实现");
        }

        private bool CanExecMakeCard()
        {
            return true;
        }
        #endregion
        #region 添加同住人
        /// <summary>
        /// 添加同住人
        /// </summary>
        public DelegateCommand<object> AddTogetherCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecAddTogether, CanExecAddTogether);
            }
        }

        /// <summary>
        /// 添加同住人命令
        /// </summary>
        /// <param name="obj">参数</param>
        public void ExecAddTogether(object obj)
        {
            // The parameter's string form is matched against room numbers and the first match is
            // used. A null parameter throws, and an unmatched number does nothing.
            string roomnum = obj.ToString();
            Model.UserModels.CTUCheckIn checkIn = CheckInList.FirstOrDefault(x => x.TrRoom.RoomNo == roomnum);
            if (checkIn != null)
            {
               
                // The ID timer is stopped while the companion dialog is open and restarted right
                // after, when auto reading is configured.
                StopTimerBeforeClosed();
                // The dialog receives the room's current companions as an array.
                ChildWindow.TogetherNew add = new ChildWindow.TogetherNew((checkIn.Tutogethers).ToArray())
                {
                    Owner = Application.Current.MainWindow
                };
                add.ShowDialog();
                if (_isAuto && !string.IsNullOrEmpty(_dllName))
                {
                    GenerateTimer();
                }
                // The ten-slot array receives the dialog's companions only when there are fewer
                // than ten. Slots that are not filled stay null.
                TUGuest[] array = new TUGuest[10];
                TogetherNewViewModel tnVm = add.DataContext as TogetherNewViewModel;
                if (tnVm != null)
                {
                    ObservableCollection<Model.UserModels.TogetherModel> togs = tnVm.TogetherObc;
                    if (togs.Count < 10)
                    {
                        for (int i = 0; i < togs.Count; i++)
                        {
                            array[i] = togs[i].TuGuest;
                        }
                    }

                    // If accepted, the room's companions become the array contents as a ten-entry
                    // list. If cancelled, they are restored from the dialog's tempGuests.
                    if (!tnVm.iscancel)
                    {
                        checkIn.Tutogethers = ((IEnumerable<TUGuest>)array).ToList();
                    }
                    else
                    {
                        checkIn.Tutogethers = tnVm.tempGuests.ToList();
                    }
                }
            }
        }
        private bool CanExecAddTogether(object obj)
        {
            return true;
        }
        #endregion

        #region 绑定手持读卡器服务
        /// <summary>
        /// 绑定手动读卡器
        /// </summary>
        public DelegateCommand<object> HandReaderCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecHandReader, CanExecHandReader);
            }
        }
        private bool CanExecHandReader(object obj)
        {
            return true;
        }
        /// <summary>
        /// 手动读卡器命令
        /// </summary>
        /// <param name="obj"></param>
        public void ExecHandReader(object obj)
        {
            // The hotel's configuration is looked up by its configured name. The police-interface
            // path runs only when that configuration exists, is open, and its TypeName matches;
            // otherwise the local ID reader is used.
            var hotelCode = User.GetHotel().HotelCode;
            var ConfigInfo = ServiceConnect.HotelConnect.Getconfig(ServiceConnect.HotelConnect.GetHaveconfigName(hotelCode), hotelCode);
            if (ConfigInfo != null && ConfigInfo.IsOpen == true && ConfigInfo.TypeName == "江西公安接口")
            {
                    API api = new API();
                    // The same GUID is sent as order_num in both the call and get requests, so the
                    // get can fetch the result of this call.
                    string ordernum = System.Guid.NewGuid().ToString();
                    requestCall reqcall = new requestCall
                    {
                        method = "call",
                        order_num = ordernum,
                        time = DateTime.Now
                    };
                    var callres = api.call(ConfigInfo, reqcall);
                        // Status 200 means ID-card data is available. Any other status is treated
                        // as a member-card read.
                        if (callres.status == 200)
                        {
                            requestGet get = new requestGet
                            {
                                method = "get",
                                order_num = ordernum,
                                time = DateTime.Now
                            };
                            var getcon = api.getCustomers(ConfigInfo, get);
                            // A null customer list shows a message and stops.
                            if (getcon == null)
                            {
                                CustomShowMessage.ShowMessage(null,
                                    new EventHandlerArgs {Message = "公安没有获取到旅客信息!"});
                                return;
                            }

                            TUGuest getguest = new TUGuest();
                            // Every returned customer is written into one guest object, so only
                            // the last entry is kept. A name plus the ethnic suffix that matches
                            // no entry leaves Nation unset.
                            foreach (customer item in getcon)
                            {
                                getguest.Name = item.name;
                                getguest.CertNo = item.id_code;
                                getguest.Address = item.address;
                                getguest.Nation = Common.CommonFun.InitNation().Where(x => x.Nation == (item.nation + "族")).Select(x => x.NationId.ToString()).FirstOrDefault();
                                // Sex 1 maps to 1, and every other value maps to 2.
                                getguest.Sex =
                                    Convert.ToInt16(item.sex == 1 ? short.Parse("1") : short.Parse("2"));
                                getguest.CertType = api.getIDCardType(item.id_type).ToString();
                            }
                            // The phone number already entered is saved before MainGuest is
                            // replaced, so the reader data does not erase it.
                            var u_tell = MainGuest.Mobile;
                            if (getguest.CertNo != null)
                            {
                                // With no rooms in the list yet, the read guest becomes the main
                                // guest. Otherwise a Remark dialog lets the operator sync the
                                // reader data.
                                if (CheckInList.Count() == 0)
                                {
                                    MainGuest = getguest;
                                    MainGuest.Mobile = u_tell;
                                    // A null certificate type becomes "0". Otherwise CertType is
                                    // used as an index into CertTypeList, so that list's order
                                    // must match the type codes.
                                    if (MainGuest.CertType == null)
                                    {
                                        MainGuest.CertType = "0";
                                    }
                                    else
                                    {
                                        SelectedCertType = CertTypeList[Convert.ToInt16(MainGuest.CertType)];
                                    }
                                }
                                else
                                {
                                    //是否需要同步同住人信息
                                    if (getguest.CertNo != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            getguest.Mobile = u_tell;//保证绑定门卡后手机号不丢失
                                            ChildWindow.Remark remark = new ChildWindow.Remark("同步读卡器",this, getguest);
                                            remark.ShowDialog();
                                        }));
                                }
                            }
                        }
                        else//这种是成员卡
                        {
                            // SearchMemberCard reads the call response as a member card, and only
                            // Status 0 continues.
                            var getmem = SearchMemberCard(callres);
                            if (getmem.Status != null && getmem.Status == 0)
                            {
                                // The member code leads to an archive ID and then to the guest
                                // record. With no archive or no guest, nothing happens.
                                var getarchiveid = ServiceConnect.UserConnect.GetArchivesIDByAccountCode(getmem.MemberCode);
                                if (getarchiveid != null && getarchiveid.Count > 0)
                                {
                                    TUGuest tuGuest =
                                        ServiceConnect.UserConnect.SearchUGuest(new TUGuest
                                        {
                                            ArchivesNo = (int)getarchiveid[0] + ""
                                        }).FirstOrDefault();
                                    if (tuGuest != null)
                                    {
                                        // The member is built as customer type "1" with
                                        // DiscountRates 0, using the guest's name, mobile and
                                        // certificate. It is then passed to
                                        // CustomFun.SelectCheckInCustomer.
                                        CheckInCustomer checkInCustomer = new CheckInCustomer
                                        {
                                            CustomerCode = getmem.MemberCode,
                                            CustormerName = tuGuest.Name,
                                            CustomerType = "1",
                                            ArchivesNo = (int)getarchiveid[0] + "",
                                            MemberType = getmem.MemberType,
                                            DiscountRates = 0,
                                            Mobile = tuGuest.Mobile,
                                            CertType = tuGuest.CertType,
                                            CertNo = tuGuest.CertNo
                                        };
                                        CustomFun.SelectCheckInCustomer(checkInCustomer);
                                    }
                                }
                            }
                        }
                }
                else
                {
                    // The local reader is used only when a library name is configured; otherwise
                    // the command does nothing.
                    if (!string.IsNullOrEmpty(_dllName))
                    {
                        string TEXT = null;
                        // ReadCard returns the guest and passes any error text through the out
                        // parameter.
                        var getguest = IdInterface.ReadCard(out TEXT);//读取身份证的代码
                        if (!string.IsNullOrEmpty(TEXT))//是异常信息
                        {
                            // The error text is shown, but processing continues with whatever
                            // guest was returned.
                            UMessageBox.Show(Constants.TOOLTIPTITLE, TEXT);//如果是异常信息直接弹出来
                        }
                        var u_tell = MainGuest.Mobile;
                        if (getguest.CertNo != null)
                        {
                            if (CheckInList.Count() == 0)
                            {
                                MainGuest = getguest;
                                MainGuest.Mobile = u_tell;
                                if (MainGuest.CertType == null)
                                {
                                    MainGuest.CertType = "0";
                                }
                                else
                                {
                                    SelectedCertType = CertTypeList[Convert.ToInt16(MainGuest.CertType)];
                                }
                            }
                            else
                            {
                                //是否需要同步同住人信息
                                if (getguest.CertNo != null)
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        getguest.Mobile = u_tell;
                                        ChildWindow.Remark remark = new ChildWindow.Remark("同步读卡器", this, getguest);
                                        remark.ShowDialog();
                                    }));
                            }
                        }
                    }
                }
            }

        #endregion

        #region 批量写备注
        public DelegateCommand BatchRemarkCommand
        {
            get
            {
                return new DelegateCommand(ExecBatchRemark, CanExecBatchRemark);
            }
        }

        private  void ExecBatchRemark()
        {
            // Each run creates a new modal window, so its ReturnSelect handler is attached to that
            // window only.
            ChildWindow.Remark remark = new ChildWindow.Remark("");//第二个参数是写身份证的同步读卡器，所以传空
            remark.ReturnSelect += BatchRemark_ReturnSelect;
            remark.Owner = Application.Current.MainWindow;
            remark.ShowDialog();
        }

        void BatchRemark_ReturnSelect(object sender, EventArgs e)
        {
            // Only a Remark window sender is handled.
            var currentWindow = sender as ChildWindow.Remark;
            if ( currentWindow != null)
            {
                var diag = currentWindow.DataContext as ChildWindow.RemarkMV;
                // Unless cancelled, the same text overwrites the order remark of every selected
                // room.
                if (diag != null && !diag.Cancel)
                {
                    foreach (var item in SelectCheckInLists)
                    {
                        item.TuOrder.Remark = diag.Txtremark;
                    }
                }
              
            }
        }

        private bool CanExecBatchRemark()
        {
            return true;
        }

        #endregion

        #region  选房
        /// <summary>
        /// 选待选客房
        /// </summary>
        public DelegateCommand SelectRoomCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectRoom, CanExecSelectRoom);
            }
        }
        private void ExecSelectRoom()
        {
            // The room search uses select type "2", the current time as booking time and the
            // current check-in type.
            SelectRoomPar par = new SelectRoomPar();
            par.SelectBoxType = true;
            par.SelectRoomType = "2";
            par.BookTime = DateTime.Now;
            // A day count of 0 becomes 1, so the room search always covers at least one night.
            par.Days = (DayNum == 0 ? 1 : DayNum);
            par.StandardType = this.CheckInType;
            // Whether the hotel uses two-way fair rules picks the selection dialog, and each
            // dialog reports back through its own ReturnSelect handler.
            if (ServiceConnect.RoomConnect.IsFairRules2Way(((THUser)User.GetUser()).HotelCode))
            {
                ChildWindow.SelectRoomBy2Way selectRoomBy2Way = new ChildWindow.SelectRoomBy2Way(par, "CHECKIN");
                selectRoomBy2Way.ReturnSelect += SelectRoomBy2Way_ReturnSelect;
                selectRoomBy2Way.ShowDialog();
            }
            else
            {
                ChildWindow.SelectRoom selectRoom = new ChildWindow.SelectRoom(par, "CHECKIN");
                selectRoom.ReturnSelect += selectRoom_ReturnSelect;
                selectRoom.ShowDialog();
            }
        }
        //选房操作的回调操作
        private  void selectRoom_ReturnSelect(object sender, EventArgs e)
        {
            ChildWindow.SelectRoom selectRoom = sender as ChildWindow.SelectRoom;
            if (selectRoom != null)
            {
                SelectRoomViewModel vm = selectRoom.DataContext as SelectRoomViewModel;
                if (vm != null)
                {
                    // The rooms chosen in the dialog go to SetNewCheckInList, which builds the
                    // check-in entries from them.
                    ObservableCollection<RoomClient> tempselectClient = vm.SelectRoomClientObc;

                    SetNewCheckInList(tempselectClient);
                }
            }
        }
        #endregion

    }
}
