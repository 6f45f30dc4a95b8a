/*
 * Shows global lock parameter records page by page and lets the view edit or delete them. Every
 * load goes through Refresh, which keeps IsBusy set until the load's completion callback runs.
 * Editing opens a modal dialog and deleting asks for confirmation and calls the room service. Both
 * then reload the first page. A static counter makes only the first construction register the add
 * view with the region.
 */
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.UserModels;
using RoomManager.Bussiness;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Common.ViewModelBase;
using Common;
using RoomManager.View;
using Common.ShowWindow;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// 房间锁定设置
    /// </summary>
    public class SpecialLockSettingViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private IUnityContainer _unity;
        private IRegionManager _region;
        /// <summary>
        /// This counter is shared by every instance and only guards the one-time region
        /// registration below.
        /// </summary>
        static int count = 0;
        public SpecialLockSettingViewModel(IUnityContainer unity, IRegionManager region)
        {
            this._unity = unity;
            this._region = region;
            count++;
            // Trace: constructions 1 through 4 set count to 1, 2, 3 and 4, and the fourth is reset
            // to 2. Count therefore stays between 2 and 3 and never returns to 1, so registration
            // happens once.
            if (count == 1)
            {
                //应用于模块化时，将脱离当前程序容器
                _region.RegisterViewWithRegion("AddSpecialLockSettingView", () => _unity.Resolve<AddSpecialLockSettingViewModel>("AddSpecialLockSettingViewModel"));
                _unity.Resolve<BaseViewModel>("AddSpecialLockSettingView");
            }
            else if (count > 3)
            {
                count = 2;
            }
            //加载配置
            Refresh();
        }
		/// <summary>
		/// Both commands call this without an argument, so after any edit or delete the list
		/// returns to page 1.
		/// </summary>
		public void Refresh(int pageIndex = 1)
        {
            IsBusy = true;
            // The first delegate does the loading, and the second is the only place IsBusy is
            // cleared.
            new AsyncLoadData().LoadData(() => //加载主数据
            {
                TRGlobalLockPara para_model = new TRGlobalLockPara();
                // Page is assigned first because ItemList is taken from its List.
                Page = ServiceConnect.RoomConnect.SearchTRGlobalLockParaPage(para_model, new PageUtil(pageIndex) { PageIndex = pageIndex, Pagesize = Constants.Pagesize });
                ItemList = Page.List;
            }, () =>
            {
                IsBusy = false;
            });
        }
        #region 暴露给view的属性和命令
        /// <summary>
        /// 左边列表选中项
        /// </summary>
        private TRGlobalLockPara _SelectedItem;
        public TRGlobalLockPara SelectedItem
        {
            // This getter never returns null, but the empty object it creates on first read raises
            // no change notification.
            get { return _SelectedItem ?? (_SelectedItem = new TRGlobalLockPara()); }
            set
            {
                _SelectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }
        /// <summary>
        /// 左边列表
        /// </summary>
        private ObservableCollection<TRGlobalLockPara> _ItemList;
        public ObservableCollection<TRGlobalLockPara> ItemList
        {
            get { return _ItemList ?? (_ItemList = new ObservableCollection<TRGlobalLockPara>()); }
            set
            {
                _ItemList = value;
                RaisePropertyChanged("ItemList");
            }
        }
        /// <summary>
        /// 分页的类
        /// </summary>
        private DataPage<TRGlobalLockPara> _Page;
        public DataPage<TRGlobalLockPara> Page
        {
            get { return _Page ?? (_Page = new DataPage<TRGlobalLockPara>()); }
            set
            {
                _Page = value;
                RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        public DelegateCommand<object> UpdateCommand
        {
            get
            {
                // Each read builds a new command, and CanExecUpdate always allows it.
                return new DelegateCommand<object>(ExecUpdate, CanExecUpdate);
            }
        }
        private bool CanExecUpdate(object o)
        {
            return true;
        }
        private void ExecUpdate(object o)
        {
            //更新的情况设置
            AddSpecialLockSettingView view = new AddSpecialLockSettingView(o as TRGlobalLockPara);
            // ShowDialog blocks until the dialog closes, so the Refresh below sees its changes.
            view.ShowDialog();
            Refresh();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand<object> DelCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecDelete, CanExecDelete);
            }
        }
        private bool CanExecDelete(object o)
        {
            return true;
        }
        private void ExecDelete(object o)
        {
            var cancel = UMessageBox.Show(Constants.TOOLTIPTITLE, "确定删除当前项?删除之后不可恢复");
            // Any result other than true aborts without calling the service.
            if (cancel != true) return;
            string result = ServiceConnect.RoomConnect.DeleteTRGlobalLockPara(o as TRGlobalLockPara);
            // The service's returned string is shown unchanged, and the list is reloaded whatever
            // it says.
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
            Refresh();
        }
		#endregion
    }
}
