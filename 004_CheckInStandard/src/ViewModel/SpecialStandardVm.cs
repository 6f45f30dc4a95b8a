/*
 * View model for the special-room rate standard list. It loads all special-room records into
 * SpecialColl and acts on the selected row, SpecialThStandard. Add and edit reuse an AddSpecialVm
 * resolved from Unity, period pricing uses a SpecialSettingVm, and delete and enable/disable call
 * the room service directly. Child view models are opened by raising an open-window event and
 * report back through NotfityViewEvent, whose handler closes the named window and reloads the
 * list. The first construction also registers both child views with their Prism regions.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using CheckInStandard.ChildWindow;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Common;
using Common.Event;
using Common.Command;
using Common.ShowWindow;
using Common.ViewModelBase;
using MELREVIO.Client.Services;

namespace CheckInStandard.ViewModel
{
    /// <summary>
    /// 特殊房型
    /// </summary>
    public class SpecialStandardVm : BaseViewModel
    {
        #region 构造
        private IRegionManager _region;
        private IUnityContainer _unity;
        /// <summary>
        /// Shared by all instances; it decides whether region registration runs in the constructor.
        /// </summary>
        static int count = 0;//本ViewModel使用计数
        public SpecialStandardVm(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "特殊房标准";
            _region = region;
            _unity = unity;
            count++;
            // Registration runs only when count is 1. Tracing constructions: the first registers,
            // the second and third pass, and the fourth sets count back to 2. Later values cycle
            // 3, then 4 back to 2, and never return to 1, so the views are registered once per
            // process.
            if (count == 1)
            {
                // Each region gets a factory that resolves the named view model from Unity when
                // the region needs its content.
                _region.RegisterViewWithRegion("AddSpecial", () => _unity.Resolve<AddSpecialVm>("AddSpecialVm"));
                _region.RegisterViewWithRegion("SpecialSetting", () => _unity.Resolve<SpecialSettingVm>("SpecialSettingVm"));
            }
            else if (count > 3)
            {
                count = 2;
            }
            Refresh();
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Refresh()
        {
            // Queries with a new, empty TRSpecialRoom as the search object and replaces the whole
            // collection, raising change notification.
            SpecialColl = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom());//特殊房

        }

        #endregion

        #region 属性绑定
        private ObservableCollection<TRSpecialRoom> _specialColl;
        /// <summary>
        /// 特殊房收费标准
        /// </summary>
        public ObservableCollection<TRSpecialRoom> SpecialColl
        {
            get { return _specialColl; }
            set
            {
                _specialColl = value;
                RaisePropertyChanged("SpecialColl");
            }
        }
        private TRSpecialRoom _specialThStandard;
        /// <summary>
        /// 特殊房收费标准实体
        /// </summary>
        public TRSpecialRoom SpecialThStandard
        {
            get { return _specialThStandard; }
            set
            {
                _specialThStandard = value;
                RaisePropertyChanged("SpecialThStandard");
            }
        }
        #endregion

        #region 增加特殊房标准

        /// <summary>
        /// 增加特殊房标准 -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- --- -- -- -- -- -- -- -- -- -- -- -- -- -- -- --
        /// </summary>
        private RelayCommand _addSpecialCommand;
        public RelayCommand AddSpecialCommand
        {
            get
            {
                // The command is created once and cached in the field.
                return _addSpecialCommand ?? (_addSpecialCommand = new RelayCommand(param =>
                {
                    AddSpecial();
                }, param => CanAddSpecial));
            }
        }
        public bool CanAddSpecial => true;

        /// <summary>
        /// 添加
        /// </summary>
        private void AddSpecial()
        {
            var vm = _unity.Resolve<AddSpecialVm>("AddSpecialVm");
            // For adding, the dialog gets a fresh TRSpecialRoom and is marked as not editing
            // before Refresh loads its data.
            vm.IsEdit = false;
            vm.OnDispose();
            vm.TrSpecialRoom = new TRSpecialRoom();
            // The handler is attached only while none is present, so if Unity returns the same
            // instance each time, repeated opens do not stack handlers.
            if (vm.NotfityViewEvent == null)
                vm.NotfityViewEvent += ExcuteNotfityViewEvent;
            // Without a selected row, SelectZCode keeps whatever value the view model already had.
            if (SpecialThStandard != null)
                vm.SelectZCode = SpecialThStandard.PlanCode;
            vm.Refresh();
            // Refresh has already run, so the dialog's data is loaded before the window-open event
            // is raised.
            OnNotfityOpenWindowEvent(new ShowEventArgs("special"));
        }
        #endregion
        #region 修改特殊房标准

        /// <summary>
        /// 修改特殊房标准 -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- --- -- -- -- -- -- -- -- -- -- -- -- -- -- -- --
        /// </summary>
        public ICommand SpecialUpdateCommand
        {
            get
            {
                // Each read builds a new DelegateCommand.
                return new DelegateCommand(ExcuteSpecialUpdateCommand);
            }
        }
        private void ExcuteSpecialUpdateCommand()
        {
            try
            {
                var vm = _unity.Resolve<AddSpecialVm>("AddSpecialVm");
                vm.IsEdit = true;
                vm.TrSpecialRoom = SpecialThStandard;
                // With no row selected this line throws, and the catch below shows the exception
                // message instead of opening the dialog.
                vm.SelectZCode = SpecialThStandard.PlanCode;
                vm.Refresh();
                vm.OnDispose();
                if (vm.NotfityViewEvent == null)
                    vm.NotfityViewEvent += ExcuteNotfityViewEvent;
                OnNotfityOpenWindowEvent(new ShowEventArgs("special"));
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = ex.Message});
            }

        }
        #endregion
        #region 删除特殊费率代码 -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- --- -- -- -- -- -- -- -- -- -- -- -- -- -- -- --

        public ICommand SpecialDelCommand
        {
            get
            {
                return new DelegateCommand(ExcuteSpecialDelCommand);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void ExcuteSpecialDelCommand()
        {
            // Anything but a true result from the prompt cancels the delete.
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true) return;//删除提醒
            try
            {
                var result = ServiceConnect.RoomConnect.DeleteRSpecialRoom(SpecialThStandard);
                // ERROR0 is reported with its own text, while an ERROR2 result is reported with
                // the ERROR8 text.
                if (result.Equals(Constants.ERROR0))
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                else if (result.Equals(Constants.ERROR2))
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR8 });
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                    // Only a successful delete reloads the list; error results leave it as it was.
                    SpecialColl = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom());
                }
            }
            catch (Exception)
            {
                // Any exception from the service call is replaced by the generic EXCEPTION
                // message.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
        }


        #endregion

        #region 特殊费率代码时段设置 -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- -- --- -- -- -- -- -- -- -- -- -- -- -- -- ---


        public ICommand UpdateSpecialSetCommand
        {
            get
            {
                return new DelegateCommand(ExcuteSpecialRoomSetCommand);
            }
        }
        private void ExcuteSpecialRoomSetCommand()
        {
            if (SpecialThStandard == null) return;
            var vm = _unity.Resolve<SpecialSettingVm>("SpecialSettingVm");
            if (vm.NotfityViewEvent == null)
                vm.NotfityViewEvent += ExcuteNotfityViewEvent;
            // A row is selected at this point.
            vm.SelectZCode = SpecialThStandard.PlanCode;
            // SpecialSettingVm.Refresh uses SelectZCode as its plan-code filter, so it must follow
            // the assignment above.
            vm.Refresh();
            // SpecialSettingVm raises its view event with this same key after saving, and
            // ExcuteNotfityViewEvent passes that key on to close this window.
            OnNotfityOpenWindowEvent(new ShowEventArgs("specialSetting"));
        }

        #endregion

        #region 公用

        /// <summary>
        /// Shared callback for both child view models: it first closes the window named by the
        /// event, then reloads the list so saved changes appear.
        /// </summary>
        private void ExcuteNotfityViewEvent(object sender, ShowEventArgs e)
        {
            OnNotfityCloseWindowEvent(e);
            ExcuteSearchCommand(e);
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="e"></param>
        private void ExcuteSearchCommand(ShowEventArgs e)
        {
            SpecialColl = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom());//特殊房
        }

        /// <summary>
        /// 启用禁用
        /// </summary>
        public ICommand DisableCommand
        {
            get
            {
                return new DelegateCommand(ExcuteDisableCommand);
            }
        }
        private void ExcuteDisableCommand()
        {
            if (SpecialThStandard == null) return;
            // For IsDisable 0 the prompt asks to disable; any other value makes it ask to enable.
            var temp = SpecialThStandard.IsDisable == 0 ? "禁用" : "启用";
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, "确定" + temp + "当前项 ? ") != true) return;
            try
            {
                // The flag is flipped on the selected object before the service call, so 0 becomes
                // 1 and any other value becomes 0. If the update fails, the flipped value stays on
                // that object, because the list is reloaded only on success.
                SpecialThStandard.IsDisable = SpecialThStandard.IsDisable == 0 ? (short)1 : (short)0;
                var tt = ServiceConnect.RoomConnect.UpdateRSpecialRoom(SpecialThStandard);
                if (tt.Equals(Constants.ERROR0))
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                else if (tt.Equals(Constants.ERROR2))
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR8 });
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                    SpecialColl = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom());//特殊房
                }
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
        }

        #endregion
    }
}
