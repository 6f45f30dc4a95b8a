/*
 * Loads system setting rows flagged IsLink = 1 from the hotel service, optionally narrowed to one
 * ParentTab category held in _par. Each row is wrapped in an editor view model chosen by its
 * ControlType, and the editors are collected in VmCollection for the UI. Every loaded row is
 * subscribed to, so any row whose FirstValue changes is remembered in _thSysConstants.
 * UpdateCommand then sends only those remembered rows in one batch update and reloads afterwards.
 * The filter command and Refresh both rebuild the editors through ConvertTemplate.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;

namespace LinkManagement.ViewModel {
    public class LS_GlobalSettingVm:BaseViewModel
    {
        private IUnityContainer _unity;
        /// <summary>
        /// Current category filter, where 0 means no ParentTab filter. It stays set between calls,
        /// so Refresh after a save reloads the same category.
        /// </summary>
        private int _par;

        public LS_GlobalSettingVm(IUnityContainer unity)
        {
            _unity = unity;
            DisPlayName = "全局参数设置";      
            FifterCommand = new DelegateCommand<string>(ExcuteFifter);
            // The collection must exist before Refresh, which clears it. With _par still 0, the
            // first load returns every IsLink setting.
            ThSysConstantsCollection =new ObservableCollection<THSysConstant>();
            Refresh();
        }

        #region 顶部筛选按钮
        /// <summary>
        /// 选择按钮事件
        /// </summary>
        public ICommand FifterCommand { get; set; }

        private void ExcuteFifter(string parameter)
        {
            // A non-numeric parameter reloads nothing (TryParse sets _par to 0); 0 reloads every
            // setting here, and other numbers reload that category through Refresh.
            if (int.TryParse(parameter, out _par))
            {
                if (_par == 0)
                {
                    ThSysConstantsCollection.Clear();
                    ObservableCollection<THSysConstant> list = ServiceConnect.HotelConnect.LS_SearchHSysConstant(new THSysConstant()
                        {
                            IsLink = 1
                        });

                    // The property now points at the list the service returned. The Clear above
                    // only affected the previous list.
                    ThSysConstantsCollection = list;
                    ConvertTemplate(ThSysConstantsCollection);
                }
                else
                    Refresh();
            }
        }
        #endregion

        #region 数据
        public ObservableCollection<THSysConstant> ThSysConstantsCollection { get; set; }
        #endregion 

        /// <summary>
        /// 刷新查询
        /// </summary>
        public void Refresh()
        {
            ThSysConstantsCollection.Clear();
            // For example, parameter "3" sets _par to 3 and queries ParentTab = 3 with IsLink = 1.
            // A _par of 0 drops the ParentTab condition.
            ObservableCollection<THSysConstant> list = _par != 0 ? 
                ServiceConnect.HotelConnect.LS_SearchHSysConstant(new THSysConstant() { ParentTab = _par, IsLink = 1 }) 
                : ServiceConnect.HotelConnect.LS_SearchHSysConstant(new THSysConstant() { IsLink = 1});
            ThSysConstantsCollection = list;
            ConvertTemplate(ThSysConstantsCollection);
        }



        /// <summary>
        /// 判断配置类型转换
        /// </summary>
        /// <param name="thSysConstants"></param>
        public void ConvertTemplate(ObservableCollection<THSysConstant> thSysConstants)
        {
            // Editors are rebuilt from scratch on every load, so stale editors from the previous
            // category never remain.
            VmCollection.Clear();
            // The loop reads the ThSysConstantsCollection property, not the parameter. Both
            // callers here pass that same collection.
            foreach (THSysConstant thSys in ThSysConstantsCollection)
            {
                // Each row is subscribed so that edits made through its editor reach
                // sysConstant_PropertyChanged. A row whose ControlType matches none of the cases
                // below gets no editor but is still subscribed.
                thSys.PropertyChanged += sysConstant_PropertyChanged;
                //下拉列表
                if (thSys.ControlType == "1")
                {
                    VmCollection.Add(new GlobalParametersSetting.ViewModel.ComBoxVm(thSys));
                }
                //文本框
                else if (thSys.ControlType == "2")
                {
                    GlobalParametersSetting.ViewModel.TextBoxVm textBox = new GlobalParametersSetting.ViewModel.TextBoxVm(thSys);
                    VmCollection.Add(textBox);
                }
                //日期框
                else if (thSys.ControlType == "3")
                {
                    VmCollection.Add(new GlobalParametersSetting.ViewModel.DateTimeVm(thSys));
                }
                else if (thSys.ControlType == "4")
                {
                    VmCollection.Add(new GlobalParametersSetting.ViewModel.ColorVm(thSys));
                }
                //复选框
                else if (thSys.ControlType == "0")
                {
                        // Checkbox rows with code M_HYJF are left out of the UI.
                        if(!thSys.Code.Equals("M_HYJF"))
                            VmCollection.Add(new GlobalParametersSetting.ViewModel.CheckBoxVm(thSys));
                }
            }
        }

        /// <summary>
        /// Rows edited since the last successful save, each held once. This list survives reloads
        /// and is cleared only when the batch update succeeds.
        /// </summary>
        private readonly List<THSysConstant> _thSysConstants = new List<THSysConstant>();
        void sysConstant_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var sysConstant = sender as THSysConstant;
            if (sysConstant==null) return;
            var pro = e.PropertyName;
            
            switch (pro)
            {
                // Only FirstValue changes mark a row as pending; changes to other properties are
                // ignored.
                case "FirstValue":
                    if (!_thSysConstants.Contains(sysConstant))
                    {
                        _thSysConstants.Add(sysConstant);
                    }
                    break;
            }
        }

        /// <summary>
        /// 更新系统参数配置事件
        /// </summary>
        private ICommand _updateCommand;
        public ICommand UpdateCommand
        {
            get
            {
                // The command is created on first access and then reused. CanSave always returns
                // true, so the command is always enabled.
                return _updateCommand ??
                       (_updateCommand =
                        new RelayCommand(param => Update(), param => CanSave));
            }
        }

        private void Update()
        {
            // The pending rows are copied to an array, which becomes the batch sent to the
            // service.
            THSysConstant[] thSysConstants = new THSysConstant[_thSysConstants.Count];
            _thSysConstants.CopyTo(thSysConstants);

            // The P-BFR row is checked only if it is among the edited rows and has a non-blank
            // value. A failed CkServerPath check shows "<Name>不可用" and stops the whole save,
            // without clearing the pending rows or reloading.
            var model = thSysConstants.Where(x => x.Code == "P-BFR").FirstOrDefault();
            //验证ip和端口
            if (model != null && !string.IsNullOrWhiteSpace(model.FirstValue) && !ServiceConnect.HotelConnect.CkServerPath(model.FirstValue.Trim()))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = model.Name + "不可用" });
                return;
            }

            // The pending list is cleared only when the service reports success. Refresh runs
            // either way and reloads the current _par category.
            if (ServiceConnect.HotelConnect.BatchUpdateHSysConstant(thSysConstants))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存成功" });
                _thSysConstants.Clear();
            }
            Refresh();
        }
        #region 绑定属性
        private bool _allRadio = true;
        /// <summary>
        /// 复选框默认值：true
        /// </summary>
        public bool AllRadio
        {
            get { return _allRadio; }
            set
            {
                _allRadio = value;
                RaisePropertyChanged("AllRadio");
            }
        }
        #endregion

        #region UI上显示的控件容器

        private ObservableCollection<BaseViewModel> _vmCollection;
        /// <summary>
        /// UI上显示的数据集合
        /// </summary>
        public ObservableCollection<BaseViewModel> VmCollection
        {
            // The collection is created on first read, so ConvertTemplate can clear it even before
            // anything has been assigned.
            get { return _vmCollection ?? (_vmCollection = new ObservableCollection<BaseViewModel>()); }
            set
            {
                _vmCollection = value;
                RaisePropertyChanged("VmCollection");
            }
        }
        #endregion
        /// <summary>
        /// 全局参数配置可以保存的条件
        /// </summary>
        public bool CanSave
        {
            get { return true; }
        }
    }
}
