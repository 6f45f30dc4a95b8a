/*
 * Reports check-ins to a provincial police reporting service on a background thread, and handles
 * the batch-join flow in which the user picks an existing in-house order or team so that the
 * current check-in takes over its customer, salesman and pricing. UploadJiangXiPublic reads the
 * hotel's police configuration and sends requests only when that configuration is open and of the
 * expected type. ExecSelectLivingRoomsCommand shows a selection dialog and stores the pick in
 * NeedJoinOrderInfo. It then calls SetKY, which copies the customer into SelectedCustomer and
 * recomputes pricing for every row in CheckInList. The small helpers near the end either show a
 * message and stop a timer, or compare an item with a MainGuest field for use as a predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using Common.ViewModelBase;
using Common.CommonView;
using Common;
using Telerik.Windows.Controls;
using System.Windows;
using MELREVIO.Server.Models;
using System.Windows.Controls;
using Microsoft.Practices.ServiceLocation;
using Model.Common;
using System.Data;
using System.Windows.Forms;
using log4net;
using System.Data.SqlClient;
using Common.Event;
using MELREVIO.Client.Services;
using Customization.RoomPriceCode;
using MELREVIO.Server.Models.Hotel;
using System.Threading;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewModel.ApiPolice;

namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM : BaseViewModel
    {
        public delegate void DeleFunc();
        /// <summary>
        /// Returns as soon as the worker thread starts. Errors from the configuration lookup are
        /// logged and rethrown to the caller, but errors inside the thread are only logged.
        /// </summary>
        public void UploadJiangXiPublic(List<TUCheckIn> checkInList)
        {
            try
            {
                string hotelcode = Common.User.GetHotel().HotelCode;
                string bizName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetHaveconfigName(hotelcode);
                ApiPoliceType policetype = MELREVIO.Client.Services.ServiceConnect.HotelConnect.Getconfig(bizName, hotelcode);
                // Both conditions must hold; with any other configuration, nothing is sent and the
                // method returns quietly.
                if (policetype.IsOpen == true && policetype.TypeName == "江西公安接口")
                {
                    // A single API instance serves every request made by the worker thread.
                    MELREVIO.Server.NewCommon.ApiPolice.JiangXi.API api = new MELREVIO.Server.NewCommon.ApiPolice.JiangXi.API();
                    Thread th = new Thread(() =>
                    {
                        // This try wraps the whole loop, so one failing row (for example a
                        // StandardType that can't be converted) ends the upload for all later
                        // rows.
                        try
                        {
                        foreach (var tuCheckIn in checkInList)
                        {
                            if (tuCheckIn != null)
                            {
                                requestCheckIn request = new requestCheckIn();
                                #region 江西

                                request.method = "check_in";
                                request.room_id = tuCheckIn.TrRoom.RoomCode;
                                request.room_name = tuCheckIn.TuOrder.RoomNo;
                                // A StandardType of 1 maps to room_type 0, and any other numeric
                                // value maps to 1.
                                request.room_type = Convert.ToInt32(tuCheckIn.TuOrder.StandardType) == 1 ? 0 : 1;
                                // A missing CheckInTime falls back to the current time. Either
                                // value is turned into text and parsed back with the current
                                // culture.
                                request.check_in_time = DateTime.Parse(!tuCheckIn.TuOrder.CheckInTime.HasValue ? System.DateTime.Now.ToString() : tuCheckIn.TuOrder.CheckInTime.ToString());
                                // Any non-null GroupMark, even an empty string, marks the request
                                // as a group.
                                request.group = tuCheckIn.TuOrder.GroupMark == null ? 0 : 1;
                                // MediCode is preferred, and UnitAccNo is used only when MediCode
                                // is null.
                                request.group_name = tuCheckIn.TuOrder.MediCode == null ? tuCheckIn.TuOrder.UnitAccNo : tuCheckIn.TuOrder.MediCode;
                                // The main guest's ID always comes first, followed by each
                                // non-null companion in list order.
                                request.customers = new List<customer>();
                                customer c = new customer();
                                c.id_code = tuCheckIn.TuOrder.CredNo;

                                request.customers.Add(c);
                                // Tutogethers is dereferenced here, so it must not be null.
                                if (tuCheckIn.Tutogethers.Count > 0)
                                {
                                    foreach (var tugester in tuCheckIn.Tutogethers)
                                    {
                                        customer cc = new customer();
                                        if (tugester != null)
                                        {
                                            cc.id_code = tugester.CertNo;
                                            request.customers.Add(cc);
                                        }
                                    }
                                }

                                log.Info("江西公安接口测试");
                                api.checkIn(policetype, request);
                                #endregion
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            log.Error(string.Format("江西公安入住:{0},{1}", ex.Message, ex));
                        }
                    });
                    th.Name = "调用江西公安接口线程";
                    // As a background thread, it does not keep the process alive on exit, so an
                    // upload still in progress can be cut off.
                    th.IsBackground = true;
                    th.Start();

                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("江西公安入住:{0},{1}", ex.Message, ex));
                throw;
            }
        }

        /// <summary>
        /// obj carries the dialog mode and must convert to a short. Only a confirmed dialog with a
        /// non-null selection changes any state.
        /// </summary>
        private void ExecSelectLivingRoomsCommand(object obj)
        {
            short mode = Convert.ToInt16(obj);
            var selectWindow = new Common.CommonView.SelectLivingRoomOrTeam(new ParamModel2MultBatches() { Mode = mode, HotelCode = ((THUser)User.GetUser()).HotelCode });
            selectWindow.Owner = System.Windows.Application.Current.MainWindow;
            selectWindow.ShowDialog();
            bool? dialogResult = selectWindow.DialogResult;
            if (dialogResult == true)
            {
                var selected = selectWindow._vm.TuSelection;
                if (selected != null)
                {
                    NeedJoinOrderInfo = selected;
                    // DataType 2 is a team: its name fills GroupName, and if the team has a
                    // MaleCode, the matching entry in MaleObc is selected (or null if none
                    // matches). DataType 1 is a single order and fills LivingContent. Any other
                    // DataType only stores the selection and syncs the customer.
                    if (selected.DataType == 2)
                    {
                        GroupName = selected.TeamInfor.TeamName;
                        if (!string.IsNullOrEmpty(selected.TeamInfor.MaleCode))
                        {
                            string maleCode = ExistThisTeam(selected.TeamInfor.Rela_Code);
                            if (maleCode != string.Empty)
                            {
                                SelectTuMale = MaleObc.Where(x => x.Code == maleCode)
                                .FirstOrDefault();
                            }
                        }
                    }
                    else if (selected.DataType == 1)
                    {
                        // For example, Name "Li" and RoomNo "8012" give "Li (8012)".
                        LivingContent = selected.OrderInfor.Name + " (" + selected.OrderInfor.RoomNo + ")";
                    }

                    SetKY(selected.CustomerInfor);
                }
            }
        }
        /// <summary>
        /// Holds the chosen order or team for a later join. It is set by the selection dialog and
        /// cleared by ExecLivingBatchClearCommand.
        /// </summary>
        private TuOrderByMultBatches NeedJoinOrderInfo { get; set; }

        public DelegateCommand LivingBatchClearCommand
        {
            // Each read builds a new command object.
            get { return new DelegateCommand(ExecLivingBatchClearCommand); }
        }
        private void ExecLivingBatchClearCommand(object obj)
        {
            // The fields are cleared only when both are set; if just one is set, nothing changes.
            if(!string.IsNullOrEmpty(LivingContent) && NeedJoinOrderInfo != null)
            {
                LivingContent = string.Empty;
                NeedJoinOrderInfo = null;
            }
        }
        /// <summary>
        /// Copies fields by CustomerType: "1" copies member data plus the current hotel name, while
        /// "2" and "3" copy the same contract fields. Any other type keeps only CustomerType and
        /// CustormerOther.
        /// </summary>
        private void SetKY(TuCustomerInfor customer)
        {
            try
            {
                CheckInCustomer kc = new CheckInCustomer();
                kc.CustomerType = customer.CustomerType;
                kc.CustormerOther = customer.CustormerOther;
                if (customer.CustomerType == "1")
                {
                    kc.MemberType = customer.MemberType;
                    kc.CustormerName = customer.CustormerName;
                    kc.CustomerCode = customer.CustomerCode;
                    kc.ArchivesNo = customer.ArchivesNo;
                    kc.Mobile = customer.Mobile;
                    kc.HotelName = User.GetHotel().Name;
                }
                else if (customer.CustomerType == "2")
                {
                    kc.CustomerCode = customer.CustomerCode;
                    kc.CustormerName = customer.CustormerName;
                    kc.LinkMan = customer.LinkMan;
                    kc.Mobile = customer.Mobile;
                    kc.StandardCode = customer.StandardCode;
                    kc.AttachAmount = customer.AttachAmount;
                }
                else if (customer.CustomerType == "3")
                {
                    kc.CustomerCode = customer.CustomerCode;
                    kc.CustormerName = customer.CustormerName;
                    kc.StandardCode = customer.StandardCode;
                    kc.AttachAmount = customer.AttachAmount;
                    kc.LinkMan = customer.LinkMan;
                    kc.Mobile = customer.Mobile;
                }
                SelectedCustomer = kc;
                // If a SalesmanId is given but no user matches it, the previous Salesman values
                // stay unchanged.
                if (!string.IsNullOrEmpty(customer.SalesmanId))
                {
                    THUser se = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { UserId = customer.SalesmanId }).FirstOrDefault();
                    if (se != null)
                    {
                        Salesman = se.Name;
                        SalesmanId = se.UserId;
                    }
                }
                else
                {
                    Salesman = string.Empty;
                    SalesmanId = string.Empty;
                }
                // These steps run after SelectedCustomer and the salesman are set, so that the
                // price code, source, standard and checkout time are worked out from the new
                // customer before each row's price is reset.
                InitRoomPirceCode();
                ResetGuestSouce();
                ResetCheckinStand();
                ResetOuttime();
                foreach (var tuCheckIn in CheckInList)
                {
                    ResetRoomPrice(tuCheckIn, false);
                }
            }
            catch (Exception ex)
            {
                // Callers see one Exception whose message holds this prefix followed by the
                // original exception's full text.
                throw new Exception("多批次入住同步客户信息出错：" + ex);
            }
        }
        public RoomPriceCodeModel RoomPriceCode
        {
            get
            {
                // The getter never returns null; after a null is assigned, the next read creates a
                // fresh model.
                if (_roomPriceCode == null)
                {
                    _roomPriceCode = new RoomPriceCodeModel(null);
                }
                return _roomPriceCode;
            }
            set
            {
                _roomPriceCode = value;
                RaisePropertyChanged("RoomPriceCode");
            }
        }
        private void ShowMemberFileNotExists()
        {
            Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.MemberFileNotExists });
            // Unlike ShowIdFileNotExists, these message helpers call StopTimer rather than
            // StopTimerBeforeClosed.
            StopTimer();
            return;
        }
        private void ShowNoMemberInfo()
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "没有会员信息！" });
            StopTimer();
            return;
        }
        private void ShowMemberCardLostOrCancelled()
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该会员卡已挂失或者注销！" });
            StopTimer();
            return;
        }
        /// <summary>
        /// These predicates read MainGuest at each call, so they match against its current values.
        /// </summary>
        private bool IsMainGuestBlackCreater(THUser cc)
        {
            return cc.UserId == MainGuest.BlackCreater;
        }
        private void ShowIdFileNotExists()
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.IDFileNotExists });
            StopTimerBeforeClosed();
            return;
        }

        private bool IsMainGuestNation(NationInfo cc) 
        {
            return cc.NationId == MainGuest.Nation;
        }
        private bool IsMainGuestBlackCreater2(THUser cc)
        {
            return cc.UserId == MainGuest.BlackCreater;
        }

        private bool IsMainGuestNation2(NationInfo cc) 
        {
            return cc.NationId == MainGuest.Nation;
        }

        private bool IsMainGuestBlackCreater3(THUser cc)
        {
            return cc.UserId == MainGuest.BlackCreater;
        }

        private bool IsMainGuestNation3(NationInfo cc)
        {
            return cc.NationId == MainGuest.Nation;
        }
      
        private bool IsMainGuestBlackCreater4(THUser cc)
        {
            return cc.UserId == MainGuest.BlackCreater;
        }
    }
}
