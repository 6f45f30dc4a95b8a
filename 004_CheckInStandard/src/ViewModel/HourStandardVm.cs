/*
 * Backs the list of hour-room standards (TRHourRoom). It loads them from the room service, tracks
 * the selected row, and offers add, edit, delete, enable/disable and price-setting commands. Add
 * and edit resolve the named AddHourVm, and price setting resolves the named HourSettingVm. Each
 * dialog is prepared, linked to ExcuteNotfityViewEvent and opened through the host's open-window
 * event; when it raises its notify event, this view closes that window and reloads the list.
 * Delete and disable call the service directly and reload only on success. A static counter shared
 * by every instance lets the constructor register the AddHour and HourSetting views only on the
 * first construction.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Constants = Common.Constants;

namespace CheckInStandard.ViewModel
{
    /// <summary>
    /// 钟点房标准
    /// </summary>
    public class HourStandardVm:BaseViewModel
    {
        private IRegionManager _region;
        private IUnityContainer _unity;
       /// <summary>
       /// Shared by every instance: 1 on the first construction, then 2 and 3, and from 4 it is
       /// reset to 2, so the registration branch runs only once.
       /// </summary>
       private static int count = 0;      
        private ObservableCollection<TRHourRoom> _hourRoomColl;
        private TRHourRoom _hourThStandard;
        public HourStandardVm(IUnityContainer unity, IRegionManager region)
        {
            _region = region;
            _unity = unity;
            DisPlayName = "钟点房标准";
            // Unlike the regular-room view, the list is loaded before the counter and region
            // setup.
            Refresh();
            count++;
            if (count == 1)
            {
                // Both factory lambdas run when the region creates its view, and each resolves its
                // view model by name at that point.
                _region.RegisterViewWithRegion("AddHour", () => _unity.Resolve<AddHourVm>("AddHourVm"));
                _region.RegisterViewWithRegion("HourSetting", () => _unity.Resolve<HourSettingVm>("HourSettingVm"));

            }
            else if (count > 3)
            {
                count = 2;
            }
        }

        public void Refresh()
        {
            var thStandard = new TRHourRoom();
            HourRoomsColl = ServiceConnect.RoomConnect.SearchRHourRoom(thStandard);
        }
        /// <summary>
        /// 钟点房列表
        /// </summary>
        public ObservableCollection<TRHourRoom> HourRoomsColl
        {
            // Creates an empty collection on first read, so the getter returns an empty list
            // instead of null before any search has assigned one.
            get { return _hourRoomColl ?? (_hourRoomColl = new ObservableCollection<TRHourRoom>()); }
            set { _hourRoomColl = value; RaisePropertyChanged("HourRoomsColl"); }
        }
        /// <summary>
        /// 当前选中的数据
        /// </summary>
        public TRHourRoom HourThStandard
        {
            get { return _hourThStandard; }
            set { _hourThStandard = value; RaisePropertyChanged("HourThStandard"); }
        }

        private RelayCommand _addHourCommand;
        /// <summary>
        /// 新增
        /// </summary>
        public RelayCommand AddHourCommand
        {
            get
            {
                if (_addHourCommand == null)
                {
                    _addHourCommand = new RelayCommand(param => AddHour(), param => CanAddHour);
                }
                return _addHourCommand;
            }
        }
        /// <summary>
        /// 新增弹出
        /// </summary>
        private void AddHour()
        {
            try
            {
                var addHour = _unity.Resolve<AddHourVm>("AddHourVm");
                // IsAdd true marks the add case. The edit path sets it false and passes the
                // selected row instead.
                addHour.IsAdd = true;
                // A new record starts with the breakfast count, the half- and full-price times and
                // both overtime fields at 0; every other field keeps its default.
                addHour.TrHourRoom = new TRHourRoom
                {
                    BreakfastNum = 0,
                    HalfPriceTime = 0,
                    FullPriceTime = 0,
                    MoreThan = 0,
                    MoreThanNormal = 0,
                };;
                addHour.Refresh();
                addHour.OnDispose();
                // Linking before opening lets the dialog's notify event close the "hour" window
                // and reload the list; a subscription is added on every call.
                addHour.NotfityViewEvent += ExcuteNotfityViewEvent;
                OnNotfityOpenWindowEvent(new ShowEventArgs("hour"));
            }
            catch (Exception)
            {
                // Failures while resolving or preparing the dialog show the generic EXCEPTION
                // message.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
            
        }
        /// <summary>
        /// 可以新增的判断
        /// </summary>
        public bool CanAddHour
        {
            get { return true; }
        }



        /// <summary>
        /// 编辑
        /// </summary>
        public ICommand HourUpdateCommand
        {
            get { return new DelegateCommand(ExcuteHourUpdateCommand); }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        private void ExcuteHourUpdateCommand()
        {
            try
            {
                var addHour = _unity.Resolve<AddHourVm>("AddHourVm");
                addHour.IsAdd = false;
                // The selected row is passed by reference, and its ZCode is copied to SelectZCode
                // before Refresh. With no selection, HourThStandard is null, the ZCode read
                // throws, and the catch shows the exception's own message rather than the generic
                // one.
                addHour.TrHourRoom = HourThStandard;
                addHour.SelectZCode = HourThStandard.ZCode;
                addHour.Refresh();
                addHour.OnDispose();
                addHour.NotfityViewEvent += ExcuteNotfityViewEvent;
                OnNotfityOpenWindowEvent(new ShowEventArgs("hour"));
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
            }
            
        }
        /// <summary>
        /// 删除
        /// </summary>
        public ICommand HourDelCommand
        {
            get { return new DelegateCommand(ExcuteHourDelCommand); }
        }

        private void ExcuteHourDelCommand()
        {
            bool? isShow = Common.ShowWindow.UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
            // Proceeds only on an explicit true; false and null both cancel.
            if (isShow != true) return;
            try
            {
                // ERROR0 is shown as is and ERROR2 is shown with the ERROR8 text. Anything else
                // counts as success and reloads the list with an empty filter.
                var delInfo = ServiceConnect.RoomConnect.DeleteRHourRoom(HourThStandard);
                if (delInfo.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                    return;
                }
                if (delInfo.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR8 });
                    return;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                HourRoomsColl = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom());
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
        }

        /// <summary>
        /// 价格应用
        /// </summary>
        public ICommand HourRoomSetCommand
        {
            get { return new DelegateCommand(ExcuteHourRoomSetCommand); }
        }
        /// <summary>
        /// 价格应用
        /// </summary>
        private void ExcuteHourRoomSetCommand()
        {
            // Price setting requires a selected row, whose ZCode scopes the prices HourSettingVm
            // loads.
            if (HourThStandard == null) return;
            var addHour = _unity.Resolve<HourSettingVm>("HourSettingVm");
            // The handler is attached only while the event has no subscribers, so reopening an
            // instance that already holds it does not add it again.
            if (addHour.NotfityViewEvent == null)
                addHour.NotfityViewEvent += ExcuteNotfityViewEvent;
            addHour.SelectZCode = HourThStandard.ZCode;
            // SelectZCode is set before Refresh because Refresh filters the saved prices by it.
            addHour.Refresh();
            OnNotfityOpenWindowEvent(new ShowEventArgs("hourSetting"));
        }



        /// <summary>
        /// Shared handler for all three dialogs. It closes the window named in the event args
        /// (HourSettingVm sends "hourSetting"), then reloads the list.
        /// </summary>
        private void ExcuteNotfityViewEvent(object sender, ShowEventArgs e)
        {
            OnNotfityCloseWindowEvent(e);
            ExcuteSearchCommand(e);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="e"></param>
        private void ExcuteSearchCommand(ShowEventArgs e)
        {
            // Ignores the args and re-queries all hour rooms with an empty TRHourRoom filter, the
            // same query as Refresh.
            var thStandard = new TRHourRoom();
            HourRoomsColl = ServiceConnect.RoomConnect.SearchRHourRoom(thStandard);
        }
        /// <summary>
        /// 禁用
        /// </summary>
        public ICommand DisableCommand
        {
            get
            {
                return new DelegateCommand(ExcuteDisableCommand);
            }
        }
        /// <summary>
        /// 禁用
        /// </summary>
        private void ExcuteDisableCommand()
        {
            // Requires a selection. IsDisable 0 is treated as enabled, so the prompt offers 禁用
            // (disable); any other value offers 启用 (enable).
            if (HourThStandard == null) return;
            string isDisableName = HourThStandard.IsDisable == 0 ? "禁用" : "启用";
            bool? isShow = Common.ShowWindow.UMessageBox.Show(Constants.TOOLTIPTITLE, "确定" + isDisableName + "当前项 ? ");
            if (isShow != true) return;
            try
            {
                // The flag is flipped on the selected object before UpdateRHourRoom is called: 0
                // becomes 1, and any non-zero value becomes 0. Only ERROR0 and ERROR2 are checked;
                // any other result shows SUCCESS and reloads the list.
                HourThStandard.IsDisable = (short)(HourThStandard.IsDisable == 0 ? 1 : 0);
                var info = ServiceConnect.RoomConnect.UpdateRHourRoom(HourThStandard);
                if (info.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                    return;
                }
                if (info.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR8 });
                    return;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                HourRoomsColl = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom());
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
        }


    }
}
