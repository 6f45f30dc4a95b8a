/*
 * Backs the room and door-lock maintenance screen. It loads buildings and floors from the room
 * service into a tree under a hotel root node, lists the rooms that belong to the selected tree
 * node, and edits rooms, their lock settings and the building/floor tree. These edits go through
 * commands that open modal dialogs or call the service directly. Refresh is the central reload: it
 * rebuilds BuildingCategoryList, TreeViewNodes (the same collection as outputList), TrRoomList and
 * LockRoomList, and most handlers call it or a per-node query after a change. Tree edits are
 * tracked through node flags: IsVisibility marks a node in edit mode and IsAddFlag marks one that
 * is not saved yet. An Excel import creates any missing buildings, floors and room types before it
 * saves each room.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using ALMERO.Common.Utils;
using System.Linq;
using Common;
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Windows;
using MELREVIO.Client.Services;
using RoomManager.View;
using RoomManager.Bussiness;
using System.Windows.Input;
using System.Windows.Controls;
using Common.Utils;
using Model;
using static Common.Event.CustomShowMessage;
using Common.ShowWindow;
namespace RoomManager.ViewModel
{
    /// <summary>
    /// 房间|门锁维护
    /// BuildingCategoryList 楼栋类集合
    /// TrRoomList 房间的集合
    /// SelectRoomItem 选择房间的对象
    /// _SelectRoomTVItem 树菜单中选择对象
    /// </summary>
    public class RoomAndLockViewModel : BaseViewModel
    {
        /// <summary>
        /// DI注入  统一接口生成对象的容器
        /// </summary>
        IUnityContainer _unity;

        /// <summary>
        /// DI注入
        /// </summary>
        IRegionManager _region;
        /// <summary>
        /// 创建次数计数
        /// </summary>
        static int count = 0;
        //excel导入是否成功
        private bool isImportOk;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="unity"></param>
        /// <param name="region"></param>
        public RoomAndLockViewModel(IUnityContainer unity, IRegionManager region)
        {
            // The constructor ends with Refresh, so the service must be reachable and the current
            // user must be set when this view model is resolved. Bind also needs a hotel record
            // for the user's HotelCode.
            DisPlayName = "房间|门锁维护";
            //统一生成对象的容器
            _unity = unity;
            _region = region;
            // count is static, so all instances share it. The region registration runs only when
            // count is 1, which is the first construction in the process. Counts above 3 are reset
            // to 2, so the sequence goes 1, 2, 3, then 4 becomes 2, 3, 4 becomes 2 again. It never
            // returns to 1, so the registration is not repeated and the counter stays small.
            count++;
            //创建房间
            if (count == 1)
            {
                //为页面赋值
                _region.RegisterViewWithRegion("AddRoomView", () => { return _unity.Resolve<AddRoomViewModel>("AddRoomViewModel"); });
            }
            else if (count > 3)
            {
                count = 2;
            }

            //刷新
            Refresh();
        }



        /*excel添加房间信息*/
        public bool ImportExcelToRoom(String excelFilePath)
        {
            // Used for every price and for the first deposit of the room types that the import has
            // to create.
            int defaultMoney = 100;
            bool result = true;
            // The Excel read happens before the try block. An exception from it reaches the caller
            // directly and leaves IsImportOk untouched.
            DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(excelFilePath);
            try
            {
                if (dt.Rows.Count > 0)
                {
                    // Each row is one room. Columns are read by their header text, so a header
                    // missing from the sheet makes the DataRow indexer throw. The outer catch then
                    // gives a false result for the whole import, and rooms saved from earlier rows
                    // stay saved.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        TRRoom room = new TRRoom();
                        TRRoomType rootmodel = new TRRoomType();
                        // Buildings are matched by title among the top-level nodes (ParentCode
                        // "0") of the current user's hotel. The lookup runs again for every row,
                        // so a building created for an earlier row is found for later rows and is
                        // not created twice.
                        ObservableCollection<BuildingCategory> build = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding() { Title = dt.Rows[i]["楼栋"].ToString(), ParentCode = "0", HotelCode = ((THUser)User.GetUser()).HotelCode });
                        if (build.Count <= 0)  //判断楼栋是否存在，如果不存在则为楼栋赋值
                        {
                            // A new building takes its code from an RLD serial number and hangs
                            // directly under the hotel root.
                            TRBuilding t1 = new TRBuilding()
                            {
                                Code = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RLD),
                                Title = dt.Rows[i]["楼栋"].ToString(),
                                HotelCode = ((THUser)User.GetUser()).HotelCode,
                                IsChanged = false,
                                IsDeleted = false,
                                ParentCode = "0"
                            };

                            // t1.Code is assigned before the save. It is the value used both as
                            // the room's building and as the parent code in the floor search
                            // below.
                            ServiceConnect.RoomConnect.UpdateorAddRBuilding(t1);
                            room.Building = t1.Code; //为房间表中的building楼栋赋值
                            //查询楼层
                            ObservableCollection<BuildingCategory> floor = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding() { Title = dt.Rows[i]["楼层"].ToString(), HotelCode = ((THUser)User.GetUser()).HotelCode, ParentCode = t1.Code});
                            // Floors are matched by title only under this building, so two
                            // buildings can each have a floor with the same title.
                            if (floor.Count <= 0)
                            {
                                TRBuilding t2 = new TRBuilding()
                                {
                                    Code = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RLD),
                                    Title = dt.Rows[i]["楼层"].ToString(),
                                    HotelCode = ((THUser)User.GetUser()).HotelCode,
                                    IsChanged = false,
                                    IsDeleted = false,
                                    ParentCode = t1.Code
                                };
                                ServiceConnect.RoomConnect.UpdateorAddRBuilding(t2);
                                room.Floor = t2.Code; //为房间表中的floor楼层赋值
                            }
                            else
                            {
                                // When several floors share the title, the first one returned is
                                // used. The same applies to buildings below.
                                room.Floor = floor.First().Code; //为房间表中的floor楼层赋值
                            }
                        }
                        else //如果楼栋存在
                        {
                            room.Building = build.First().Code; //为房间表中的building楼栋赋值
                            //查询楼层
                            ObservableCollection<BuildingCategory> floor = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding() { Title = dt.Rows[i]["楼层"].ToString(), HotelCode = ((THUser)User.GetUser()).HotelCode, ParentCode = build.First().Code});
                            if (floor.Count <= 0)
                            {
                                TRBuilding t2 = new TRBuilding()
                                {
                                    Code = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RLD),
                                    Title = dt.Rows[i]["楼层"].ToString(),
                                    HotelCode = ((THUser)User.GetUser()).HotelCode,
                                    IsChanged = false,
                                    IsDeleted = false,
                                    ParentCode = build.First().Code
                                };
                                ServiceConnect.RoomConnect.UpdateorAddRBuilding(t2);
                                room.Floor = t2.Code; //为房间表中的floor楼层赋值
                            }
                            else
                            {
                                room.Floor = floor.First().Code; //为房间表中的floor楼层赋值
                            }
                        }
                        
                        // Through ToString, a DBNull cell gives an empty string.
                        room.RoomNo = dt.Rows[i]["房号"] == null ? "" : dt.Rows[i]["房号"].ToString();
                        //查询房型
                        TRRoomType[] roomtype = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() { RoomTypeTitle = dt.Rows[i]["房型"] == null ? "" : dt.Rows[i]["房型"].ToString(), HotelCode = ((THUser)User.GetUser()).HotelCode, IsDisable=null});
                        // Room types are matched by title within the user's hotel. IsDisable is
                        // left null in the query, so disabled types can be returned and are
                        // handled just below.
                        if (roomtype.Count() > 0)
                        {
                            // A matching room type with IsDisable 1 skips the whole row, so no
                            // room is saved for it and result is not changed. Any building or
                            // floor already created for this row stays in place.
                            if (roomtype.First().IsDisable == 1)
                                continue;
                            room.RoomTypeCode = roomtype.First().RoomTypeCode;
                            //已存
                        }
                        else
                        {
                            rootmodel.RoomTypeTitle = dt.Rows[i]["房型"] == null ? "" : dt.Rows[i]["房型"].ToString();
                            // A room type that does not exist yet is created with an RFX serial
                            // number, 2 guests and all prices set to defaultMoney. The room is pointed at it
                            // before the type is saved.
                            rootmodel.RoomTypeCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RFX);
                            rootmodel.AgreementPrice = defaultMoney;
                            rootmodel.CheckInNum = 2;
                            rootmodel.FirstDeposit = defaultMoney;
                            rootmodel.HotelCode = ((THUser)User.GetUser()).HotelCode;
                            rootmodel.HoursPrice = defaultMoney;
                            rootmodel.IndividualPrice = defaultMoney;
                            rootmodel.MarketPrice = defaultMoney;
                            rootmodel.MediationPrice = defaultMoney;
                            rootmodel.MembersPrice = defaultMoney;
                            room.RoomTypeCode = rootmodel.RoomTypeCode;
                            ServiceConnect.RoomConnect.UpdateorAddRRoomType(rootmodel);
                        }
                        // Text fields take the cell text as is, so an empty cell stores an empty
                        // string.
                        room.TelExt = dt.Rows[i]["电话分机"] == null ? "" : dt.Rows[i]["电话分机"].ToString();
                        room.OutsideLine = dt.Rows[i]["电话外线"] == null ? "" : dt.Rows[i]["电话外线"].ToString();
                        room.Toward = dt.Rows[i]["朝向"] == null ? "" : dt.Rows[i]["朝向"].ToString();

                        // Each yes/no flag is set only when its cell has text, so empty cells keep
                        // the TRRoom default. The text must convert to a 16-bit integer; for
                        // example, "1" gives 1. A word in the cell makes Convert.ToInt16 throw,
                        // and that ends the whole import through the outer catch.
                        if (!string.IsNullOrEmpty(dt.Rows[i]["是否无烟房"].ToString()))
                            room.Smokeless = Convert.ToInt16(dt.Rows[i]["是否无烟房"]);
                        if (!string.IsNullOrEmpty(dt.Rows[i]["是否靠马路"].ToString()))
                            room.Road = Convert.ToInt16(dt.Rows[i]["是否靠马路"]);
                        if (!string.IsNullOrEmpty(dt.Rows[i]["是否有窗"].ToString()))
                            room.Window = Convert.ToInt16(dt.Rows[i]["是否有窗"]);
                        if (!string.IsNullOrEmpty(dt.Rows[i]["是否发布"].ToString()))
                            room.Publish = Convert.ToInt16(dt.Rows[i]["是否发布"]);
                        if (!string.IsNullOrEmpty(dt.Rows[i]["是否西晒"].ToString()))
                            room.WesternExposure = Convert.ToInt16(dt.Rows[i]["是否西晒"]);
                        if (!string.IsNullOrEmpty(dt.Rows[i]["是否顶楼"].ToString()))
                            room.TopFloor = Convert.ToInt16(dt.Rows[i]["是否顶楼"]);


                        // Every imported row gets a fresh RFJ serial room code and the VC state
                        // code. Nothing here looks for an existing room with the same RoomNo
                        // before saving.
                        room.RoomCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RFJ);
                        room.RoomStateCode = Constants.VC;
                        // A failure while saving one room does not stop the import, which goes on
                        // with the next row. IsImportOk and the result then end up false.
                        try
                        {
                            // A returned code other than SUCCESS only moves on to the next row and
                            // leaves result as it was.
                            if (ServiceConnect.RoomConnect.UpdateorAddRRoom(room) != Constants.SUCCESS)
                            {
                                continue;
                            }
                        }
                        catch
                        {
                            result = false;
                        }
                    }
                }
                // This is reached even when every row was skipped or failed to save. It is false
                // when saving a room threw.
                IsImportOk = result;
            }
            catch (Exception)
            {
                // Any exception outside the per-room save stops the loop at that row. This covers
                // service lookups, missing columns and bad flag values.
                IsImportOk = false; result = false;
            }
            return result;
        }

        /// <summary>
        /// Raises change notification for the import outcome. ImportExcelToRoom sets it at the end
        /// of every run that gets past the Excel read.
        /// </summary>
        public bool IsImportOk
        {
            get { return isImportOk; }
            set { isImportOk = value; RaisePropertyChanged("IsImportOk"); }
        }
        /// <summary>
        /// 房间|门锁维护页面上更改是否发布
        /// </summary>
        public ICommand CheckedPublishCommand
        {
            // Each read of this property creates a new DelegateCommand, unlike the cached
            // RelayCommand properties below. The same holds for every other DelegateCommand
            // property in this class.
            get { return new DelegateCommand<RoomModel>(CheckedPublishHandle); }
        }
        /// <summary>
        /// 添加房间命令
        /// </summary>
        private RelayCommand _addCommand;
        /// <summary>
        /// The command is created on first read and reused after that. The command parameter is
        /// ignored. Update and delete follow the same pattern.
        /// </summary>
        public ICommand AddRoomCommand
        {
            get
            {
                if (_addCommand == null)
                {
                    _addCommand = new RelayCommand((param) =>
                    {
                        AddHandle(); ;
                    });
                }
                return _addCommand;
            }
        }
        private RelayCommand _updateCommand;
        /// <summary>
        /// 修改房间命令
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new RelayCommand((param) =>
                    {
                        UpdateItemHandle();
                    });
                }
                return _updateCommand;
            }
        }
        RelayCommand _delCommand;
        /// <summary>
        /// 删除房间命令
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                if (_delCommand == null)
                {
                    _delCommand = new RelayCommand((param) =>
                    {
                        DelItemHandle();
                    });
                }
                return _delCommand;
            }
        }
        /// <summary>
        /// 添加房间处理
        /// </summary>
        public void AddHandle()
        {
            // The dialog is seeded with the selected tree node. ShowDialog blocks until the dialog
            // closes, and only then are that node's rooms reloaded, so rooms added in the dialog
            // show up in the list.
            AddRoomView view = new AddRoomView(_SelectRoomTVItem) { Header = "新增房间" };
            view.ShowDialog();
            if(_SelectRoomTVItem!=null)
            QueryRoomDataByChangedItem(_SelectRoomTVItem);
        }

        /// <summary>
        /// 接受接口发布进来的刷新信息
        /// </summary>
        /// <param name="sender">发布者</param>
        /// <param name="e"></param>
        private void ExcuteRefresh(object sender, Common.Event.ShowEventArgs e)
        {
            // Reloads everything, then raises the close-window notification with no argument.
            Refresh();
            OnNotfityCloseWindowEvent(null);
        }
        /// <summary>
        /// 修改房间
        /// </summary>
        public void UpdateItemHandle()
        {
            // Without a selected room, nothing happens.
            if (SelectRoomItem == null)
            {
                return;
            }
            // The same dialog type as in AddHandle is reused, but here it is built from the
            // selected RoomModel instead of a tree node.
            AddRoomView view = new AddRoomView(SelectRoomItem) { Header = "维护房间信息" };
            view.ShowDialog();
            if (_SelectRoomTVItem != null)
            QueryRoomDataByChangedItem(_SelectRoomTVItem);
        }
        /// <summary>
        /// 删除房间
        /// </summary>
        public void DelItemHandle()
        {
            // Only an explicit confirmation (true) continues. Both false and null return.
            bool? b = UMessageBox.Show(Common.Constants.TOOLTIPTITLE, Common.Constants.TOOLTIPDEL);
            if (b != true)
            {
                return;
            }
            // On SUCCESS the row is removed from TrRoomList in place, without a reload. Otherwise
            // the text returned by the service is shown as the message.
            var result = ServiceConnect.RoomConnect.DeleteRRoom(SelectRoomItem.Room);
            if (result.Equals(Constants.SUCCESS))
            {
                TrRoomList.Remove(SelectRoomItem); ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Constants.SUCCESS });
            }
            else
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = result });
            }
        }
        /// <summary>
        /// 房间|门锁维护页面是否发布事件处理
        /// </summary>
        /// <param name="_model">房间</param>
        public void CheckedPublishHandle(RoomModel _model)
        {
            // A room in state OD or OC cannot have its publish flag changed. Refresh then rebuilds
            // all lists from stored data.
            if (_model.Room.RoomStateCode == "OD" || _model.Room.RoomStateCode == "OC")
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该房已经住人不能修改发布" });
                Refresh();
                return;
            }
            // The whole Room object is saved, not just the publish flag. Only success is reported;
            // any other result produces no message.
            var result = ServiceConnect.RoomConnect.UpdateorAddRRoom(_model.Room);
            if (result.Equals(Constants.SUCCESS))
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Constants.SUCCESS });
            }
        }
        #region 门锁维护
        /// <summary>
        /// 门锁维护页面保存门锁命令
        /// </summary>
        public ICommand SaveLockCommand
        {
            get { return new DelegateCommand<RoomModel>(SaveLockHandle); }
        }
        /// <summary>
        /// 门锁维护页面清除当前门锁命令
        /// </summary>
        public ICommand DelLockItemCommand
        {
            get { return new DelegateCommand<RoomModel>(DelLockItemHandle); }
        }
        /// <summary>
        /// 门锁维护页面修改当前门锁命令
        /// </summary>
        public ICommand UpdateLockCommand
        {
            get { return new DelegateCommand<RoomModel>(UpdateLockroomHandle); }
        }
        /// <summary>
        /// 门锁维护页面批量设置门锁命令
        /// </summary>
        public ICommand AlterRLockByColCommand
        {
            get { return new DelegateCommand<RoomModel>(AlterRLockByColHandle); }
        }
        /// <summary>
        /// 批量设置门锁命令处理
        /// </summary>
        /// <param name="rm">门锁</param>
        public void AlterRLockByColHandle(RoomModel rm)
        {
            // After the batch dialog closes, the lock list is reloaded for the lock tree node that
            // is currently selected.
            AlterRoomLockByColView view = new AlterRoomLockByColView();//批量设置门锁
            view.ShowDialog();
            QueryLockRoomDataByChangedItem(_SelectLockTVItem);
        }
        /// <summary>
        /// 门锁维护页面修改当前门锁事件处理
        /// </summary>
        /// <param name="rm">门锁</param>
        public void UpdateLockroomHandle(RoomModel rm)
        {
            // The dialog edits the room passed in. The lock list is then reloaded from the service
            // for _SelectLockTVItem rather than patched locally.
            AlterRoomLockView view = new AlterRoomLockView(rm);
            view.ShowDialog();
              QueryLockRoomDataByChangedItem(_SelectLockTVItem);
        }
        /// <summary>
        /// 门锁维护页面保存门锁事件处理
        /// </summary>
        /// <param name="rm">门锁</param>
        public void SaveLockHandle(RoomModel rm)
        {
            string result = string.Empty;
            // The new TRRoom carries only the room's identity (Id, building, floor, room type,
            // room number) and its lock fields. ReverseOpen is normalized to 0 or 1: null or 0
            // gives 0, and any other value, such as 5, gives 1.
            TRRoom r = new TRRoom()
            {
                Id=rm.Room.Id,
                Building = rm.Room.Building,
                Floor = rm.Room.Floor,
                RoomTypeCode = rm.Room.RoomTypeCode,
                RoomNo = rm.Room.RoomNo,
                InterfaceCode = rm.Room.InterfaceCode,
                LockInfo = rm.Room.LockInfo,
                DoorLockBuild = rm.Room.DoorLockBuild,
                DoorLockFloor = rm.Room.DoorLockFloor,
                DoorLockNum = rm.Room.DoorLockNum,
                GuestNum = rm.Room.GuestNum,
                CardNum = rm.Room.CardNum,
                ReverseOpen = rm.Room.ReverseOpen != null && rm.Room.ReverseOpen != 0 ? (short)1 : (short)0,
                LockParameterf = rm.Room.LockParameterf,
                LockParametero = rm.Room.LockParametero,
                LockParameters = rm.Room.LockParameters,
                LockParametert = rm.Room.LockParametert,
                LockParameterv = rm.Room.LockParameterv
            };
            result = ServiceConnect.RoomConnect.UpdateorAddRRoom(r);
            // ERROR0 and ERROR2 are the two failure codes handled, and the ERROR2 message says the
            // lock already exists. Any other result is treated as saved and raises the view
            // notification.
            if (result.Equals(Constants.ERROR0))
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "保存失败" });
            }
            else if (result.Equals(Constants.ERROR2))
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该门锁已存在" });
            }
            else
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "保存成功" });
                //刷新
                OnNotfityViewEvent(null);
            }
        }

        /// <summary>
        /// 门锁维护页面清除当前门锁事件处理
        /// </summary>
        /// <param name="rm">当前门锁对象</param>
        public void DelLockItemHandle(RoomModel rm)
        {
            // Only an explicit confirmation clears the lock.
            bool? b = UMessageBox.Show(Common.Constants.TOOLTIPTITLE, "确定清除门锁？");
            if (b == true)
            {
                // UpdateRoomLock receives the room's identity with every lock field blanked.
                // Strings become empty, GuestNum, CardNum and LockType become null, and
                // ReverseOpen becomes 0.
                var result = ServiceConnect.RoomConnect.UpdateRoomLock(new TRRoom()
                   {
                       Id=rm.Room.Id,
                       Building = rm.Room.Building,
                       Floor = rm.Room.Floor,
                       RoomTypeCode = rm.Room.RoomTypeCode,
                       RoomNo = rm.Room.RoomNo,
                       LockInfo = "",
                       InterfaceCode = "",
                       DoorLockBuild = "",
                       DoorLockFloor = "",
                       DoorLockNum = "",
                       GuestNum = null,
                       CardNum = null,
                       ReverseOpen = 0,
                       LockParameterf = "",
                       LockParametero = "",
                       LockParameters = "",
                       LockParametert = "",
                       LockParameterv = "",
                       LockType=null
                   });
                if (result.Equals(Constants.ERROR0))
                {
                    ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "清除失败" });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该门锁已存在关联" });
                }
                else
                {
                    ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "清除成功" });
                    // After a successful clear, the same fields on the local Room are set to null
                    // rather than to the empty strings and 0 sent to the service. The object in
                    // memory then shows no lock without a reload.
                    rm.Room.LockInfo = null;
                    rm.Room.InterfaceCode = null;
                    rm.Room.DoorLockBuild = null;
                    rm.Room.DoorLockFloor = null;
                    rm.Room.DoorLockNum = null;
                    rm.Room.GuestNum = null;
                    rm.Room.CardNum = null;
                    rm.Room.ReverseOpen = null;
                    rm.Room.LockParameterf = null;
                    rm.Room.LockParametero = null;
                    rm.Room.LockParameterv = null;
                    rm.Room.LockParametert = null;
                    rm.Room.LockParameters = null;
                    rm.Room.LockType = null;
                    OnNotfityViewEvent(null);
                }
            }
        }
        /// <summary>
        /// 验证参数是否有必填项未填
        /// </summary>
        /// <param name="rm">包含参数的RoomModel对象</param>
        /// <returns>返回第一个未通过验证的提示信息，全部通过时为空</returns>
        public string CheckAllInputData(RoomModel rm)
        {
            string result = string.Empty;
            // Checks run in this order and only the first failing message is returned; an empty
            // string means every check passed. GuestNum and CardNum use lifted nullable
            // comparisons, so a null value makes the comparison false and passes, while 0 or -1
            // fails.
            if (string.IsNullOrWhiteSpace(rm.Room.DoorLockNum))
            {
                result = "锁号不能为空";
            }
            else if (rm.Room.GuestNum <= 0)
            {
                result = "客人计数不能小于0";
            }
            else if (rm.Room.CardNum <= 0)
            {
                result = "制卡数不能小于0";
            }
            else if (string.IsNullOrWhiteSpace(rm.Room.LockParameterf))
            {
                result = "门锁参数不能为空";
            }
            return result;
 }
        #endregion

        #region TreeView 属性变更通知

        /// <summary>
        /// The five tree commands take the BuildingCategory node from the command parameter.
        /// </summary>
        public ICommand AddTreeViewItemCommand
        {
            get { return new DelegateCommand<BuildingCategory>(AddTreeViewItemHandle); }
        }

        public ICommand DeleteTreeViewItemCommand
        {
            get { return new DelegateCommand<BuildingCategory>(DeleteTreeViewItemHandle); }
        }

        public ICommand UpdateTreeViewItemCommand
        {
            get { return new DelegateCommand<BuildingCategory>(UpdateTreeViewItemHandle); }
        }

        public ICommand SaveTreeViewItemCommand
        {
            get { return new DelegateCommand<BuildingCategory>(SaveTreeViewItemHandle); }
        }

        public ICommand CancelTreeViewItemCommand
        {
            get { return new DelegateCommand<BuildingCategory>(CancelTreeViewItemHandle); }
        }

        /// <summary>
        /// 添加当前树节点的子节点处理
        /// </summary>
        /// <param name="bulid">当前选中的树节点</param>
        public void AddTreeViewItemHandle(BuildingCategory bulid)
        {
            if (bulid == null)
            {
                return;
            }

            // The new node's parent is the given node. Adding under the hotel root (Code "0")
            // makes a building, and adding under a building makes a floor. The node goes first in
            // the child list and starts in edit mode with IsAddFlag set. That flag tells
            // SaveTreeViewItemHandle to create rather than update, and tells the cancel paths to
            // remove the node.
            BuildingCategory node = new BuildingCategory
            {
                ParentCode = bulid.Code
            };
            bulid.TrBuildingCategorys.Insert(0, node);
            node.IsAddFlag = true;
            node.IsVisibility = true;
            node.IsSelected = true;
        }

        /// <summary>
        /// 删除树节点处理方法
        /// </summary>
        /// <param name="bulid">当前被选中的树节点</param>
        public void DeleteTreeViewItemHandle(BuildingCategory bulid)
        {
            // Confirmation is asked before any other check, so the user confirms even when the
            // delete is refused below.
            bool? b = UMessageBox.Show(Common.Constants.TOOLTIPTITLE, Common.Constants.TOOLTIPDEL);
            if (b != true)
            {
                return;
            }
            if (bulid == null)
            {
                return;
            }
            // Deleting is refused while any node anywhere in the tree is in edit mode, not only
            // the one being deleted.
            if (FindDownwardEdit(outputList) != null)
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = bulid.ParentCode.Equals("0") ? "存在正在编辑或新增的楼栋" : "存在正在编辑或新增的楼层" });
                return;
            }
            if (bulid.Id == null)
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = bulid.ParentCode.Equals("0") ? "该楼栋不存在" : "该楼层不存在" });
            }
            // The parent is found in the tree by ParentCode so that the node can be removed from
            // its parent's children after the service deletes it. The delete goes ahead only when
            // the parent exists and has a code or a title.
            var nodeParent = FindDownward(outputList, bulid.ParentCode);
            if (nodeParent != null && (!string.IsNullOrEmpty(nodeParent.Code) || !string.IsNullOrEmpty(nodeParent.Title)))
            {
                var result = ServiceConnect.RoomConnect.DeleteRBuilding(new TRBuilding { Title = bulid.Title, Code = bulid.Code, Id = bulid.Id, ParentCode = bulid.ParentCode, IsChanged = true, IsDeleted = false });
                // On SUCCESS the node is removed from the tree locally without a reload. ERROR2
                // means rooms still exist under the building or floor. Anything else shows a
                // save-failed message.
                if (result.Equals(Constants.SUCCESS))
                {
                    nodeParent.TrBuildingCategorys.Remove(bulid);
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = bulid.ParentCode.Equals("0") ? "该楼栋下有房间存在" : "该楼层下有房间存在" });
                }
                else
                {
                    ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "保存失败" });
                }
            }
        }

        /// <summary>
        /// 更新树节点的处理方法
        /// </summary>
        /// <param name="build">当前被选中的树节点</param>
        public void UpdateTreeViewItemHandle(BuildingCategory build)
        {
            if (build == null)
            {
                return;
            }

            // Clearing IsAddFlag makes the later save an update of the existing code instead of a
            // new record.
            build.IsAddFlag = false;
            build.IsVisibility = true;
            build.IsSelected = true;
        }

        /// <summary>
        /// 保存树节点处理方法
        /// </summary>
        /// <param name="build">当前被选中的树节点</param>
        public void SaveTreeViewItemHandle(BuildingCategory build)
        {
            if (build == null)
            {
                return;
            }
            // A blank title is refused and the node stays in edit mode.
            if (string.IsNullOrWhiteSpace(build.Title))
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = build.ParentCode.Equals("0") ? "请输入楼栋名称" : "请输入楼层名称" });
                return;
            }
            // The editor closes before the service call, so the node leaves edit mode even when
            // the save fails.
            build.IsVisibility = false;
            FindDownward(outputList, build.ParentCode);
            TRBuilding b = null;

            // A new node gets a fresh RLD serial code and sends IsChanged false. An edit keeps the
            // existing code and sends IsChanged true. Only the add request includes HotelCode.
            if (build.IsAddFlag)
            {
                b = new TRBuilding { Code = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RLD), Title = build.Title, HotelCode = build.HotelCode, Id = build.Id, IsChanged = false, IsDeleted = false, ParentCode = build.ParentCode };
            }
            else
            {
                b = new TRBuilding { Title = build.Title, Id = build.Id, IsChanged = true, IsDeleted = false, Code = build.Code, ParentCode = build.ParentCode };
            }
            var result = ServiceConnect.RoomConnect.UpdateorAddRBuilding(b);
            if (result.Equals(Constants.ERROR0))
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "保存失败" });
            }
            else if (result.Equals(Constants.ERROR2))
            {
                // On a duplicate name the whole tree is reloaded from the service, which drops the
                // unsaved node or title.
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message =build.ParentCode.Equals("0") ? "该楼栋已存在" : "该楼层已存在"  });
                Refresh();
            }
            else
            {
                ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Constants.SUCCESS });
                // A new node is searched again by the code just assigned, to copy back the stored
                // Id and Code. Refresh then rebuilds the whole tree from the service.
                if (build.IsAddFlag)
                {
                    var model = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding { Code = b.Code });
                    build.Id = model.First().Id;
                    build.Code = model.First().Code;
                }
                Refresh();
            }
        }

        /// <summary>
        /// 取消树节点处理
        /// </summary>
        /// <param name="build">当前选中的树节点</param>
        public void CancelTreeViewItemHandle(BuildingCategory build)
        {
            if (build == null)
            {
                return;
            }
            // An unsaved new node is just removed from its parent. An existing node gets its title
            // reloaded from the service by code, which discards the edit. If several records
            // match, the last title wins; if none match, the edited title stays.
            if (build.IsAddFlag)
            {
                var nodeParent = FindDownward(outputList, build.ParentCode);
                if (nodeParent != null)
                {
                    nodeParent.TrBuildingCategorys.Remove(build);
                }
            }
            else
            {
                var ai = new TRBuilding();
                ai.Code = build.Code;
                ObservableCollection<BuildingCategory> models = ServiceConnect.RoomConnect.SearchRBuilding(ai);
                foreach (BuildingCategory model in models)
                {
                    build.Title = model.Title;
                }
                build.IsVisibility = false;
            }
        }

        /// <summary>
        /// 树的集合
        /// </summary>
        public ObservableCollection<BuildingCategory> outputList { get; set; }

        /// <summary>
        /// 检查是否有编辑过的节点
        /// </summary>
        /// <param name="nodes">当前要检查的树集合</param>
        /// <returns>返回集合的节点</returns>
        BuildingCategory FindDownwardEdit(ObservableCollection<BuildingCategory> nodes)
        {
            // Depth-first search for the first node in edit mode (IsVisibility true). Each node is
            // checked before its children, and siblings are checked in list order. For root >
            // building A > floor A1 with A1 being edited, it checks root, then A, then returns A1.
            // A null collection ends that branch.
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsVisibility)
                {
                    return nodes[i];
                }
                else
                {
                    var node = FindDownwardEdit(nodes[i].TrBuildingCategorys);
                    if (node != null)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 树菜单选择值更改
        /// </summary>
        public void ChangedSelectedTreeView()
        {
            // Runs when the tree selection changes. The first node in edit mode, if any, is
            // discarded the same way CancelTreeViewItemHandle does it, so leaving a node abandons
            // its pending edit. Only that first node is handled.
            BuildingCategory build = FindDownwardEdit(outputList);
            if (build == null)
            {
                return;
            }
            if (build.IsAddFlag)
            {
                var nodeParent = FindDownward(outputList, build.ParentCode);
                if (nodeParent != null)
                {
                    nodeParent.TrBuildingCategorys.Remove(build);
                }
            }
            else
            {
                var ai = new TRBuilding();
                ai.Code = build.Code;
                ObservableCollection<BuildingCategory> models = ServiceConnect.RoomConnect.SearchRBuilding(ai);
                foreach (BuildingCategory model in models)
                {
                    build.Title = model.Title;
                }
                build.IsVisibility = false;
            }
        }

        /// <summary>
        /// 刷新楼栋
        /// </summary>
        public void RefrshBuild()
        {
            // BuildingCategoryList is set to an empty list first. If the service call throws, the
            // list stays empty and the exception still reaches the caller.
            BuildingCategoryList = new ObservableCollection<BuildingCategory>();
            try
            {
                BuildingCategoryList = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding());
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            //刷新楼栋信息
            RefrshBuild();
            // Bind inserts the hotel root into BuildingCategoryList and returns outputList. So
            // TreeViewNodes and outputList are the same collection, and the flat list now also
            // holds the root.
            TreeViewNodes = Bind(BuildingCategoryList);
            //刷新房间信息
            TrRoomList = new ObservableCollection<RoomModel>();
            // Both room lists receive the same RoomModel instances, so a change made to a room
            // object through one list is visible through the other.
            LockRoomList = new ObservableCollection<RoomModel>();
            // Only rooms with ClassCode 1 are loaded. Building and floor names come from the flat
            // BuildingCategoryList and the room type name from the full room type list; each falls
            // back to an empty string when nothing matches.
            var rooms = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { ClassCode=1});

            var roomobs = rooms.OrderBy(p => p.RoomNo);
            var roomtypes = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            if (roomobs != null && roomobs.Count() > 0)
            {
                foreach(var item in roomobs)
                {

                    var roomtypeobj = roomtypes.FirstOrDefault(t => t.RoomTypeCode == item.RoomTypeCode);
                    var build = BuildingCategoryList.FirstOrDefault(o => o.Code == item.Building);
                    var floor = BuildingCategoryList.FirstOrDefault(o => o.Code == item.Floor);
                    var rm = new RoomModel() { Room = item, BuildName = build != null ? build.Title : string.Empty, FloorName = floor != null ? floor.Title : string.Empty, RoomTypeName = roomtypeobj != null ? roomtypeobj.RoomTypeTitle : string.Empty };
                    TrRoomList.Add(rm);
                    LockRoomList.Add(rm);
                }
            }
            // TrRoomList is put in RoomNo order by sorting a copy, clearing the list and adding
            // the items back.
            var sortableList = TrRoomList.OrderBy(x => x.Room.RoomNo).ToList();
            TrRoomList.Clear();
            sortableList.ForEach(x => TrRoomList.Add(x));
            // The tree selection, used to reload rooms after the add and edit dialogs, defaults to
            // the first top-level node. That is the hotel root inserted by Bind.
            if (TreeViewNodes != null && TreeViewNodes.Count > 0)
                _SelectRoomTVItem = TreeViewNodes[0];
        }

        ObservableCollection<BuildingCategory> Bind(ObservableCollection<BuildingCategory> nodes)
        {
            // The hotel root goes in at index 0 of the flat list with Code "0" and ParentCode
            // "-1". Its title is the name of the first hotel found for the user's HotelCode, and
            // an empty search result makes First() throw. Nodes with ParentCode "-1" become
            // top-level; every other node is appended to the children of the node whose Code
            // equals its ParentCode.
            outputList = new ObservableCollection<BuildingCategory>();

            //加上酒店节点
            nodes.Insert(0, new BuildingCategory { Code = "0", Title = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = ((THUser)User.GetUser()).HotelCode }).First().Name, ParentCode = "-1" });

            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentCode == "-1")
                {
                    outputList.Add(nodes[i]);
                }
                else
                {
                    // The parent is searched in the flat list, which holds every node directly, so
                    // it is found whatever the order of the rows. A node whose parent code matches
                    // nothing is left out of the tree.
                    var node = FindDownward(nodes, nodes[i].ParentCode);
                    if (node != null)
                    {
                        node.TrBuildingCategorys.Add(nodes[i]);
                    }
                }
            }

            return outputList;
        }

        /// <summary>
        /// Depth-first search by Code that checks each node before its children. It returns the
        /// first match or null, and a null id matches a node whose Code is null.
        /// </summary>
        BuildingCategory FindDownward(ObservableCollection<BuildingCategory> nodes, string id)
        {
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Code == id)
                {
                    return nodes[i];
                }
                else
                {
                    var node = FindDownward(nodes[i].TrBuildingCategorys, id);
                    if (node != null)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据楼栋中的楼层和楼栋查询相关联的房间
        /// </summary>
        /// <param name="build"></param>
        public void QueryRoomDataByChangedItem(BuildingCategory build)
        {
            // The same TrRoomList instance is cleared and refilled, so no property change is
            // raised for the list itself.
            TrRoomList.Clear();
            TRRoom room = null;
            // The root (Code "0") queries with no building, floor or hotel code. A node whose
            // parent is the root counts as a building and sends its code as Building. Any other
            // node counts as a floor and sends its code as Floor; for example, a floor under a
            // building sends Floor set to its own code and Building empty.
            if (build.Code != "0")
            {
                if(build.ParentCode=="0")
                {
                    room = new TRRoom { Floor = string.Empty, Building = build.Code, HotelCode = build.HotelCode, ClassCode = 1 };
                }
                else
                {
                    room = new TRRoom { Floor = build.Code, Building = string.Empty, HotelCode = build.HotelCode, ClassCode = 1 };
                }
                 
            }
            else
            {
                room = new TRRoom { Floor = string.Empty, Building = string.Empty,ClassCode=1 };
            }
            // Rooms come from QueryRRoom here, while Refresh uses SearchRRoom. Names are resolved
            // as in Refresh, and the list is then sorted by RoomNo.
            var rooms = ServiceConnect.RoomConnect.QueryRRoom(room);
            var roomtypes = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            if (rooms != null && rooms.Count() > 0)
            {
                foreach (var item in rooms)
                {
                    var roomtypeobj = roomtypes.FirstOrDefault(t => t.RoomTypeCode == item.RoomTypeCode);
                    var buildItem = BuildingCategoryList.FirstOrDefault(o => o.Code == item.Building);
                    var floor = BuildingCategoryList.FirstOrDefault(o => o.Code == item.Floor);
                    var rm = new RoomModel() { Room = item, BuildName = buildItem != null ? buildItem.Title : string.Empty, FloorName = floor != null ? floor.Title : string.Empty, RoomTypeName = roomtypeobj != null ? roomtypeobj.RoomTypeTitle : string.Empty };
                    TrRoomList.Add(rm);
                }
            }
            var sortableList = TrRoomList.OrderBy(x => x.Room.RoomNo).ToList();
            TrRoomList.Clear();
            sortableList.ForEach(x => TrRoomList.Add(x));
        }
        /// <summary>
        /// 根据楼栋中的楼层和楼栋查询相关联的房间
        /// </summary>
        /// <param name="build"></param>
        public void QueryLockRoomDataByChangedItem(BuildingCategory build)
        {
            // Fills LockRoomList for the lock tree selection. The node passed in must not be null.
            LockRoomList.Clear();
            TRRoom room = null;
            if (build.Code != "0")
            {
                // Any node other than the root sends its own code as both Floor and Building.
                room = new TRRoom { Floor = build.Code, Building = build.Code, HotelCode = build.HotelCode, ClassCode = 1 };
            }
            else
            {
                room = new TRRoom { Floor = string.Empty, Building = string.Empty, ClassCode = 1 };
            }
            // The rooms are sorted by RoomNo before they are wrapped, unlike TrRoomList, which is
            // sorted after it is filled.
            var rooms = ServiceConnect.RoomConnect.QueryRRoom(room).OrderBy(p => p.RoomNo);
            var roomtypes = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            if (rooms != null && rooms.Count() > 0)
            {
                foreach (var item in rooms)
                {
                    var roomtypeobj = roomtypes.FirstOrDefault(t => t.RoomTypeCode == item.RoomTypeCode);
                    var buildItem = BuildingCategoryList.FirstOrDefault(o => o.Code == item.Building);
                    var floor = BuildingCategoryList.FirstOrDefault(o => o.Code == item.Floor);
                    var rm = new RoomModel() { Room = item, BuildName = buildItem != null ? buildItem.Title : string.Empty, FloorName = floor != null ? floor.Title : string.Empty, RoomTypeName = roomtypeobj != null ? roomtypeobj.RoomTypeTitle : string.Empty };
                    LockRoomList.Add(rm);
                }
            }
        }


        #endregion

        #region 属性映射

        /// <summary>
        /// 楼栋
        /// </summary>
        ObservableCollection<BuildingCategory> _buildcategorylist;
        /// <summary>
        /// 楼栋
        /// </summary>
        public ObservableCollection<BuildingCategory> BuildingCategoryList
        {
            // Never returns null, because an empty collection is created on first read. After
            // Refresh it also holds the hotel root node that Bind inserts.
            get
            {
                if (_buildcategorylist == null)
                { _buildcategorylist = new ObservableCollection<BuildingCategory>(); }
                return _buildcategorylist;
            }
            set { _buildcategorylist = value; RaisePropertyChanged("BuildingCategoryList"); }
        }
        /// <summary>
        /// 节点树
        /// </summary>
        ObservableCollection<BuildingCategory> _treeviewnodes;
        /// <summary>
        /// Bound tree root collection; the getter never returns null.
        /// </summary>
        public ObservableCollection<BuildingCategory> TreeViewNodes
        {
            get
            {
                if (_treeviewnodes == null)
                { _treeviewnodes = new ObservableCollection<BuildingCategory>(); }
                return _treeviewnodes;
            }
            set
            {
                _treeviewnodes = value;
                RaisePropertyChanged("TreeViewNodes");
            }
        }

        /// <summary>
        /// 选择节点树
        /// </summary>
        private BuildingCategory selectroomtvitem;
        /// <summary>
        /// The tree node the room list follows. Refresh sets it to the hotel root, and the add and
        /// edit handlers reload rooms for it after their dialogs close. The change notification
        /// uses the property name as written, leading underscore included.
        /// </summary>
        public BuildingCategory _SelectRoomTVItem
        {
            get { return selectroomtvitem; }
            set { selectroomtvitem = value; RaisePropertyChanged("_SelectRoomTVItem"); }
        }
        /// <summary>
        /// Starts as a new BuildingCategory, so the lock reloads after a dialog have a node to
        /// query with before any lock tree selection.
        /// </summary>
        private BuildingCategory selectlocktvitem = new BuildingCategory();
        public BuildingCategory _SelectLockTVItem
        {
            get { return selectlocktvitem; }
            set { selectlocktvitem = value; RaisePropertyChanged("_SelectLockTVItem"); }
        }
        /// <summary>
        /// 房间集合
        /// </summary>
        ObservableCollection<RoomModel> _trroomlist;
        /// <summary>
        /// The getter never returns null. Refresh replaces this collection, while the per-node
        /// query clears and refills the same instance.
        /// </summary>
        public ObservableCollection<RoomModel> TrRoomList
        {
            get
            {
                if (_trroomlist == null)
                { _trroomlist = new ObservableCollection<RoomModel>(); }
                return _trroomlist;
            }
            set { _trroomlist = value; RaisePropertyChanged("TrRoomList"); }
        }
        /// <summary>
        /// 门锁房间集合
        /// </summary>
        ObservableCollection<RoomModel> _lockroomlist;
        /// <summary>
        /// Filled by Refresh and by QueryLockRoomDataByChangedItem. After Refresh it shares its
        /// RoomModel objects with TrRoomList.
        /// </summary>
        public ObservableCollection<RoomModel> LockRoomList
        {
            get
            {
                if (_lockroomlist == null)
                { _lockroomlist =new ObservableCollection<RoomModel>(); }
                return _lockroomlist;
            }
            set { _lockroomlist = value; RaisePropertyChanged("LockRoomList"); }
        }

        /// <summary>
        /// 选择房间对象
        /// </summary>
        private RoomModel _selectroomitem;
        /// <summary>
        /// The room that the edit and delete handlers act on.
        /// </summary>
        public RoomModel SelectRoomItem
        {
            get { return _selectroomitem; }
            set
            {
                _selectroomitem = value; RaisePropertyChanged("SelectRoomItem");
            }
        }



        #endregion

    }
}
