/*
 * Validates a check-in request, checks whether the guest can use credit-in, and after check-in
 * drives card making, deposit collection and voucher printing. DataCheck runs its checks in a
 * fixed order and stops at the first failure with a message or a declined prompt, returning false.
 * Every message and dialog goes through Application.Current.Dispatcher.Invoke, which waits for the
 * delegate to finish, so flags set inside those lambdas are ready when read just after.
 * SelectedCheckInIndex picks the path: index 0 checks the main guest, and other values check the
 * group name; index 1 selects the team branches for deposit and printing. CreditInNetSignFlag
 * caches the hotel's credit-in signing state, with -1 meaning it has not been fetched yet.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Common;
using MELREVIO.Client.Services;

using Model.HotelModels;
using Model.RoomModels;
using Model.UserModels;
using PrintDocument;

using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Response;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using System.Linq;

using Common.ShowWindow;
using Common.Event;
using PrintDocument.DocumentRenderer;
using GuestInformation;
using Customization.FSDL.Imp;

namespace CheckIn.ViewModel
{
    /// <summary>
    /// 入住ViewModel
    /// </summary>
    public partial class CheckInNewVM : Common.ViewModelBase.BaseViewModel
    {
        #region 数据校验

        /// <summary>
        /// 数据校验
        /// </summary>
        /// <param name="checkInList"></param>
        /// <returns></returns>
        private Boolean DataCheck(List<TUCheckIn> checkInList)
        {
            // Holds one room parameter per room for the server-side room-type count check. That
            // check runs only after every room has passed the per-room checks in the loop below.
            List<CheckInRoomPara> checkInListn = new List<CheckInRoomPara>();
            // A null or empty room list stops at once; nothing else is checked.
            if (checkInList == null || checkInList.Count == 0)
            {
                // Invoke runs the message on the UI thread and blocks until it returns, so the
                // false return comes after the message has been handled.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "至少选择一间房入住" });
                }));
                return false;
            }
            if (SelectedCheckInIndex == 0)
            {
                if (String.IsNullOrWhiteSpace(MainGuest.Name) ||
                String.IsNullOrWhiteSpace(MainGuest.CertNo))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "主客姓名或证件号不能为空" });
                        // When nothing is selected in SelectCheckInLists, the first row of
                        // CheckInList is made the selected item. This brings a row into view after
                        // the main-guest error.
                        if (SelectCheckInLists.Count == 0)
                        {
                            SelectedCheckInItem = CheckInList[0];
                        }
                    }));
                    return false;
                }
            }
            else
            {
                // For any index other than 0, only the group name is required here; guest name and
                // certificate are still checked per room in the loop.
                if (String.IsNullOrWhiteSpace(GroupName))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "团名不能为空" });
                    }));
                    return false;
                }
            }

            // The check-in standard is required only when the price-code constant is "1". The loop
            // below splits the same way, where "2" requires a price code instead and any other
            // value requires neither.
            if (RoomPriceCode.SysConstant == "1")
            {
            if (SelectedCheckInStandard == null || SelectedCheckInStandard.StandardCode == null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "入住标准不能为空" });
                }));
                return false;
            }

            }
            // OutTime.Value is read for each room further down, so a null OutTime is rejected
            // here as well.
            if (OutTime == null || OutTime < DateTime.Now)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "预离时间不能小于当前时间" });
                }));
                return false;
            }

            #region 验证脏房是否可以入住

            Boolean isDirty = false;
            Boolean vdEnableCheckIn = false;
            // Hotel constant ZFYXRZ is read once before the loop; a FirstValue of "1" lets rooms
            // in the VD state check in without collecting or prompting.
            THSysConstant consModel = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.ZFYXRZ, HotelCode = User.GetUser().HotelCode }).FirstOrDefault();
            if (consModel != null && consModel.FirstValue == "1")
            {
                vdEnableCheckIn = true;
            }
            List<string> vdList = new List<string>();
            // The loop returns false at the first room that fails a check. Room parameters added
            // before that point are then discarded with the list.
            foreach (TUCheckIn cTUCheckIn in checkInList)
            {

                // StartTime is midnight of today and EndTime is the requested departure, which is
                // why OutTime must be non-null above. Day, DestineSource and DestineDay are the
                // same for every room.
                var xdc = new CheckInRoomPara
                {
                    CheckinType = 1,
                    Day = DayNum,
                    RoomTypeCode = cTUCheckIn.TrRoom.RoomTypeCode,
                    RoomCode = cTUCheckIn.TrRoom.RoomCode,
                    RoomNo = cTUCheckIn.TrRoom.RoomNo,
                    StartTime = DateTime.Now.Date,
                    EndTime = OutTime.Value,
                    DestineSource = isDestine,
                    DestineDay = reserverday,
                };
                // When checking in from a reservation, each room carries the reservation's order
                // number and its original arrival time.
                if (ReserveModel != null)
                {
                    xdc.YDOrder = ReserveModel.OrderNo;
                    xdc.OldInTime = ReserveModel.InTime;
                }
                checkInListn.Add(xdc);

                if (String.IsNullOrWhiteSpace(cTUCheckIn.TuGest.Name) ||
                    String.IsNullOrWhiteSpace(cTUCheckIn.TuGest.CertNo))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "姓名或证件号不能为空" });
                    }));
                    return false;
                }
                // Per-room counterpart of the standard check above: with constant "1" each order
                // needs a standard, and with "2" each needs a price code.
                if (RoomPriceCode.SysConstant == "1")
                {
                if (String.IsNullOrWhiteSpace(cTUCheckIn.TuOrder.Standard))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "入住标准不能为空" });
                    }));
                    return false;
                }
                }else if (RoomPriceCode.SysConstant == "2")
                {
                    if (String.IsNullOrWhiteSpace(cTUCheckIn.TuOrder.RoomPriceCode))
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "价格码不能为空" });
                        }));
                        return false;
                    }

                }
                // A true result from GetSameControlagain for this room's guest ends validation
                // with false.
                if (GetSameControlagain(cTUCheckIn.TuGest))
                {
                    return false;
                }

                // Dirty rooms are only gathered when ZFYXRZ did not allow them. For example, if
                // room 101 is VD and 102 is not, vdList becomes ["101"].
                if (!vdEnableCheckIn && cTUCheckIn.TrRoom.RoomStateCode == Constants.VD)
                {
                    isDirty = true;
                    vdList.Add(cTUCheckIn.TrRoom.RoomNo);
                }
            }
            // A second constant, ZFRZTS, decides whether dirty rooms trigger a prompt. If it is
            // missing or not "1", the dirty rooms pass without any question.
            if (isDirty)
            {
                THSysConstant conModel = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.ZFRZTS, HotelCode = User.GetUser().HotelCode }).FirstOrDefault();
                if (conModel != null && conModel.FirstValue == "1")
                {
                    // Room numbers are comma-joined into the prompt, e.g. "101,103". Any answer
                    // other than "是" returns false.
                    string vdRoomStr = string.Join(",", vdList);
                    bool retValue = false;
                    // retValue is captured by the lambda; because Invoke is synchronous it holds
                    // the operator's answer by the time it is tested below.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (UMessageBox.Show(Constants.TOOLTIPTITLE, "存在脏房:" + vdRoomStr + "，是否入住？", "是", "否") == true)
                    {
                        retValue = true;
                    }
                }));
                    if (!retValue)
                    {
                        return false;
                    }
                }
            }
            #endregion

            // Only one of the two tips is shown, with room-type shortage first. If the operator
            // declines, the check-in stops; otherwise the blacklist and advance check-in checks
            // that follow still run.
            if (checkInListn.Any())
            {
                // One server call checks room-type availability for all rooms at once and may
                // return a tip about room types, about rooms, or neither.
                VerifyRoomTypeNum veifyResult = ServiceConnect.UserConnect.RoomTypeNum(checkInListn.ToArray());
                if (!string.IsNullOrWhiteSpace(veifyResult.RoomTypeTip))
                {
                    bool retValue = false;
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                  {
                      if (UMessageBox.Show(Constants.TOOLTIPTITLE, veifyResult.RoomTypeTip, "是", "否") == true)
                      {
                          retValue = true;
                      }
                  }));
                    if (!retValue)
                    {
                        return false;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(veifyResult.RoomTip))
                {
                    bool retValue = false;
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                  {
                      if (UMessageBox.Show(Constants.TOOLTIPTITLE, veifyResult.RoomTip, "是", "否") == true)
                      {
                          retValue = true;
                      }
                  }));
                    if (!retValue)
                    {
                        return false;
                    }
                }
            }

            // The blacklist check runs unless the operator declined a server tip. It also runs
            // only after all the per-room checks and server lookups.
            if (MainGuest.Black == 1)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "黑名单不允许入住!" + MainGuest.BlackReason });
                }));
                return false;
            }

            if (CheckInType == 1)
            {
                // For CheckInType 1, the final result comes from AdvanceCheckIn with the main
                // guest's total storage time. For all other types, reaching this point means
                // validation passed.
                return new StorageTimeFuntion().AdvanceCheckIn(MainGuest.TotalStorageTime);
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region 阿里信用住验证

        /// <summary>
        /// 阿里信用住验证
        /// </summary>
        /// <returns></returns>
        private Boolean CreditInVerification(TUOrder order, TUGuest guest)
        {
            // Starts as false, so every path that does not set it explicitly means credit-in is
            // not used.
            var ret = false;

            // -1 means the signing state has not been fetched. The server answer is converted to
            // an int and cached, so later calls skip the lookup.
            if (CreditInNetSignFlag == -1)
            {
                var data = ServiceConnect.UserConnect.CheckAliOfflineRegistration(User.GetHotel().QlyHotelCode);
                CreditInNetSignFlag = Convert.ToInt32(data);
            }

            // Values other than 0 and 1 match no case and leave the result false with no message.
            switch (CreditInNetSignFlag)
            {
                // The hotel is not signed for credit-in. The operator is told only if credit-in
                // was explicitly requested through IsUseAliCreditIn.
                case 0:
                    if (IsUseAliCreditIn)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该酒店没有签约阿里信用住,请检查" });
                        }));

                    }
                    ret = false;
                    break;
                case 1:
                    // The qualification result is a string. "成功" means qualified, "1" offers
                    // signing up, "0" means not qualified, and any other text is shown to the
                    // operator as an error.
                    var result = ServiceConnect.UserConnect.CheckQualification(order, guest);
                    switch (result)
                    {
                        case "成功":
                            // A qualified guest uses credit-in right away if it was requested.
                            // Otherwise the operator is asked, and the answer becomes the result.
                            if (!IsUseAliCreditIn)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    if (UMessageBox.Show(Constants.TOOLTIPTITLE, "该用户可享受信用住服务免押金、免排队、免查房、秒退房,是否使用信用住?") == true)
                                    {
                                        ret = true;
                                    }
                                    else
                                    {
                                        ret = false;
                                    }
                                }));

                            }
                            else
                            {
                                ret = true;
                            }

                            break;
                        case "1":
                            // Asked whether or not credit-in was requested; agreeing returns true,
                            // so the caller proceeds as if credit-in applies.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                if (UMessageBox.Show(Constants.TOOLTIPTITLE, "该用户签约后可享受信用住服务免押金、免排队、免查房、秒退房,是否签约并使用信用住?") == true)
                                {
                                    ret = true;
                                }
                                else
                                {
                                    ret = false;
                                }
                            }));
                            break;
                        case "0":
                            if (IsUseAliCreditIn)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该用户无信用住资格,请检查" });
                                }));
                            }
                            ret = false;
                            break;
                        default:
                            // The server text itself is shown, and only when credit-in was
                            // requested.
                            if (IsUseAliCreditIn)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result });
                                }));
                            }
                            ret = false;
                            break;
                    }

                    break;
            }
            return ret;
        }

        #endregion

        #region 制卡

        /// <summary>
        /// 制卡
        /// </summary>
        /// <param name="cTUCheckInList"></param>
        /// <param name="response"></param>
        private void MakeCard(List<CTUCheckIn> cTUCheckInList, CheckInResponse response)
        {
            // Cards are made only when the local locker setting reads "1"; otherwise nothing
            // happens.
            if (LocalConfigProperties.GetLocalSettingLockerIsActived().Equals("1"))
            {
                var doorLockInfoList = new List<DoorLockModel>();
                DoorLockModel doorLockInfo = null;
                for (int i = 0; i < cTUCheckInList.Count; i++)
                {
                    doorLockInfo = new DoorLockModel();
                    // Each room is re-read from the server by RoomCode so the lock dialog gets the
                    // full room record. All rooms share the response's check-in time, and each
                    // keeps its own order's due check-out time.
                    doorLockInfo.TrRoom = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = cTUCheckInList[i].TrRoom.RoomCode }).First();
                    doorLockInfo.CheckInTime = response.CheckinTime;
                    doorLockInfo.DueCheckOutTime = cTUCheckInList[i].TuOrder.DueCheckOutTime;
                    doorLockInfoList.Add(doorLockInfo);
                }
                // The dialog opens once for all rooms together, and only if at least one room was
                // added.
                if (doorLockInfoList.Count > 0)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DoorLockProcess.ShowDoorLockUI(doorLockInfoList, 0);//0：发卡（普通卡）
                    }));
                }
            }
        }

        #endregion

        #region 收取押金

        /// <summary>
        /// 收取押金
        /// </summary>
        /// <param name="cTUCheckInList"></param>
        /// <param name="response"></param>
        /// <param name="useCreditIn"></param>
        private void PayDeposit(List<CTUCheckIn> cTUCheckInList, CheckInResponse response, Boolean useCreditIn)
        {
            // Reservations whose OrderSource and OrderType are both "6" skip deposit collection
            // entirely.
            if (IsDestineCheckIn && ReserveModel != null && ReserveModel.OrderSource == "6" && ReserveModel.OrderType == "6")
            {
                return;
            }

            // A deposit is taken when credit-in is not used, or when it was used but the
            // third-party step did not succeed. A successful credit-in never reaches the deposit
            // window.
            if (!useCreditIn || (useCreditIn && !response.ThirdIsSuceess))
            {
                AccountsOrder Accountsorder;

                // A third-party result equal to this success text also skips the deposit, even
                // though credit-in was not used.
                if (response.ThridResult != null && response.ThridResult.Equals("携程闪住入住成功"))
                {
                    return;
                }

                #region 计算押金

                decimal? payDeposit = 0;
                List<string> roomTypeList = new List<string>();
                cTUCheckInList.ForEach(x => roomTypeList.Add(x.TrRoom.RoomTypeCode));
                // The server computes one deposit for the whole check-in from every room's type
                // code. It also uses the first room's days and price code plus the selected
                // check-in type, guest source, customer and standard. The first order's Days must
                // have a value, and SelectedCustomer and SelectedCheckInStandard must be set.
                payDeposit = ServiceConnect.HotelConnect.GetRoomDeposit(roomTypeList.ToArray(), cTUCheckInList[0].TuOrder.Days.Value, CheckInType, GuestSource, SelectedCustomer.CustomerCode, SelectedCheckInStandard.StandardCode, User.GetHotel().HotelCode, cTUCheckInList[0].TuOrder.RoomPriceCode);

                #endregion

                #region 参数封装

                // Team path: the account is built from the team record found by the response's
                // RelaCode instead of from a room order.
                if (SelectedCheckInIndex == 1)
                {
                    TUTeam team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam() { RelaCode = response.RelaCode }).FirstOrDefault();
                    // Medium name, unit name and card number are each looked up only for their own
                    // market type, and stay null for the others.
                    Accountsorder = new AccountsOrder()
                    {
                        GroupMark = "2",
                        GroupName = team.TeamName,
                        MarketType = team.MarketType,
                        PayDeposit = payDeposit,
                        Name = "团队总账务",
                        MediName = team.MarketType == Constants.KYZJ ? ServiceConnect.UserConnect.SearchUMedi(new TUMedi() { MediCode = team.UnitAccNo }).FirstOrDefault().MediName : null,
                        Uname = team.MarketType == Constants.KYDW ? ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = team.UnitAccNo }).FirstOrDefault().Name : null,
                        CardNo = team.MarketType == Constants.KYHY ? ServiceConnect.UserConnect.SearchUMember(new TUMember() { AccNo = team.MenberNo }).FirstOrDefault().CardNo : null,
                        CheckInTime = team.InTime,
                        DueCheckOutTime = team.OutTime,
                        RelaCode = team.RelaCode,
                        Address = MainGuest.Address,
                        Hotelcode = team.Hotelcode,
                        MemberAccNo = team.MarketType == Constants.KYHY ? team.MenberNo : null
                    };
                    // The standard's display name comes from one of three tables chosen by
                    // StandradType. Any other value leaves StandardName unset.
                    switch (team.StandradType)
                    {
                        case "1":
                            Accountsorder.StandardName = ServiceConnect.HotelConnect.SearchHStandard(new THStandard() { StandardCode = team.Standard }).FirstOrDefault().StandardName;
                            break;
                        case "2":
                            Accountsorder.StandardName = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom() { ZCode = team.Standard }).FirstOrDefault().ZName;
                            break;
                        case "3":
                            Accountsorder.StandardName = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom() { PlanCode = team.Standard }).FirstOrDefault().Planname;
                            break;
                    }
                }
                else
                {
                    // Non-team path: the account is the order found by the first room's number,
                    // and its PayDeposit is replaced with the computed amount.
                    Accountsorder = ServiceConnect.UserConnect.QueryUOrder(new TUOrder() { RoomNo = cTUCheckInList[0].TrRoom.RoomNo }).FirstOrDefault();
                    Accountsorder.PayDeposit = payDeposit;
                }

                #endregion

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // The deposit window opens modally on the UI thread with an empty account
                    // list, and Invoke waits until it is closed.
                    new Reception.AccountsProcessView.PayDepositWindow(Accountsorder, new ObservableCollection<Accounts>(), "", 0).ShowDialog();
                }));
            }
        }

        #endregion

        #region 计算房间押金

        /// <summary>
        /// 获取房间押金
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static decimal GetAdvanceRoomFee(float p)
        {
            // Truncates to a whole number, then takes its first digit n and its digit count t. The
            // result is (n+1)×10^(t-1), which rounds up to the next step of the leading digit. For
            // example, 356.7 gives 356, n=3, t=3, so 400; 999 gives 1000; 400 gives 500, because
            // even exact values are bumped.
            int d = (int)p;
            int n = Convert.ToInt32(d.ToString().Substring(0, 1));
            int t = d.ToString().Length;
            return (decimal)((n + 1) * Math.Pow(10, (t - 1)));
        }

        #endregion

        #region 打印入住单

        /// <summary>
        /// 打印入住单
        /// </summary>
        /// <param name="response"></param>
        private void PrintVoucher(CheckInResponse response, TUTeam team, List<CTUCheckIn> cTUCheckInList)
        {
            // Index 1 prints a team voucher. Otherwise one room prints a single voucher, several
            // rooms print a combined voucher, and an empty list prints nothing.
            if (SelectedCheckInIndex == 1)
            {
                PrintTeamVoucher(response, team, cTUCheckInList);
            }
            else
            {
                if (cTUCheckInList.Count == 1)
                {
                    PrintSingleRoomVoucher(response, cTUCheckInList, 0);
                }
                else if (cTUCheckInList.Count > 1)
                {
                    PrintAllianceRoomVoucher(response, cTUCheckInList);
                }
            }

        }

        #region 打印单人单房入住单

        /// <summary>
        /// 打印单人单房入住单
        /// </summary>
        /// <param name="response"></param>
        /// <param name="cTUCheckInList"></param>
        /// <param name="i"></param>
        private void PrintSingleRoomVoucher(CheckInResponse response, List<CTUCheckIn> cTUCheckInList, int i)
        {
            // i indexes both cTUCheckInList and response.OrderNoList, so the two lists must line
            // up by position.
            if (cTUCheckInList[i] != null)
            {
                CheckInPrintModelS printModel = new CheckInPrintModelS();
                // The empty model created above is replaced by the server's print data for this
                // room's order.
                printModel = ServiceConnect.HotelConnect.GetCheckinPrintDataSource(response.OrderNoList[i], User.GetUser().HotelCode, false);
                printModel.DataID = new List<string> { response.OrderNoList[i] };
                printModel.IsPintDescribe = "入住单";
                // Under the PrintGM customization, guests with a Hong Kong/Macau pass, passport or
                // Taiwan ID are printed on the CheckInDocOther document instead.
                if (LocalConfigProperties.GetLocalSettingCustomizedListType().Equals("PrintGM"))
                {
                    if (printModel.CertType == "港澳通行证" || printModel.CertType == "护照" || printModel.CertType == "台湾身份证")
                    {
                        printModel.DocName = "CheckInDocOther";
                    }
                }
                // For reservation check-ins, the printed deposit is the sum of this order's
                // account entries whose BusinessType contains "YW-JS-YJ". A null Money counts as
                // zero, so entries of 200, 300 and null print "500".
                if (isDestine)
                {
                    var accounts = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts() { No = response.OrderNoList[i], HotelCode = User.GetUser().HotelCode });
                    decimal totalDeposit = accounts.Where(x => x.BusinessType.Contains("YW-JS-YJ")).Sum(y => y.Money ?? decimal.Zero);
                    printModel.Deposit = totalDeposit.ToString();
                }
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CommonPrintNew.Print<CheckInPrintModelS>(printModel, new CheckInRenderer());
                }));
            }
        }

        #endregion

        #region 打印团队入住单

        /// <summary>
        /// 打印团队入住单
        /// </summary>
        /// <param name="response"></param>
        /// <param name="team"></param>
        /// <param name="cTUCheckInList"></param>
        private void PrintTeamVoucher(CheckInResponse response, TUTeam team, List<CTUCheckIn> cTUCheckInList)
        {
            CheckInPrintModelS printModel = new CheckInPrintModelS();
            // Team print data is fetched by the response's RelaCode, and DataID then uses the
            // order number the server put on that model.
            printModel = ServiceConnect.HotelConnect.GetCheckinTeamPrintDataSource(response.RelaCode, User.GetUser().HotelCode, false);
            printModel.IsPintDescribe = "团队入住单";
            printModel.DataID = new List<string> { printModel.OrderNo };
            if (isDestine)
            {
                // Team deposit entries are searched by RelaCode rather than by a single order
                // number, and entries of every sign are summed.
                var accounts = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts() { No = response.RelaCode, HotelCode = User.GetUser().HotelCode });
                var totalDeposit = accounts.Where(x => x.BusinessType.Contains("YW-JS-YJ")).Sum(y => y.Money ?? decimal.Zero);
                printModel.Deposit = totalDeposit.ToString();
            }
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CommonPrintNew.Print<CheckInPrintModelS>(printModel, new TeamCheckInRenderer());
            }));
        }

        #endregion

        #region 打印联房入住单

        /// <summary>
        /// 打印联房入住单
        /// </summary>
        /// <param name="response"></param>
        /// <param name="cTUCheckInList"></param>
        private void PrintAllianceRoomVoucher(CheckInResponse response, List<CTUCheckIn> cTUCheckInList)
        {
            CheckInPrintModelS printModel = new CheckInPrintModelS();
            // Combined-room print data is fetched by RelaCode, like the team voucher, but printed
            // with its own renderer.
            printModel = ServiceConnect.HotelConnect.GetCheckinTogetherRoomPrintDataSource(response.RelaCode, User.GetUser().HotelCode, false);
            printModel.IsPintDescribe = "联房入住单";
            printModel.DataID = new List<string> { printModel.OrderNo };
            if (isDestine)
            {
                // Deposit entries are read only from the first order, so deposits booked on the
                // other rooms' orders are not included.
                var accounts = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts() { No = response.OrderNoList[0], HotelCode = User.GetUser().HotelCode });
                // Unlike the single and team vouchers, only positive amounts are summed here. For
                // example, entries of 500 and -200 print "500", not "300".
                decimal totalDeposit = accounts.Where(x => x.BusinessType.Contains("YW-JS-YJ") && x.Money > 0).Sum(y => y.Money ?? decimal.Zero);
                printModel.Deposit = totalDeposit.ToString();
            }
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CommonPrintNew.Print<CheckInPrintModelS>(printModel, new AlCheckInRenderer());
            }));
        }

        #endregion

        #endregion
    }
}
