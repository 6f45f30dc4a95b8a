/*
 * Maintains the room-type list for the room-type screen. Refresh loads the types from the room
 * service. Commands open a shared AddRoomTypeViewModel for adding or editing, delete a row after
 * confirmation, or toggle its disabled state through the service. The add and edit paths fill the
 * child view model's fields and then raise the open-window event; when the child raises
 * NotfityViewEvent, ExcuteRefresh reloads the list and raises the close-window event. A static
 * counter confines region registration of the add view to the first construction.
 * ImportExcelToRoomType creates one room type per worksheet row with fixed default prices.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Linq;
using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using System.Data;
using ALMERO.Common.Utils;
using Common.ShowWindow;
using static Common.Event.CustomShowMessage;
using Common.ViewModelBase;
using Common.Utils;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// 房型维护
    /// </summary>
    public class RoomTypeViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region 成员

        /// <summary>
        /// Container used to resolve the named AddRoomTypeViewModel each time the add or edit
        /// dialog is opened.
        /// </summary>
        private IUnityContainer _unity;
        private IRegionManager _region;

        /// <summary>
        /// 增加Page 的次数
        /// </summary>
        private static int count = 0;

        /// <summary>
        /// 检查是否导入成功
        /// </summary>
        public bool IsImportOk
        {
            get { return isImportOk; }
            set
            {
                isImportOk = value;
                RaisePropertyChanged("IsImportOk");
            }
        }
        #endregion

        #region 构造
        /// <summary>
        /// Each construction bumps the shared static count; only the first one registers the
        /// AddRoomTypeView region content. The list is loaded at the end.
        /// </summary>
        public RoomTypeViewModel(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "房型维护";
            _unity = unity;
            _region = region;
            count++;
            // Because count is static, only the first instance in the process registers the view.
            // Trace: instances 1, 2 and 3 leave count at 1, 2 and 3. The fourth raises it to 4,
            // which is reset to 2, so afterwards the value cycles between 2 and 3 and never
            // returns to 1.
            if (count == 1)
            {
                // Prism invokes this factory when the AddRoomTypeView region is created and
                // displays what the container returns for the name AddRoomTypeViewModel.
                _region.RegisterViewWithRegion("AddRoomTypeView", () => _unity.Resolve<AddRoomTypeViewModel>("AddRoomTypeViewModel"));
                _unity.Resolve<BaseViewModel>("AddRoomTypeView");
            }
            else if (count > 3)
            {
                count = 2;
            }
            Refresh();
        }

        #endregion

        #region 事件响应

        private RelayCommand _addCommand;

        public ICommand AddRoomCommand
        {
            get
            {
                // Each command is created on first read and cached, so all bindings share one
                // instance; all four commands ignore the command parameter.
                if (_addCommand == null)
                {
                    _addCommand = new RelayCommand((param) => AddHandle());
                }
                return _addCommand;
            }
        }
        private RelayCommand _updateCommand;
        public ICommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new RelayCommand((param) => UpdateItemHandle());
                }
                return _updateCommand;
            }
        }
        private RelayCommand _delCommand;
        public ICommand DelCommand
        {
            get
            {
                if (_delCommand == null)
                {
                    _delCommand = new RelayCommand((param) => DelItemHandle());
                }
                return _delCommand;
            }
        }

        private RelayCommand _disableCommand;
        public ICommand DisableCommand
        {
            get
            {
                if (_disableCommand == null)
                {
                    _disableCommand = new RelayCommand((param) => IsDisableItemHandle());
                }
                return _disableCommand;
            }
        }

        /// <summary>
        /// 添加房型
        /// </summary>
        public void AddHandle()
        {
            // Resolved by name on every click. The null check attaches ExcuteRefresh only when the
            // instance has no subscriber at all, so repeated opens on an instance the container
            // hands out again do not stack duplicate refresh handlers.
            AddRoomTypeViewModel _AddRoomTypeViewModel = _unity.Resolve<AddRoomTypeViewModel>("AddRoomTypeViewModel");
            if (_AddRoomTypeViewModel.NotfityViewEvent == null)
            {
                _AddRoomTypeViewModel.NotfityViewEvent += ExcuteRefresh;
            }
            // IsAddFlag true marks an add, and every field is cleared to null so no values from an
            // earlier edit carry over into the new form.
            _AddRoomTypeViewModel.IsAddFlag = true;
            _AddRoomTypeViewModel._id = null;
            _AddRoomTypeViewModel._room_type_code = null;
            _AddRoomTypeViewModel._room_type_title = null;
            _AddRoomTypeViewModel._check_in_num = null;
            _AddRoomTypeViewModel._first_deposit = null;
            _AddRoomTypeViewModel._next_deposit = null;
            _AddRoomTypeViewModel._market_price = null;
            _AddRoomTypeViewModel._individual_price = null;
            _AddRoomTypeViewModel._agreement_price = null;
            _AddRoomTypeViewModel._members_price = null;
            _AddRoomTypeViewModel._mediation_price = null;
            _AddRoomTypeViewModel._hours_price = null;
            _AddRoomTypeViewModel._over_reserve_num = null;
            _AddRoomTypeViewModel._reservation = null;
            _AddRoomTypeViewModel._remark = null;
            _AddRoomTypeViewModel.OnDispose();
            // The child view model is fully prepared before the open-window event is raised.
            OnNotfityOpenWindowEvent(null);
        }

        /// <summary>
        /// 修改房型
        /// </summary>
        public void UpdateItemHandle()
        {
            if (SelectRoomTypeItem == null)
                return;
            AddRoomTypeViewModel _AddRoomTypeViewModel = _unity.Resolve<AddRoomTypeViewModel>("AddRoomTypeViewModel");
            if (_AddRoomTypeViewModel.NotfityViewEvent == null)
            {
                _AddRoomTypeViewModel.NotfityViewEvent += ExcuteRefresh;
            }
            // IsAddFlag false marks an edit. Each field, Id included, is copied from the selected
            // row, mirroring the fields that AddHandle clears.
            _AddRoomTypeViewModel.IsAddFlag = false;
            // SelectRoomTypeItem is read below; with no row selected the command does nothing.
            _AddRoomTypeViewModel._id = SelectRoomTypeItem.Id;
            _AddRoomTypeViewModel._room_type_code = SelectRoomTypeItem.RoomTypeCode;
            _AddRoomTypeViewModel._room_type_title = SelectRoomTypeItem.RoomTypeTitle;
            _AddRoomTypeViewModel._check_in_num = SelectRoomTypeItem.CheckInNum;
            _AddRoomTypeViewModel._first_deposit = SelectRoomTypeItem.FirstDeposit;
            _AddRoomTypeViewModel._next_deposit = SelectRoomTypeItem.NextDeposit;
            _AddRoomTypeViewModel._market_price = SelectRoomTypeItem.MarketPrice;
            _AddRoomTypeViewModel._individual_price = SelectRoomTypeItem.IndividualPrice;
            _AddRoomTypeViewModel._agreement_price = SelectRoomTypeItem.AgreementPrice;
            _AddRoomTypeViewModel._members_price = SelectRoomTypeItem.MembersPrice;
            _AddRoomTypeViewModel._mediation_price = SelectRoomTypeItem.MediationPrice;
            _AddRoomTypeViewModel._hours_price = SelectRoomTypeItem.HoursPrice;
            _AddRoomTypeViewModel._over_reserve_num = SelectRoomTypeItem.OverReserveNum;
            _AddRoomTypeViewModel._reservation = SelectRoomTypeItem.Reservation;
            _AddRoomTypeViewModel._remark = SelectRoomTypeItem.Remark;
            _AddRoomTypeViewModel.OnDispose();
            OnNotfityOpenWindowEvent(null);
        }

        /// <summary>
        /// 删除房型
        /// </summary>
        public void DelItemHandle()
        {
            var res = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
            // Only an explicit true from the confirmation box continues; false or null cancels the
            // delete.
            if (res != true)
                return;
            // The service answers with a status string compared against the shared constants.
            // SUCCESS means deleted, ERROR2 means rooms are still linked to this type, and
            // anything else is treated as a general failure.
            string reslut = ServiceConnect.RoomConnect.DeleteRRoomType(SelectRoomTypeItem);
            if (reslut.Equals(Constants.SUCCESS))
            {
                // On success the row is removed from the bound collection directly, instead of
                // reloading the whole list.
                TrRoomTypeList.Remove(SelectRoomTypeItem);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
            }
            else if (reslut.Equals(Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房型已关联房间" });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
            }
        }

        /// <summary>
        /// 禁用
        /// </summary>
        public void IsDisableItemHandle()
        {
            // Follows the same status-string protocol as delete; here ERROR2 means rooms are
            // occupied, so the type cannot be disabled.
            string reuslt = ServiceConnect.RoomConnect.IsDisableRRoomType(SelectRoomTypeItem);
            if (reuslt.Equals(Constants.SUCCESS))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
            }
            else if (reuslt.Equals(Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "有房间在占用，不能禁用" });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
            }
            // The list is reloaded whatever the outcome, so the grid shows the current disabled
            // state under the active filter.
            Refresh();

        }

        #endregion

        #region 事件处理

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {

            // A fresh collection replaces the old one and raises the TrRoomTypeList change so
            // bound views rebind; it is then filled in place.
            TrRoomTypeList = new ObservableCollection<TRRoomType>();

           
            // The filter follows IsChecked: only 0 sets IsDisable to 0 in the query. The default
            // 1, any other number, or null leaves IsDisable null.
            int? isStatus = null;
            if (IsChecked == 0)
            {
                isStatus = 0;
            }
            // ClassCode is fixed at 1 for every query from this screen. A null or empty result
            // leaves the list empty.
            TRRoomType[] list = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { IsDisable = isStatus,ClassCode=1});
            // 判断是否查询到数据
            if (list != null && list.Count() > 0)
            {
                foreach (var item in list)
                    TrRoomTypeList.Add(item);
            }
        }

        /// <summary>
        /// 提供需要倒入的excel文件，同时，执行数据库存储服务，成功后，如果数据库存储成功，
        /// 则返回true，否则返回false
        /// </summary>
        /// <param name="excelFilePath"></param>
        /// <returns></returns>
        public bool ImportExcelToRoomType(string excelFilePath)
        {
            // Every imported type gets 100 for each price and for the first deposit, plus a
            // check-in number of 2. Only the title comes from the sheet.
            int defaultMoney = 100;
            // erturValue starts true and is cleared only by a failed row save or an exception
            // inside the try. An exception from the workbook read, which runs before the try,
            // reaches the caller instead of producing false.
            bool erturValue = true;
            //获取第一张表的所有的信息  
            DataTable tabExcel = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(excelFilePath);

            //试探性的处理数据库存储程序
            try
            {
                //检查是否第一行为列，还有没有其它行
                if (tabExcel.Rows.Count > 1)
                {
                    // A missing 房型 column, a failing serial-number call or a failing user cast
                    // throws out of this loop into the outer catch. Rows saved before that point
                    // stay saved, but the result is false.
                    for (int i = 0; i < tabExcel.Rows.Count; i++)
                    {
                        TRRoomType roomType = new TRRoomType();
                        roomType.RoomTypeTitle = tabExcel.Rows[i]["房型"] == null ? "" : tabExcel.Rows[i]["房型"].ToString();
                        // Makes one GetSerialNo call per row to supply that row's room type code.
                        roomType.RoomTypeCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RFX);
                        roomType.AgreementPrice = (decimal)defaultMoney;
                        roomType.CheckInNum = 2;
                        roomType.FirstDeposit = (decimal)defaultMoney;
                        // HotelCode comes from the logged-in user cast to THUser; a user object of
                        // another type throws and lands in the outer catch.
                        roomType.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        roomType.HoursPrice = (decimal)defaultMoney;
                        roomType.IndividualPrice = (decimal)defaultMoney;
                        roomType.MarketPrice = (decimal)defaultMoney;
                        roomType.MediationPrice = (decimal)defaultMoney;
                        roomType.MembersPrice = (decimal)defaultMoney;
                        #region 写数据库，并检查数据库存储结果，实现异常处理
                        try
                        {
                            // A failed save for one row is recorded and the loop goes on, so
                            // the import reports failure when any row was not stored.
                            ServiceConnect.RoomConnect.UpdateorAddRRoomType(roomType);
                        }
                        catch
                        {
                            erturValue = false;
                        }

                        #endregion
                    }
                }
                // Reached only when no exception escaped the loop; the value here is false only if
                // at least one row save failed.
                this.IsImportOk = erturValue;
            }
            catch (Exception)
            {
                // Any other exception, including one from a null table, reports failure both
                // through IsImportOk and through the return value.
                this.IsImportOk = false;
                erturValue = false;
            }
            return erturValue;
        }
        /// <summary>
        /// 刷新页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ExcuteRefresh(object sender, ShowEventArgs e)
        {
            // Attached to the child view model's NotfityViewEvent in AddHandle and
            // UpdateItemHandle. It reloads the list first and then raises the close-window event.
            Refresh();
            OnNotfityCloseWindowEvent(null);
        }
        #endregion

        #region 属性

        private ObservableCollection<TRRoomType> _trroomtypelist;
        /// <summary>
        /// 房型列表
        /// </summary>
        public ObservableCollection<TRRoomType> TrRoomTypeList
        {
            // Created lazily so bindings never see null, even before the first Refresh assigns a
            // new list.
            get { if (_trroomtypelist == null) { _trroomtypelist = new ObservableCollection<TRRoomType>(); } return _trroomtypelist; }
            set { _trroomtypelist = value; RaisePropertyChanged("TrRoomTypeList"); }
        }
        private TRRoomType _selectroomtypeitem;
        /// <summary>
        /// 选中的房型
        /// </summary>
        public TRRoomType SelectRoomTypeItem
        {
            get { return _selectroomtypeitem; }
            // The update, delete and disable handlers all act on this row.
            set { _selectroomtypeitem = value; RaisePropertyChanged("SelectRoomTypeItem"); }
        }

        /// <summary>
        /// Starts at 1, so the first Refresh, called from the constructor, runs without the
        /// IsDisable filter set.
        /// </summary>
        private int? _IsChecked = 1;
        /// <summary>
        /// 判断是否禁用
        /// </summary>
        public int? IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; RaisePropertyChanged("IsDisable"); }
        }
        private bool isImportOk;
        #endregion
    }
}
