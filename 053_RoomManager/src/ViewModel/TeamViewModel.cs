/*
 * Backs a dialog that edits which rooms belong to a team: single rooms or whole other teams can be
 * merged in, and current team rooms can be moved out. The constructor loads the team's orders and
 * counts through the relation code of the passed room state. The room and team pickers turn what
 * the user chose into ProlongLivedModel entries, which go into AddedRoomList and
 * SelectedInTeamItems. The remove, select-all and single-select commands keep those two lists and
 * IsAllChecked in step, with CheckAll recomputing the flag. ExecOK sends the chosen order numbers
 * to SaveTeamMerge and, on success, writes anomaly and check-in log records. It then refreshes
 * room states and sends the close message to TeamWindow, which is the same message the cancel
 * command sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common.ViewModelBase;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Client.Services;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using RoomManager.ChildWindow;
using RoomManager.Bussiness;
using Model;
using CheckIn.ViewModel;
using CheckIn.ChildWindow;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Shared.Utils;
using DestineManagement.ViewModel;
using Common.Event;
using Common;
using GalaSoft.MvvmLight.Messaging;

namespace RoomManager.ViewModel
{
    public class TeamViewModel : BaseViewModel
    {
        /// <summary>
        /// Its _rela_code identifies the team being edited, and its _room_code goes to the room
        /// picker and onto every anomaly record.
        /// </summary>
        private RoomMaxStateModel _maxStateModel;

        /// <summary>
        /// Overwritten by each confirmed team pick and null until the first one, so SaveTeamMerge
        /// receives only the most recently picked team's relation code.
        /// </summary>
        private string selectTeamRelaCode;//选择要合并的团队

        private AccountsOrder _SelectedOutTeamItem;
        //团队列表选中项
        public AccountsOrder SelectedOutTeamItem
        {
            get
            {
                return _SelectedOutTeamItem;
            }
            set
            {
                _SelectedOutTeamItem = value;
                this.RaisePropertyChanged("SelectedOutTeamItem");
            }
        }

        /// <summary>
        /// ExecOK reads this to build the order, room code and room number lists for leaving rooms;
        /// no method in this class adds to it, so it is filled through binding.
        /// </summary>
        private ObservableCollection<AccountsOrder> _SelectedOutTeamItems = new ObservableCollection<AccountsOrder>();

        //团队选中集合
        public ObservableCollection<AccountsOrder> SelectedOutTeamItems
        {
            get
            {
                return _SelectedOutTeamItems;
            }
            set
            {
                _SelectedOutTeamItems = value;
                this.RaisePropertyChanged("SelectedOutTeamItems");
            }
        }

        private ProlongLivedModel _SelectedInTeamItem;
        //待并入选中项
        public ProlongLivedModel SelectedInTeamItem
        {
            get
            {
                return _SelectedInTeamItem;
            }
            set
            {
                _SelectedInTeamItem = value;
                this.RaisePropertyChanged("SelectedInTeamItem");
            }
        }

        /// <summary>
        /// The checked subset of AddedRoomList; ExecOK merges exactly these entries, and the add,
        /// remove and select commands must keep both collections in step.
        /// </summary>
        private ObservableCollection<ProlongLivedModel> _SelectedInTeamItems = new ObservableCollection<ProlongLivedModel>();

        //待并入选中集合
        public ObservableCollection<ProlongLivedModel> SelectedInTeamItems
        {
            get
            {
                return _SelectedInTeamItems;
            }
            set
            {
                _SelectedInTeamItems = value;
                this.RaisePropertyChanged("SelectedInTeamItems");
            }
        }

        /// <summary>
        /// Counted once in Init as the non-main relations whose InState is "4"; it is not recounted
        /// when rooms move.
        /// </summary>
        private int _OutCount;
        //团队间退房上限
        public int OutCount
        {
            get
            {
                return _OutCount;
            }
            set
            {
                _OutCount = value;
                this.RaisePropertyChanged("OutCount");
            }
        }

        private int _LiveCount;
        //团队剩余房
        public int LiveCount
        {
            get
            {
                return _LiveCount;
            }
            set
            {
                _LiveCount = value;
                this.RaisePropertyChanged("LiveCount");
            }
        }

        /// <summary>
        /// Set once in Init as TeamRoomList.Count plus OutCount, so moving rooms out later does not
        /// change it.
        /// </summary>
        private int _AllCount;
        //团队总房
        public int AllCount
        {
            get
            {
                return _AllCount;
            }
            set
            {
                _AllCount = value;
                this.RaisePropertyChanged("AllCount");
            }
        }

        private string _GroupName;
        //团队姓名
        public string GroupName
        {
            get
            {
                return _GroupName;
            }
            set
            {
                _GroupName = value;
                this.RaisePropertyChanged("GroupName");
            }
        }

        private ObservableCollection<AccountsOrder> _TeamRoomList;
        //团队列表（出现）
        public ObservableCollection<AccountsOrder> TeamRoomList
        {
            get
            {
                return _TeamRoomList;
            }
            set
            {
                _TeamRoomList = value;
                this.RaisePropertyChanged("TeamRoomList");
            }
        }

        /// <summary>
        /// Receives each order that DelTeamItemCommand removes from TeamRoomList.
        /// </summary>
        private ObservableCollection<AccountsOrder> _QuitTeamList = new ObservableCollection<AccountsOrder>();
        //退出团队
        public ObservableCollection<AccountsOrder> QuitTeamList
        {
            get
            {
                return _QuitTeamList;
            }
            set
            {
                _QuitTeamList = value;
                this.RaisePropertyChanged("QuitTeamList");
            }
        }

        /// <summary>
        /// Candidate rooms to merge in, from either picker; entries are kept unique by
        /// _UOrderRela.Id, so picking the same room or team twice adds nothing.
        /// </summary>
        private ObservableCollection<ProlongLivedModel> _AddedRoomList = new ObservableCollection<ProlongLivedModel>();
        //加入团队
        public ObservableCollection<ProlongLivedModel> AddedRoomList
        {
            get
            {
                return _AddedRoomList;
            }
            set
            {
                _AddedRoomList = value;
                this.RaisePropertyChanged("AddedRoomList");
            }
        }
        //团队窗口
        public TeamViewModel(RoomMaxStateModel maxStateModel)
        {
            _maxStateModel = maxStateModel;
            // Loading runs inside the constructor, so the service queries happen before the window
            // can show anything.
            Init();
        }


        //加载团队信息
        private void Init()
        {
            //团队订单关系
            ObservableCollection<TUOrderRela> teamRelaList = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { RelaCode = _maxStateModel._rela_code });

            // Only used to count team-level checkouts; relations whose MainMark is "1" are left
            // out.
            IEnumerable<TUOrderRela> relaListO = teamRelaList.Where(p => p.MainMark != "1");

            //团队订单关系房间列表
            ObservableCollection<AccountsOrder> relaListN = ServiceConnect.UserConnect.QueryUOrder(new TUOrder() { RelaCode = _maxStateModel._rela_code });

            // The name comes from the first order, so an empty query result throws here; the team
            // must have at least one order for the dialog to open.
            GroupName = relaListN[0].GroupName;
            //过滤掉会议房
            TeamRoomList = relaListN.Where(m => m.IsMeeting != 1).ToObservableCollection();
            //团队间退房
            OutCount = relaListO.Count(p => p.InState == "4");
            //总间夜
            AllCount = TeamRoomList.Count + OutCount;
        }

        /// <summary>
        /// 选择房间命名
        /// </summary>
        public DelegateCommand ChooseRoomCommand
        {
            get { return new DelegateCommand(ExecChooseRoom, CanExecChooseRoom); }
        }
        /// <summary>
        /// 选择房间命令
        /// </summary>
        private void ExecChooseRoom()
        {
            // Opens the room picker with these flags and the current room code passed as they are;
            // the empty second argument is passed unchanged.
            SelectRoom selectRoom = new CheckIn.ChildWindow.SelectRoom(new SelectRoomPar { SelectBoxType = true, SelectRoomType = "2", IsLF = false, IsTeam = false, RoomCode = _maxStateModel._room_code }, "");
            //打开选择房间窗口
            selectRoom.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the picker closes, so the picker's view model holds the
            // final selection when it is read on the next line.
            selectRoom.ShowDialog();
            ObservableCollection<RoomClient> SelectRoomClientObc = (selectRoom.DataContext as SelectRoomViewModel).SelectRoomClientObc;

            if (SelectRoomClientObc != null && SelectRoomClientObc.Count > 0)
            {
                AddTobeAllianceRoom(SelectRoomClientObc);
            }

            // Runs even when nothing was picked, so IsAllChecked always matches the current list.
            CheckAll();
        }

        /// <summary>
        /// 选择房间检查状态
        /// </summary>
        /// <returns></returns>
        private bool CanExecChooseRoom()
        {
            return true;
        }
        /// <summary>
        /// 选择团队命令
        /// </summary>
        public DelegateCommand ChooseTeamCommand
        {
            get { return new DelegateCommand(ExecChooseTeam, CanExecChooseTeam); }
        }

        private void ExecChooseTeam()
        {
            SelectTeam m_SelectTeam = new SelectTeam(_maxStateModel._rela_code);
            m_SelectTeam.ShowDialog();
            // Only a State of 1 on the picker's view model loads the team; any other value leaves
            // all lists and selectTeamRelaCode unchanged.
            if (m_SelectTeam._vm.State == 1)
            {
                string relaCode = m_SelectTeam._vm.SelectTeamItem.RelaCode;
                selectTeamRelaCode = relaCode;

                TUOrderRela para = new TUOrderRela();
                para.RelaCode = relaCode;

                // Loads every relation row of the picked team; rows whose RelaCode equals their
                // own OrderNo are skipped and never become merge candidates.
                foreach (OrderRelaModel item in ServiceConnect.UserConnect.QueryUOrderRelaPage(para, null).List)
                {
                    if (item.RelaCode == item.OrderNo)
                    {
                        continue;
                    }
                    // Team-sourced entries start checked and with IsEnabled false; SelectAll never
                    // unchecks entries whose GroupMarkName is "团队", and DelItemCommand removes
                    // them together by RelaCode.
                    ProlongLivedModel livedItem = new ProlongLivedModel { _IsChecked = true, _UOrderRela = item, IsEnabled = false };
                    //判断此房间是否已经添加
                    if (AddedRoomList.FirstOrDefault(x => x._UOrderRela.Id == livedItem._UOrderRela.Id) == null)
                    {
                        AddedRoomList.Add(livedItem);
                        SelectedInTeamItems.Add(livedItem);
                    }
                }

                CheckAll();
            }
        }

        private bool CanExecChooseTeam()
        {
            return true;
        }

        /// <summary>
        /// 确定命名
        /// </summary>
        public DelegateCommand OKCommand
        {
            get { return new DelegateCommand(ExecOK, CanExecOK); }
        }

        private void ExecOK()
        {
            // Parallel lists: the order numbers go to SaveTeamMerge, the room codes drive the room
            // state refresh, and the room numbers appear in the anomaly remarks.
            List<string> inTeamOrderNoList = new List<string>();
            List<string> outTeamOrderNoList = new List<string>();
            List<string> inTeamRoomCodeList = new List<string>();
            List<string> outTeamRoomCodeList = new List<string>();
            List<string> inTeamRoomNoList = new List<string>();
            List<string> outTeamRoomNoList = new List<string>();

            //退出的房
            SelectedOutTeamItems.ToList().ForEach(i =>
            {
                outTeamOrderNoList.Add(i.OrderNo);
                outTeamRoomCodeList.Add(i.RoomCode);
                outTeamRoomNoList.Add(i.RoomNo);
            });

            List<string> teamList = new List<string>();
            // Entries with GroupMark "2" are described by a deduplicated "GroupName(RelaCode)"
            // label instead of a room number. For example, three rooms from team A with code T1
            // yield one label "A(T1)" but three order numbers.
            SelectedInTeamItems.ToList().ForEach(i =>
            {
                inTeamOrderNoList.Add(i._UOrderRela.OrderNo);
                inTeamRoomCodeList.Add(i._UOrderRela.UOrder.RoomCode);
                if (i._UOrderRela.GroupMark == "2")
                {
                    string team = i._UOrderRela.UOrder.GroupName + "(" + i._UOrderRela.RelaCode + ")";
                    if (!teamList.Contains(team))
                    {
                        teamList.Add(team);
                    }
                }
                else
                {
                    inTeamRoomNoList.Add(i._UOrderRela.UOrder.RoomNo);
                }
            });
            // Stops before any service call when there is nothing to add or remove; the window
            // stays open so the user can choose again.
            if (inTeamOrderNoList.Count == 0 && outTeamOrderNoList.Count == 0)
            {
                //不做任何改变
                CustomShowMessage.ShowMessage.Invoke(this, new EventHandlerArgs { Message = "至少选择一间加入团队房间或者移除一间退出团队房间" });
                return;
            }

            // Looks up the team being edited; its TeamName and RelaCode form the label used in
            // every remark below.
            TUTeam team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = _maxStateModel._rela_code }).FirstOrDefault();

            string msg = ServiceConnect.UserConnect.SaveTeamMerge(team, inTeamOrderNoList, outTeamOrderNoList, selectTeamRelaCode);

            // Records are written only when the returned text equals Constants.SUCCESS exactly;
            // any other text shows the failure message.
            if (msg.Equals(Constants.SUCCESS))
            {
                CustomShowMessage.ShowMessage.Invoke(this, new EventHandlerArgs { Message = "操作成功！" });

                //保存异动表
                //团队名(团队号)
                string teamName = team.TeamName + "(" + team.RelaCode + ")";

                if (teamList.Count > 0)
                {
                    // Example: labels "A(T1)" and "B(T2)" merged into team C with code T3 give
                    // "合并团队A(T1),B(T2)到C(T3)".
                    string remark = "合并团队" + string.Join(",", teamList) + "到" + teamName;
                    SaveRAnomaly(remark);

                    //操作历史
                    string remark2 = "合并团队：合并" + string.Join(",", teamList) + "到" + teamName;
                    // This log is written only for team merges and is keyed by the team's relation
                    // code in the OrderNo field, not by a single order.
                    ServiceConnect.UserConnect.SaveUCheckInLog(new TUCheckInLog
                    {
                        HotelCode = User.GetUser().HotelCode,
                        Ip = User.GetUser().Ip,
                        OrderNo = _maxStateModel._rela_code,
                        BusinessType = "Y3-7",
                        BusinessDetail = remark2,
                        Bigbusinesstype = "Y3",
                        CreateTime = DateTime.Now,
                        Creater = User.GetUser().Name
                    });
                }
                // Rooms that joined individually get one combined remark; rooms that came with a
                // whole team are already covered by the merge remark.
                if (inTeamRoomNoList.Count > 0)
                {
                    string remark = "房间：" + string.Join(",", inTeamRoomNoList) + "加入团队；团队：" + teamName;
                    SaveRAnomaly(remark);
                }
                if (outTeamRoomNoList.Count > 0)
                {
                    string remark = "房间：" + string.Join(",", outTeamRoomNoList) + "退出团队；团队：" + teamName;
                    SaveRAnomaly(remark);
                }



            }
            else
            {
                CustomShowMessage.ShowMessage.Invoke(this, new EventHandlerArgs { Message = "操作失败！" });
            }

            //刷新roomMap
            if (inTeamRoomCodeList.Count > 0)
            {
                // The refresh and the close message below run whether the save succeeded or
                // failed.
                MessageEx.RefreshRoomStateEx(inTeamRoomCodeList);
            }
            if (outTeamRoomCodeList.Count > 0)
            {
                MessageEx.RefreshRoomStateEx(outTeamRoomCodeList);
            }

            //关闭此窗口
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage, TeamWindow>(new GalaSoft.MvvmLight.Messaging.NotificationMessage("关闭TeamWindow窗口"));
        }

        //保存房态修改异动
        private void SaveRAnomaly(string remark)
        {
            // Caps the remark at 500 characters, so a 620-character list of rooms is stored as its
            // first 500 characters.
            if (remark.Length > 500)
            {
                remark = remark.Substring(0, 500);
            }
            // Every record is filed under the room that opened the dialog, not under each room
            // that joined or left.
            ServiceConnect.RoomConnect.SaveRAnomaly(new TRAnomaly
            {
                RoomCode = _maxStateModel._room_code,
                AnomalyTypeCode = "YD-TD",
                Employee = User.GetUser().Name,
                Remark = remark
            }, null);
        }

        private bool CanExecOK()
        {
            return true;
        }

        /// <summary>
        /// 取消命名
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return new DelegateCommand(ExecCancel, CanExecCancel); }
        }

        /// <summary>
        /// 取消命名
        /// </summary>
        private void ExecCancel()
        {
            //关闭此窗口
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage, TeamWindow>(new GalaSoft.MvvmLight.Messaging.NotificationMessage("关闭TeamWindow窗口"));
        }

        private bool CanExecCancel()
        {
            return true;
        }

        /// <summary>
        /// 移除待并入项命令
        /// </summary>
        public DelegateCommand<object> DelItemCommand
        {
            get { return new DelegateCommand<object>(ExecDelItem, CanExecDelItem); }
        }

        private void ExecDelItem(object o)
        {
            // The parameter must be an OrderRelaModel; anything else leaves relaModel null, and
            // the next line throws.
            OrderRelaModel relaModel = o as OrderRelaModel;
            // For a team entry, all entries sharing its RelaCode are removed together.
            if (relaModel.GroupMarkName == "团队")
            {
                // The matches are collected first because removing from AddedRoomList while
                // enumerating it would throw InvalidOperationException.
                List<ProlongLivedModel> tempList = new List<ProlongLivedModel>();
                foreach (ProlongLivedModel item in AddedRoomList)
                {
                    if (item._UOrderRela.RelaCode == relaModel.RelaCode)
                    {
                        tempList.Add(item);
                    }
                }
                foreach (ProlongLivedModel item in tempList)
                {
                    AddedRoomList.Remove(item);
                    SelectedInTeamItems.Remove(item);
                }
            }
            else
            {
                // Single rooms are matched by RoomNumber, and only the first match is removed.
                // When nothing matches, both Remove calls get null and return false without
                // changing anything.
                string roomNo = relaModel.RoomNumber;
                SelectedInTeamItems.Remove(AddedRoomList.FirstOrDefault(x => x._UOrderRela.RoomNumber == roomNo));
                AddedRoomList.Remove(AddedRoomList.FirstOrDefault(x => x._UOrderRela.RoomNumber == roomNo));
            }

            CheckAll();
        }

        private bool CanExecDelItem(object o)
        {
            return true;
        }

        /// <summary>
        /// 移出团队房间命令
        /// </summary>
        public DelegateCommand<object> DelTeamItemCommand
        {
            get { return new DelegateCommand<object>(ExecDelTeamItem, CanExecDelTeamItem); }
        }

        private void ExecDelTeamItem(object o)
        {
            // Moves the order from the team list to the quit list; OutCount and AllCount stay as
            // Init set them.
            AccountsOrder orderItem = o as AccountsOrder;
            TeamRoomList.Remove(orderItem);
            QuitTeamList.Add(orderItem);
        }

        private bool CanExecDelTeamItem(object o)
        {
            return true;
        }

        /// <summary>
        /// 并入联盟房间
        /// </summary>
        /// <param name="_roomlist"></param>
        public void AddTobeAllianceRoom(ObservableCollection<CheckIn.ViewModel.RoomClient> _roomlist)
        {
            if (_roomlist != null)
            {

                // For each picked room, the first order found for its room number and that order's
                // first relation are used. A room with no order or no relation is skipped without
                // a message.
                foreach (RoomClient room in _roomlist)
                {
                    ObservableCollection<TUOrder> uOrderList = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { RoomNo = room.Room.RoomNo });
                    if (uOrderList != null && uOrderList.Count >= 1)
                    {
                        //根据uOrder.OrderNo获取关系表TUOrderRela
                        ObservableCollection<OrderRelaModel> orderRelaList = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela { OrderNo = uOrderList.First().OrderNo }, null).List;
                        if (orderRelaList != null && orderRelaList.Count >= 1)
                        {
                            // Unlike team-sourced entries, these keep their default IsEnabled, so
                            // they can be unchecked one at a time.
                            ProlongLivedModel livedItem = new ProlongLivedModel { _IsChecked = true, _UOrderRela = orderRelaList.First() };
                            //判断此房间是否已经添加
                            if (AddedRoomList.FirstOrDefault(x => x._UOrderRela.Id == livedItem._UOrderRela.Id) == null)
                            {
                                AddedRoomList.Add(livedItem);
                                SelectedInTeamItems.Add(livedItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 退房列表全部选中
        /// </summary>
        public DelegateCommand<object> SelectAllCommand
        {
            get { return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll); }
        }

        private bool CanExecSelectAll(object o)
        {
            return true;
        }

        private bool _IsAllChecked;
        public bool IsAllChecked
        {
            get
            {
                return _IsAllChecked;
            }
            set
            {
                _IsAllChecked = value;
                this.RaisePropertyChanged("IsAllChecked");
            }
        }

        private void ExecSelectAll(object o)
        {
            // A null parameter converts to false, and the string "True" converts to true.
            bool result = Convert.ToBoolean(o);
            foreach (ProlongLivedModel item in AddedRoomList)
            {
                // Because IsAllChecked is set inside the loop, an empty AddedRoomList leaves the
                // flag as it was.
                IsAllChecked = result;
                if (item._UOrderRela.GroupMarkName != "团队")
                    item._IsChecked = result;
            }
            // Checking everything rebuilds the selection from the whole list, team entries
            // included. Unchecking removes only non-team entries, so team entries stay selected
            // and merged.
            if (result)
            {
                SelectedInTeamItems.Clear();
                foreach (ProlongLivedModel item in AddedRoomList)
                {
                    SelectedInTeamItems.Add(item);
                }
            }
            else
            {
                foreach (ProlongLivedModel item in AddedRoomList)
                {
                    if (item._UOrderRela.GroupMarkName != "团队")
                        SelectedInTeamItems.Remove(item);
                }
            }

        }

        /// <summary>
        /// 退房列表单个选中
        /// </summary>
        public DelegateCommand<object> SelectItemCommand
        {
            get { return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem); }
        }

        private bool CanExecSelectItem(object o)
        {
            return true;
        }

        private void ExecSelectItem(object o)
        {
            // The item's _IsChecked is read as its new state. Checking appends without testing for
            // duplicates, and IsAllChecked becomes true only if every entry is checked, team
            // entries included.
            ProlongLivedModel item = o as ProlongLivedModel;
            if (item._IsChecked)
            {
                SelectedInTeamItems.Add(item);
                IsAllChecked = true;
                foreach (ProlongLivedModel rr in AddedRoomList)
                {
                    if (!rr._IsChecked)
                    {
                        IsAllChecked = false;
                        break;
                    }
                }
            }
            else
            {
                // Unchecking any single entry always clears the select-all flag.
                SelectedInTeamItems.Remove(item);
                IsAllChecked = false;
            }
        }

        //检查全选
        private void CheckAll()
        {
            // An empty list is never "all checked". Otherwise the flag stays true unless a
            // non-team entry is unchecked: two rooms with one unchecked give false, while a list
            // holding only team entries gives true.
            if (AddedRoomList.Count == 0)
            {
                IsAllChecked = false;
            }
            else
            {
                IsAllChecked = true;
            }
            foreach (ProlongLivedModel item in AddedRoomList)
            {
                if (item._UOrderRela.GroupMarkName != "团队" && !item._IsChecked)
                {
                    IsAllChecked = false;
                    break;
                }
            }

        }
    }
}
