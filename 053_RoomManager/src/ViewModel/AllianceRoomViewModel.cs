/*
 * Drives a dialog that links a room's order to other orders under one shared relation code,
 * removes members from that link, or dissolves it. The constructor loads the current members
 * (_uOrderList) from the service by the opened room's order number. Dialog commands and
 * AddTobeAllianceRoom fill _TobeAddRoomList with candidates, and SelectedInAllianceItems with the
 * ones checked. SelectedOutAllianceItems holds the members picked for removal. SaveAllianceRoom,
 * QuitAlliance and DismissAlliance call the user service and then keep the local lists in step. On
 * success each refreshes room state through MessageEx.RefreshRoomStateEx and writes an anomaly
 * record through SaveRAnomaly. CheckAll and the select commands keep IsAllChecked in line with the
 * candidates' _IsChecked flags.
 */
using CheckIn.ChildWindow;
using CheckIn.ViewModel;
using Common;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.UserModels;
using RoomManager.Bussiness;
using RoomManager.ChildWindow;
using RoomManager.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// 房间联房界面
    /// </summary>
    public class AllianceRoomViewModel : Common.ViewModelBase.BaseViewModel, INotifyPropertyChanged
    {
        private string _relacode;       // 联房状态
        /// <summary>
        /// The room state the dialog was opened for. Its _order_no, _rela_code and _room_code are
        /// the keys for every service call and log record below.
        /// </summary>
        private RoomMaxStateModel _maxstatemodel;       // 最大状态Model
        /// <summary>
        /// Backing field for _uOrderList, the current members of the link. Its getter creates it on
        /// first read, so readers never see null.
        /// </summary>
        private ObservableCollection<ProlongLivedModel> _uorderlist;        // 订单关系Model
        /// <summary>
        /// Members the user picked for removal. QuitAlliance reads this collection and validates
        /// it.
        /// </summary>
        private ObservableCollection<ProlongLivedModel> _SelectedOutAllianceItems = new ObservableCollection<ProlongLivedModel>();     // 选中退出联房房间
        public ObservableCollection<ProlongLivedModel> SelectedOutAllianceItems      //房间关系oc
        {
            get { return _SelectedOutAllianceItems; }
            set { _SelectedOutAllianceItems = value; RaisePropertyChanged("SelectedOutAllianceItems"); }
        }

        private ProlongLivedModel _selectuorderitem;        // 查询后选中订单关系选中项

        /// <summary>
        /// Candidates waiting to join. AddTobeAllianceRoom and ExecChooseUnion fill it, ExecDelItem
        /// shrinks it, and a successful SaveAllianceRoom moves entries out of it into _uOrderList.
        /// </summary>
        private ObservableCollection<ProlongLivedModel> _tobeaddroomlist = new ObservableCollection<ProlongLivedModel>();      // 加入联房订单关系对象集合

        private ProlongLivedModel _selecttobeaddroomitem;       // 选中加入联房订单关系

        /// <summary>
        /// The checked subset of the candidates. Only these items are sent by SaveAllianceRoom, so
        /// adding to the candidate list alone does not make a room join.
        /// </summary>
        private ObservableCollection<ProlongLivedModel> _SelectedInAllianceItems = new ObservableCollection<ProlongLivedModel>();     // 加入联房选中对象集合

        /// <summary>
        /// Backing field for SelectRoomClientObc, created lazily by its getter.
        /// </summary>
        private ObservableCollection<RoomClient> _selectRoomClientObc;      // 选中房间对象集合

        /// <summary>
        /// 房间联房构造方法
        /// </summary>
        /// <param name="_maxmodel">状态选中Model</param>
        public AllianceRoomViewModel(RoomMaxStateModel _maxmodel)
        {
            // Stored first because the query below reads _MaxStateModel._order_no to find the
            // members.
            _MaxStateModel = _maxmodel;     // Model
            _uOrderList = new ObservableCollection<ProlongLivedModel>();        // 订单房间对象集合
            _TobeAddRoomList = new ObservableCollection<ProlongLivedModel>();       // 初始化对象集合
            // Fetches every relation tied to the current order number. Each one is wrapped in a
            // ProlongLivedModel before becoming the member list.
            ObservableCollection<OrderRelaModel> uorrelalist = ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder { OrderNo = _MaxStateModel._order_no });     // 订单仓储对象集合
            // This local hides the field of the same name. The list is built here and handed to
            // the _uOrderList setter only once, so a single change notification is raised.
            ObservableCollection<ProlongLivedModel> _uorderlist = new ObservableCollection<ProlongLivedModel>();        // 初始化订单仓储对象集合
            foreach (var _uorder in uorrelalist)
            {
                _uorderlist.Add(new ProlongLivedModel { _UOrderRela = _uorder });       // 赋值
            }
            _uOrderList = _uorderlist;      // 已联房房间集合
        }
        /// <summary>
        /// 退出联房Command
        /// </summary>
        public ICommand CancelAllianceRoomCommand
        {
            // Each read of the property builds a new DelegateCommand around CancelAllianceRoom,
            // with no can-execute check.
            get { return new DelegateCommand<ProlongLivedModel>(CancelAllianceRoom); }
        }
        /// <summary>
        /// 退出联房命令
        /// </summary>
        /// <param name="_model">联房关系订单Model</param>
        public void CancelAllianceRoom(ProlongLivedModel _model)
        {
            // A null parameter is ignored with no message.
            if (_model == null)
            {
                return;
            }
            // Looks up the relation by the order number of the passed item. Only the first match
            // is used, and the method stops silently if there is none.
            var uorderrelalist = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { OrderNo = _model._UOrderRela.UOrder.OrderNo }); // 联房集合
            var orderrelalist = uorderrelalist != null && uorderrelalist.Count > 0 ? uorderrelalist.First() : null;     // 联房关系
            if (orderrelalist == null)
            {
                return;
            }
            // Detaches the single relation by giving it a fresh serial from
            // GetSerialNo(Constants.DDGX) and clearing GroupMark. It then no longer shares a
            // relation code with the others. Only a Constants.SUCCESS result shows a message. This
            // path does not touch _uOrderList or refresh room state.
            orderrelalist.RelaCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.DDGX);      // 联房状态
            orderrelalist.GroupMark = null;     // 团队标记
            if (ServiceConnect.UserConnect.UpdateUOrderRela(orderrelalist).Equals(Constants.SUCCESS))       // 修改成功返回状态值
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "退出联房成功" });
            }
        }
        /// <summary>
        /// 保存联房操作
        /// </summary>
        /// <returns>操作结果</returns>
        public bool SaveAllianceRoom()
        {
            // Any exception from the service calls or casts below goes to the caller unchanged.
            try
            {
                var inAllianceOrderNoList = new List<string>();     // 加入联房房间订单号集合
                var inAllianceRoomCodeList = new List<string>();        // 加入联房房间编码集合
                List<string> oldRooms = new List<string>();         // 原联房集合
                // Snapshot of the members' room numbers taken before the save. It is sent to the
                // service and used in the log text as the membership before the change.
                _uOrderList.ToList().ForEach(i => oldRooms.Add(i._UOrderRela.RoomNumber));      // 获取联房房间
                List<string> newRooms = new List<string>();         // 加入联房后集合
                // One pass over the checked candidates collects order number, room code and room
                // number from the UOrder cast to TUOrder. If UOrder is another type, the cast
                // throws out of the method.
                SelectedInAllianceItems.ToList().ForEach(i => { inAllianceOrderNoList.Add(((TUOrder)i._UOrderRela.UOrder).OrderNo); inAllianceRoomCodeList.Add(((TUOrder)i._UOrderRela.UOrder).RoomCode); newRooms.Add(((TUOrder)i._UOrderRela.UOrder).RoomNo); });        // 获取订单信息
                // An empty selection is rejected before any service call. The wording also
                // mentions removal because QuitAlliance shows the same text.
                if (inAllianceOrderNoList.Count == 0)       // 未选择房间
                {
                    CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "至少选择一间加入联房或者移除一间退出联房" });
                    return false;
                }
                // Without an order number on the opened room, the failure message is shown and the
                // service is never called.
                if (!string.IsNullOrEmpty(_MaxStateModel._order_no))        // 非空
                {
                    // Sends the current relation code, the order numbers to join and the old room
                    // numbers in one call. Local lists change only when the call returns
                    // Constants.SUCCESS.
                    if (ServiceConnect.UserConnect.SaveAllianceRoom(_MaxStateModel._rela_code, inAllianceOrderNoList, oldRooms).Equals(Constants.SUCCESS))       // 保存成功
                    {
                        // The opened room's own code is added so its state refreshes too. For
                        // example, candidates with codes A and B lead to a refresh of [A, B, own
                        // code].
                        inAllianceRoomCodeList.Add(_MaxStateModel._room_code);      // 添加房间编码到集合 
                        MessageEx.RefreshRoomStateEx(inAllianceRoomCodeList);       // 刷新相关房间状态
                        // 已联房房间集合中添加新联房关系
                        if (inAllianceOrderNoList.Count > 0)
                        {
                            foreach (var item in inAllianceOrderNoList)
                            {
                                // Moves each saved candidate from the candidate list into the
                                // member list. The match uses the relation's OrderNo against the
                                // order numbers collected from UOrder.
                                var _model = _TobeAddRoomList.FirstOrDefault(x => x._UOrderRela.OrderNo == item);       // 查询Model
                                _uOrderList.Add(_model);        // 在联房集合中加入联房对象
                                _TobeAddRoomList.Remove(_model);        // 删除
                            }
                            // Log text pairs old and new room numbers. For example, members 101
                            // and 102 joined by 201 give "原联房房间(101,102)，加入联房房间(201)".
                            string anomaly = "原联房房间(" + string.Join(",", oldRooms) + ")，加入联房房间(" + string.Join(",", newRooms) + ")";
                            // newRooms gets one entry per checked candidate, so after the empty
                            // check it is non-empty. The record is therefore filed under the
                            // opened room's code.
                            string roomcode = newRooms.Count > 0 ? _MaxStateModel._room_code : inAllianceOrderNoList[0];
                            SaveRAnomaly(anomaly, roomcode);
                            CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "全部选中房间加入联房操作成功！" });        // 提示信息
                        }
                        return true;
                    }
                    CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "加入联房操作失败！请稍后再试！" });        // 提示信息
                    return false;
                }
                else
                {
                    CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "加入联房操作失败！请稍后再试！" });        // 提示信息
                    return false;
                }
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// 退出房间命令
        /// </summary>
        /// <returns>是否退出成功</returns>
        public bool QuitAlliance()
        {
            try
            {
                // Every selected member must have InState "3". The first one that does not aborts
                // the whole removal before any other check.
                foreach (var model in SelectedOutAllianceItems)     // 循环操作对象 
                {
                    if (model._UOrderRela.InState != "3")       // 在住判断
                    {
                        CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "非在住房不能退出联房" });       // 提示框
                        return false;
                    }
                }
                var _outAllianceOrderNoList = new List<string>();       // 退出房间集合
                var _outAllianceRoomCodeList = new List<string>();      // 退出房间编码集合
                // Two passes over the selection collect order numbers for the service and room
                // codes for the state refresh.
                SelectedOutAllianceItems.ToList().ForEach(i => { _outAllianceOrderNoList.Add(((TUOrder)i._UOrderRela.UOrder).OrderNo); });        // 订单号
                SelectedOutAllianceItems.ToList().ForEach(i => { _outAllianceRoomCodeList.Add(((TUOrder)i._UOrderRela.UOrder).RoomCode); });       // 房间编码
                // Rejects a selection whose size equals the number of members with InState "3".
                // For example, with three such members, picking all three is refused and picking
                // two goes on. With no selection and no member at "3", 0 equals 0, so this message
                // shows before the empty-selection one.
                if (SelectedOutAllianceItems.Count() == _uOrderList.Where(x => x._UOrderRela.InState == "3").Count())       // 保证有一间房是在住
                {
                    CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "联房中至少要保持一间在住房间" });     // 操作提示框
                    return false;
                }
                // Reached only when there are members with InState "3" but nothing is selected.
                if (_outAllianceOrderNoList.Count == 0)       // 最少选择一项
                {
                    CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "至少选择一间加入联房或者移除一间退出联房" });
                    return false;
                }
                if (_outAllianceOrderNoList.Count > 0)      //保证原有数量不为零
                {
                    List<string> oldRooms = new List<string>();         // 旧联房集合
                    // Room numbers of all members before removal. The service receives them, and
                    // the loop below trims them down to the remaining rooms for the log.
                    _uOrderList.ToList().ForEach(i => oldRooms.Add(i._UOrderRela.RoomNumber));      // 添加房间
                    // A result other than Constants.SUCCESS stops here, leaving _uOrderList and
                    // room state untouched.
                    if (!ServiceConnect.UserConnect.QuitAlliance(_outAllianceOrderNoList, _MaxStateModel._rela_code, oldRooms).Equals(Constants.SUCCESS))        // 是否操作成功
                    {
                        CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "退出联房操作失败！" });      // 提示框
                        return false;
                    }
                    // Only the departing rooms are refreshed. The opened room's code is not added
                    // here, unlike in SaveAllianceRoom.
                    MessageEx.RefreshRoomStateEx(_outAllianceRoomCodeList);     // 操作成功刷新房间状态               
                    // 已联房房间集合移除已退出房间关系
                    List<string> outRooms = new List<string>();         // 退出房间集合
                    // For each removed order, the member is found by its UOrder order number. Its
                    // room number moves from oldRooms to outRooms, and the member leaves
                    // _uOrderList. oldRooms.Remove drops an entry only when RoomNo equals the
                    // RoomNumber string collected earlier.
                    foreach (var item in _outAllianceOrderNoList)       // 遍历退出操作项
                    {
                        var model = _uOrderList.FirstOrDefault(x => ((TUOrder)x._UOrderRela.UOrder).OrderNo == item);      // 退出联房关系
                        outRooms.Add(((TUOrder)model._UOrderRela.UOrder).RoomNo);       // 获取退出房号
                        oldRooms.Remove(((TUOrder)model._UOrderRela.UOrder).RoomNo);        // 移除退出房号
                        _uOrderList.Remove(model);      // 移除选中项
                    }
                    // For example, members 101, 102 and 103 with 102 removed give
                    // "退出联房房间(102)，剩余联房房间(101,103)".
                    string anomaly = "退出联房房间(" + string.Join(",", outRooms) + ")，剩余联房房间(" + string.Join(",", oldRooms) + ")";
                    string roomcode = outRooms.Count > 0 ? _MaxStateModel._room_code : _outAllianceOrderNoList[0];
                    SaveRAnomaly(anomaly, roomcode);
                    CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "退出联房操作成功！" });      // 操作提示
                }
                return true;        // 退出操作成功标记
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// 解散联房
        /// </summary>
        internal void DismissAlliance()
        {
            // A single member with InState other than "3" blocks dismissal before any service
            // call.
            foreach (var item in _uOrderList)       // 遍历
            {
                if (item._UOrderRela.InState != "3")        // 有不在住房间
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "已存在离店房间不允许解散联房" });        // 提示信息
                    return;
                }
            }
            var _outAllianceRoomCodeList = new List<string>();     // 解散的房间编码集合
            var _outAllianceRoomNoList = new List<string>();       // 解散的房号集合
            // Membership is re-read from the service by relation code rather than taken from
            // _uOrderList. Each relation then costs one SearchUOrder call to get its room code and
            // room number.
            var _uOrderRela = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela
            {
                RelaCode = _MaxStateModel._rela_code
            });        // 查询出来的联房关系集合
            foreach (var rela in _uOrderRela)     // 操作联房数据
            {
                var _uorder = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = rela.OrderNo }).FirstOrDefault();        // 查询对应订单
                _outAllianceRoomCodeList.Add(_uorder.RoomCode);      // 获取房间编码
                _outAllianceRoomNoList.Add(_uorder.RoomNo);          // 获取房号
            }
            
            // The service returns a string. Constants.SUCCESS means dismissed, and any other value
            // is shown to the user as the message itself.
            string isSuccess = ServiceConnect.UserConnect.DismissAlliance(_MaxStateModel._rela_code, _outAllianceRoomCodeList);        // 解散成功
            if (isSuccess.Equals(Constants.SUCCESS))        // 联房解散成功
            {
                string remark = "解散联房，联房房间(" + string.Join(",", _outAllianceRoomNoList) + ")";
                SaveRAnomaly(remark, _MaxStateModel._room_code);
                MessageEx.RefreshRoomStateEx(_outAllianceRoomCodeList);     // 刷新房间集合状态
                CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = "解散联房成功！" });      // 操作提示框
                // Broadcasts "CloseAllianceRoomWindow" through the MVVM Light Messenger so whoever
                // listens for it can close the dialog. On failure no message is sent and the
                // dialog stays.
                Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage("CloseAllianceRoomWindow"));       // 关闭界面信号
                return;
            }
            CustomShowMessage.ShowMessage(this, new EventHandlerArgs { Message = isSuccess });      // 提示框消息
        }
        /// <summary>
        /// 添加联房房间Model集合
        /// </summary>
        public void AddTobeAllianceRoom(ObservableCollection<RoomClient> _roomlist)
        {
            // A null list adds nothing. Rooms with no order, or orders with no relation, are
            // skipped silently.
            if (_roomlist != null)      // _roomlist非空
            {
                foreach (var item in _roomlist)      // 遍历房间对象
                {
                    // Each picked room is looked up by room number. Only the first order found,
                    // and the first relation of that order's first page, are used.
                    var uorderlist = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { RoomNo = item.Room.RoomNo });       // 仓储集合
                    if (uorderlist != null && uorderlist.Count >= 1)        // 判断仓储集合
                    {
                        var orderrelalist = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela { OrderNo = uorderlist.First().OrderNo }, null).List;      // 联房状态
                        if (orderrelalist != null && orderrelalist.Count >= 1)      // 非空判断
                        {
                            var _livedModel = new ProlongLivedModel { _IsChecked = true, _UOrderRela = orderrelalist.First() };     // 初始化Model
                            // 避免重复选择
                            if (_TobeAddRoomList.FirstOrDefault(x => x._UOrderRela.Id == _livedModel._UOrderRela.Id) == null)       // 未重复选择
                            {
                                // The duplicate check on relation Id means picking the same room
                                // twice adds it once. A new item starts checked and goes into both
                                // the candidate and the selected lists.
                                _TobeAddRoomList.Add(_livedModel);     // 将项添加到需要添加的集合中
                                SelectedInAllianceItems.Add(_livedModel);       // 将选中的联房加入需要添加的房间集合中
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 记录联房异常日志
        /// </summary>
        /// <param name="remark">备注</param>
        /// <param name="roomcode">房间编码</param>
        private void SaveRAnomaly(string remark, string roomcode)
        {
            // Keeps the log remark within 500 characters. A 620-character remark keeps its first
            // 500.
            if (remark.Length > 500)        // 备注长度限制
            {
                remark = remark.Substring(0, 500);
            }
            // Records the remark under anomaly type "YD-LF" with the logged-in user's name for the
            // given room code.
            ServiceConnect.RoomConnect.SaveRAnomaly(new TRAnomaly { RoomCode = roomcode, AnomalyTypeCode = "YD-LF", Employee = Common.User.GetUser().Name, Remark = remark }, null);
        }
        /// <summary>
        /// 添加联房时候需要更改的房间Model的集合
        /// </summary>
        public DelegateCommand ChooseUnionCommand
        {
            // Returns a new command on every read. Its can-execute method always allows it.
            get { return new DelegateCommand(ExecChooseUnion, CanExecChooseUnion); }
        }
        /// <summary>
        /// 添加联房时候需要更改的房间Model的集合命令
        /// </summary>
        private void ExecChooseUnion()
        {
            // Builds the relation codes already involved, the opened room's own code plus each
            // candidate's RelaCode, and passes them to the ChooseUnion dialog.
            var relaIdLst = new List<string> { _MaxStateModel._rela_code };     // 添加状态标记
            relaIdLst.AddRange(_TobeAddRoomList.Select(p => p._UOrderRela.RelaCode));       // 已选择添加联房房间集合
            ChooseUnion chooseUnion = new ChooseUnion(relaIdLst);       // 初始化联房界面
            chooseUnion.Owner = Application.Current.MainWindow;     // 界面赋值
            chooseUnion.ShowDialog();       // 展示界面
            // ShowDialog blocks until the dialog closes. Only a non-empty SelectRelaCode brings in
            // rooms.
            if (!string.IsNullOrEmpty(chooseUnion.SelectRelaCode))      // 判断查询是否有结果
            {
                var orderrelalist = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela { RelaCode = chooseUnion.SelectRelaCode }, null).List;       // 订单状态集合表
                foreach (var model in orderrelalist)        // 遍历集合
                {
                    // Every relation sharing the chosen code is added checked and with IsEnabled
                    // false. ExecDelItem later removes such a group as a whole by RelaCode.
                    _TobeAddRoomList.Add(new ProlongLivedModel { _IsChecked = true, _UOrderRela = model, IsEnabled = false });       // 需要加入联房集合
                    // Finds the wrapper just added by reference equality on the relation object,
                    // so the same instance ends up in both lists.
                    SelectedInAllianceItems.Add(_TobeAddRoomList.FirstOrDefault(x => x._UOrderRela == model));      // 联房选中项赋值
                }
            }
            // Recomputes the header checkbox after the candidate list changed.
            CheckAll();
        }
        /// <summary>
        /// 选中需要加入联房房间Model的验证方法
        /// </summary>
        /// <returns>验证结果</returns>
        private bool CanExecChooseUnion()
        {
            return true;
        }
        /// <summary>
        /// 新建联房添加一个房间命令
        /// </summary>
        public DelegateCommand ChooseRoomCommand
        {
            get { return new DelegateCommand(ExecChooseRoom, CanExecChooseRoom); }
        }
        /// <summary>
        /// 新建联房添加一个房间命令方法
        /// </summary>
        private void ExecChooseRoom()
        {
            // Settings for the room picker, seeded with the opened room's code. The picker's
            // selection is read back after the modal dialog closes.
            var listPar = new SelectRoomPar { SelectBoxType = true, SelectRoomType = "2", IsLF = false, IsTeam = false, RoomCode = _MaxStateModel._room_code };      // 查询Model
            var roomSelect = new SelectRoom(listPar, "");       // 房间选中
            roomSelect.Owner = Application.Current.MainWindow;
            roomSelect.ShowDialog();        // 展示
            // The picked rooms are read from the picker's view model through its DataContext.
            var _selectObc = (roomSelect.DataContext as SelectRoomViewModel).SelectRoomClientObc;       // 房间对象集合
            if (_selectObc != null && _selectObc.Count > 0)     // 非空
            {
                AddTobeAllianceRoom(_selectObc);        // 添加联房对象
            }
            CheckAll();
        }
        /// <summary>
        /// 验证新建联房是否有权限命令
        /// </summary>
        /// <returns>验证结果</returns>
        private bool CanExecChooseRoom()
        {
            return true;
        }
        /// <summary>
        /// 移除需要添加房间集合中的房间命令
        /// </summary>
        public DelegateCommand<object> DelItemCommand
        {
            get { return new DelegateCommand<object>(ExecDelItem, CanExecDelItem); }
        }
        /// <summary>
        /// 指向移除需要添加房间集合中的房间中对应---方法
        /// </summary>
        /// <param name="o">Model</param>
        private void ExecDelItem(object o)
        {
            // The argument is read as an OrderRelaModel. A GroupMarkName of "联房" removes every
            // candidate sharing its RelaCode. Otherwise only the candidate with the same room
            // number is removed.
            var _order = o as OrderRelaModel;       // 订单状态Model
            if (_order.GroupMarkName == "联房")       // 联房判断
            {
                // Matches are gathered in a separate list first, because removing from
                // _TobeAddRoomList while enumerating it with foreach would throw.
                List<ProlongLivedModel> _prolist = new List<ProlongLivedModel>();       // 集合
                foreach (var model in _TobeAddRoomList)     // 遍历状态
                {
                    if (model._UOrderRela.RelaCode == _order.RelaCode)      // 状态等于传入
                    {
                        _prolist.Add(model);     // 加入集合
                    }
                }
                foreach (var em in _prolist)        // 遍历集合
                {
                    _TobeAddRoomList.Remove(em);        // 移除关系信息
                    SelectedInAllianceItems.Remove(em);     // 将需要加入联房的选项中去掉对应联房信息
                }
            }
            else
            {
                var _roomNo = _order.RoomNumber;        // 获取房间号
                // The item is removed from the selected list before the candidate list. Both lines
                // look it up in _TobeAddRoomList, so swapping them would make the first lookup
                // miss the item already removed.
                SelectedInAllianceItems.Remove(_TobeAddRoomList.FirstOrDefault(x => x._UOrderRela.RoomNumber == _roomNo));      // 将需要加入联房的选项中去掉对应联房信息
                _TobeAddRoomList.Remove(_TobeAddRoomList.FirstOrDefault(x => x._UOrderRela.RoomNumber == _roomNo));     // 移除关系信息
            }
            CheckAll();
        }
        /// <summary>
        /// 删除加入联房房间的命令是否有权限
        /// </summary>
        /// <param name="o">传入Model</param>
        /// <returns>验证结果</returns>
        private bool CanExecDelItem(object o)
        {
            return true;
        }
        /// <summary>
        /// 全选命令
        /// </summary>
        public DelegateCommand<object> SelectAllCommand
        {
            get { return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll); }
        }
        /// <summary>
        /// 是否有权限选择全部
        /// </summary>
        /// <param name="o">传入Model</param>
        /// <returns>验证结果</returns>
        private bool CanExecSelectAll(object o)
        {
            return true;
        }
        /// <summary>
        /// 全选操作
        /// </summary>
        /// <param name="o">传入Model</param>
        private void ExecSelectAll(object o)
        {
            // The bound checkbox value. Convert.ToBoolean turns a null object into false.
            var b = Convert.ToBoolean(o);       // 全选布尔值
            foreach (var item in _TobeAddRoomList)      // 遍历
            {
                // Set inside the loop, so an empty candidate list leaves IsAllChecked unchanged.
                IsAllChecked = b;       // 自动全选
                // Candidates marked "联房" keep their own _IsChecked; only the others follow the
                // header.
                if (item._UOrderRela.GroupMarkName != "联房")       // 非联房房间座位已选
                {
                    item._IsChecked = b;        // 全选设置
                }
            }
            if (b)      // 全选
            {
                // Checking rebuilds the selection from every candidate, group ones included.
                // Unchecking removes only non-group candidates, so group members stay selected
                // either way.
                SelectedInAllianceItems.Clear();        // 清空对象
                foreach (var item in _TobeAddRoomList)      // 重新遍历对象集合
                {
                    SelectedInAllianceItems.Add(item);      // 将需要加入联房对象集合中选择填入加入联房中
                }
            }
            else        // 非全选对象
            {
                foreach (var item in _TobeAddRoomList)      // 遍历设置的对象
                {
                    if (item._UOrderRela.GroupMarkName != "联房")   // 非联房房间
                    {
                        SelectedInAllianceItems.Remove(item);       // 将需要加入联房的设置移除
                    }
                }
            }
        }
        /// <summary>
        /// 加入联房中选取全选项
        /// </summary>
        public bool IsAllChecked
        {
            get { return _IsAllChecked; }
            set { _IsAllChecked = value; RaisePropertyChanged("IsAllChecked"); }
        }
        private bool _IsAllChecked;
        /// <summary>
        /// 设置加入选中项命令
        /// </summary>
        public DelegateCommand<object> SelectItemCommand
        {
            get { return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem); }
        }
        /// <summary>
        /// 设置加入选中项命令是否允许
        /// </summary>
        /// <param name="o">传入对象</param>
        /// <returns>验证结果</returns>
        private bool CanExecSelectItem(object o)
        {
            return true;
        }
        /// <summary>
        /// 设置加入选中项方法
        /// </summary>
        /// <param name="o">传入对象</param>
        private void ExecSelectItem(object o)
        {
            // The bound item's _IsChecked is already toggled when this runs. A checked item is
            // added, and the header turns on only if every candidate is checked. Group candidates
            // count here, unlike in CheckAll.
            var Item = o as ProlongLivedModel;      // 获取项
            if (Item._IsChecked)        // 选中
            {
                SelectedInAllianceItems.Add(Item);      // 加入联房添加Model
                IsAllChecked = true;        // 全选打钩
                foreach (var _model in _TobeAddRoomList)        // 遍历需要添加房间
                {
                    if (!_model._IsChecked)     // 未选中
                    {
                        IsAllChecked = false;       // 全选取消
                        return;
                    }
                }
            }
            else        // 选中项取消
            {
                // Unchecking removes the item from the selection and always clears the header.
                SelectedInAllianceItems.Remove(Item);       // 加入对象集合中移除Item
                IsAllChecked = false;       // 全选去掉
            }
        }
        /// <summary>
        /// The header is false for an empty list. Otherwise it is true unless some non-group
        /// candidate is unchecked. For example, an unchecked "联房" item plus one checked ordinary
        /// item gives true.
        /// </summary>
        private void CheckAll()
        {
            if (_TobeAddRoomList.Count == 0)        // 检验个数
            {
                IsAllChecked = false;       // 检验结果
            }
            else
            {
                IsAllChecked = true;
            }
            foreach (var item in _TobeAddRoomList)      // 遍历
            {
                if (item._UOrderRela.GroupMarkName != "联房")       // 联房判断
                {
                    if (!item._IsChecked)       // 选中判断
                    {
                        IsAllChecked = false;       // 全选
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 保存联房状态
        /// </summary>
        public string _RelaCode
        {
            get { return _relacode; }
            set { _relacode = value; RaisePropertyChanged("_RelaCode"); }
        }
        /// <summary>
        /// 最大状态Model
        /// </summary>
        public RoomMaxStateModel _MaxStateModel
        {
            get { return _maxstatemodel; }
            set { _maxstatemodel = value; RaisePropertyChanged("_MaxStateModel"); }
        }
        /// <summary>
        /// 已设置联房房间的房间对象集合
        /// </summary>
        public ObservableCollection<ProlongLivedModel> _uOrderList
        {
            // Lazily creates an empty collection so callers such as SaveAllianceRoom can enumerate
            // it without a null check.
            get
            {
                if (_uorderlist == null)
                {
                    _uorderlist = new ObservableCollection<ProlongLivedModel>();        // 初始化集合
                }
                return _uorderlist;
            }
            set { _uorderlist = value; RaisePropertyChanged("_uOrderList"); }
        }
        /// <summary>
        /// 选中项
        /// </summary>
        public ProlongLivedModel _SelectUOrderItem
        {
            get { return _selectuorderitem; }
            set { _selectuorderitem = value; RaisePropertyChanged("_SelectUOrderItem"); }
        }
        /// <summary>
        /// 选中加入联房选项列表
        /// </summary>
        public ObservableCollection<ProlongLivedModel> _TobeAddRoomList
        {
            get { return _tobeaddroomlist; }
            set { _tobeaddroomlist = value; RaisePropertyChanged("_TobeAddRoomList"); }
        }
        /// <summary>
        /// 点选联房项
        /// </summary>
        public ObservableCollection<ProlongLivedModel> SelectedInAllianceItems
        {
            get { return _SelectedInAllianceItems; }
            set { _SelectedInAllianceItems = value; RaisePropertyChanged("SelectedInAllianceItems"); }
        }
        /// <summary>
        /// 选中的联房
        /// </summary>
        public ProlongLivedModel _SelectTobeAddRoomItem
        {
            get { return _selecttobeaddroomitem; }
            set { _selecttobeaddroomitem = value; RaisePropertyChanged("_SelectTobeAddRoomItem"); }
        }
        /// <summary>
        /// 选择房间
        /// </summary>
        public ObservableCollection<RoomClient> SelectRoomClientObc
        {
            // Lazily creates an empty collection on first read and stores it so later reads return
            // the same instance.
            get { return _selectRoomClientObc ?? (_selectRoomClientObc = new ObservableCollection<RoomClient>()); }
            set
            {
                _selectRoomClientObc = value;
                RaisePropertyChanged("SelectRoomClientObc");
            }
        }
    }
}
