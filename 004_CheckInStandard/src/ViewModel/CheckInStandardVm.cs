/*
 * Backs the list of regular room standards (THStandard). It loads every standard from the hotel
 * service, keeps the selected row, and offers add, edit, delete and enable/disable commands. Add
 * and edit resolve the named AddOrdinaryVm from the Unity container, set its mode and record,
 * subscribe to its notify event and ask the host to open the "ordinary" window. When that dialog
 * raises its event, ExcuteNotfityViewEvent closes the window and reloads the list. Delete and
 * disable call the service directly, map its returned code to a message, and reload the list only
 * when no error code matches. A static counter shared by every instance makes the constructor
 * register the dialog view with the "AddOrdinary" region on the first construction only.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Constants = Common.Constants;

namespace CheckInStandard.ViewModel
{
    /// <summary>
    /// 常规房标准
    /// </summary>
    public class CheckInStandardVm:BaseViewModel
    {
        private IRegionManager _region;
        private IUnityContainer _unity;
        //统计进入该界面次数，当次数大于3时则赋值为初始进入界面2
        private static int count = 0;

        private THStandard _thStandard;
        private ObservableCollection<THStandard> _standardColl = new ObservableCollection<THStandard>();
        /// <summary>
        /// Each construction bumps the static count. Only the first one (count 1) registers the
        /// view, and any count above 3 is pulled back to 2, so the value runs 1, 2, 3, 4→2, 3, 4→2
        /// and never returns to 1. The list is loaded last, after the region setup.
        /// </summary>
        public CheckInStandardVm(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "入住标准";
            _region = region;
            _unity = unity;
            count ++;
            if (count == 1)
            {
                // The factory lambda runs when the region builds the view, not here, so
                // AddOrdinaryVm is resolved by the name "AddOrdinaryVm" only at that point.
                _region.RegisterViewWithRegion("AddOrdinary", () => _unity.Resolve<AddOrdinaryVm>("AddOrdinaryVm"));
            }
            //当点击了常规房则进入三次，存放空间多了两个AddOrdinary界面，则跳转次数赋值为2
            else if (count > 3)
            {
                count = 2;
            }
                
            Refresh();
        }

        /// <summary>
        /// Passes an empty THStandard as the search filter and replaces StandardColl with the
        /// result. The setter raises change notification so bindings switch to the new collection.
        /// </summary>
        public void Refresh()
        {
            var tHStandard = new THStandard();
            StandardColl = ServiceConnect.HotelConnect.SearchHStandard(tHStandard);
        }
        /// <summary>
        /// 常规房集合
        /// </summary>
        public ObservableCollection<THStandard> StandardColl
        {
            get { return _standardColl; }
            set { _standardColl = value; RaisePropertyChanged("StandardColl"); }
        }
        /// <summary>
        /// 传入的当前选中对象
        /// </summary>
        public THStandard ThStandard
        {
            get { return _thStandard; }
            set { _thStandard = value; RaisePropertyChanged("ThStandard"); }
        }

        private RelayCommand _addOrdinaryCommand;

        /// <summary>
        /// 新增
        /// </summary>
        public RelayCommand AddOrdinaryCommand
        {
            get
            {
                if (_addOrdinaryCommand == null)
                {
                    // Built once on first read and then cached. Its can-execute check goes through
                    // CanAddOrdinary, which returns true, so the command is always enabled.
                    _addOrdinaryCommand = new RelayCommand(param => AddOrdinary(), param => CanAddOrdinary);
                }
                return _addOrdinaryCommand;
            }
        }
        /// <summary>
        /// 新增界面弹出
        /// </summary>
        private void AddOrdinary()
        {
            var addOrdinary = _unity.Resolve<AddOrdinaryVm>("AddOrdinaryVm");
            // IsEdit true with a null record marks the add case. The edit command uses IsEdit
            // false with the selected row instead.
            addOrdinary.IsEdit = true;
            addOrdinary.ThStandard = null;

            addOrdinary.OnDispose();
            addOrdinary.Refresh();
            // Subscribing before the window opens lets the dialog's notify event reach
            // ExcuteNotfityViewEvent, which closes the window and reloads the list. A subscription
            // is added on every call.
            addOrdinary.NotfityViewEvent += ExcuteNotfityViewEvent;
            OnNotfityOpenWindowEvent(new ShowEventArgs("ordinary"));
        }
        /// <summary>
        /// 可以新增的判断
        /// </summary>
        public bool CanAddOrdinary
        {
            get { return true; }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public ICommand OrdinaryUpdateCommand
        {
            get
            {
                // Unlike AddOrdinaryCommand, a new DelegateCommand is created on every read of
                // this property.
                return new DelegateCommand(ExcuteOrdinaryUpdateCommand);
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        private void ExcuteOrdinaryUpdateCommand()
        {
            try
            {
                var addOrdinary = _unity.Resolve<AddOrdinaryVm>("AddOrdinaryVm");
                addOrdinary.IsEdit = false;
                // Passes the ThStandard reference as is, which is null when nothing is selected.
                addOrdinary.ThStandard = ThStandard;
                addOrdinary.Refresh();
                addOrdinary.OnDispose();
                addOrdinary.NotfityViewEvent += ExcuteNotfityViewEvent;
                OnNotfityOpenWindowEvent(new ShowEventArgs("ordinary"));
            }
            catch (Exception)
            {
                // Any exception from resolving or preparing the dialog is shown as the generic
                // EXCEPTION message and is not propagated.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        public ICommand OrdinaryDelCommand
        {
            get
            {
                return new DelegateCommand(ExcuteOrdinaryDelCommand);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void ExcuteOrdinaryDelCommand()
        {
            bool? isShow = Common.ShowWindow.UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
            // Proceeds only on an explicit true; false and null both cancel before the service is
            // called.
            if (isShow != true) return;
            try
            {
                // The service returns a string code. Each known error code shows a message and
                // returns, so the list is reloaded only when none of them matches. ERROR2 is
                // reported with the ERROR8 text; the other codes use their own.
                var delInfo = ServiceConnect.HotelConnect.DeleteHStandard(ThStandard);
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
                if (delInfo.Equals(Constants.ERROR3))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR3 });
                    return;
                }
                if (delInfo.Equals(Constants.ERROR20))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR20 });
                    return;
                }
                // Any other return value counts as success: SUCCESS is shown and the list is
                // re-queried with an empty filter.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                var tHStandard = new THStandard();
                StandardColl = ServiceConnect.HotelConnect.SearchHStandard(tHStandard);
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });

            }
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
            if (ThStandard == null) return;
            string isDisableName = ThStandard.IsDisable == 0 ? "禁用" : "启用";
            bool? isShow = Common.ShowWindow.UMessageBox.Show(Constants.TOOLTIPTITLE, "确定" + isDisableName + "当前项 ? ");
            if (isShow != true) return;
            try
            {
                // The flag is flipped on the selected object itself before the update call, so the
                // object sent carries the new value: 0 becomes 1, and any non-zero value becomes
                // 0.
                ThStandard.IsDisable = (short)(ThStandard.IsDisable == 0 ? 1 : 0);
                var info = ServiceConnect.HotelConnect.UpdateHStandard(ThStandard);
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
                if (info.Equals(Constants.ERROR3))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR3 });
                    return;
                }
                if (info.Equals(Constants.ERROR20))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR20 });
                    return;
                }
                // Unlike delete, the success branch shows the service's own returned string rather
                // than the SUCCESS constant.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = info });
                var tHStandard = new THStandard();
                StandardColl = ServiceConnect.HotelConnect.SearchHStandard(tHStandard);
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
        }

        /// <summary>
        /// Handler for the dialog's notify event. It closes the window named in the event args,
        /// then reloads the list.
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
            // The event args are not used. This runs the same empty-filter query as Refresh.
            var tHStandard = new THStandard();
            StandardColl = ServiceConnect.HotelConnect.SearchHStandard(tHStandard);
        }
    }
}
