/*
 * Lists lease item records and drives one shared add/edit view model, while deletes are handled
 * here. Add and edit both resolve the named AddLeaseViewModel from the container. Each attaches
 * ExcuteRefresh to its NotfityViewEvent when no handler is attached yet, fills its fields and
 * raises the open-window event. When the child raises its event, ExcuteRefresh reloads the whole
 * list and raises the close-window event. A static counter makes sure the AddLeaseView region
 * registration happens on the first construction only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Common.Command;
using Common.ViewModelBase;
using Common.Event;
using Common.ShowWindow;
using Common;

using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using System.ComponentModel;
using System.Windows.Input;

namespace RoomManager.ViewModel
{
    public class LeaseManagerViewModel:BaseViewModel, INotifyPropertyChanged
    {
        

        /// <summary>
        /// Supplied by the constructor; used to resolve the child view model and to register its
        /// view.
        /// </summary>
        private IUnityContainer _unity = null;
        private IRegionManager _region = null;
        /// <summary>
        /// Static, so it is shared by every instance in the process.
        /// </summary>
        static int count = 0;

        #region 命令
        private RelayCommand _addCommand = null;
        private RelayCommand _updateCommand = null;
        private RelayCommand _delCommand = null;

        #endregion

        #region 私有属性

        private ObservableCollection<TULeaseManger> _leasemangerlist;
        private TULeaseManger _selectleaseitem;
        #endregion

        #region 构造函数

        public LeaseManagerViewModel(IUnityContainer unity, IRegionManager region)
        {

            DisPlayName = "租赁物品管理";
            _unity = unity;
            _region = region;

            // Trace: the 1st construction registers the view and the 2nd and 3rd do nothing. The
            // 4th pushes the count to 4, which resets it to 2, so the count never returns to 1 and
            // the registration never runs again.
            count++;
            if (count == 1)
            {
            	_region.RegisterViewWithRegion("AddLeaseView", () => _unity.Resolve<AddLeaseViewModel>("AddLeaseViewModel")); 
            } 
            else if(count > 3)
            {
                count = 2;
            }

            Refresh();
        }
        #endregion

        #region 刷新数据

        public void Refresh()
        {
            // A fresh collection replaces the old one; the setter raises the change for the grid.
            LeaseMangerList = new ObservableCollection<TULeaseManger>();
            // An empty TULeaseManger is passed, so no filter field is set on the search.
            TULeaseManger[] obc = ServiceConnect.UserConnect.SearchULeaseManger(new TULeaseManger());
            // A null or empty result leaves the new list empty.
            if (obc != null && obc.Count() > 0)
            {
                foreach (TULeaseManger queryitem in obc)
                {
                    LeaseMangerList.Add(queryitem);
                }
            }
        }

        #endregion

        #region 处理更个子窗口发送的需要刷新数据事件
        /// <summary>
        /// Handles the child window's notification: it reloads first and then asks the view to
        /// close the child window.
        /// </summary>
        public void ExcuteRefresh(object sender, ShowEventArgs e)
        {
            this.Refresh();
            this.OnNotfityCloseWindowEvent(null);
        }
        #endregion

        #region 处理增加、编辑、删除等按钮事件

        public ICommand AddLeaseCommand
        {
            get
            {
                // The command is built once on first read and cached; the other two commands below
                // work the same way.
                if (null == _addCommand)
                    _addCommand = new RelayCommand((param) => this.AddHandle());
                return _addCommand;

            }
        }

        public ICommand UpdateCommand
        {
            get
            {
                if (null == _updateCommand)
                    _updateCommand = new RelayCommand((param) => this.UpdateItemHandle());
                return _updateCommand;

            }
        }

        public ICommand DelCommand
        {
            get
            {
                if (null == _delCommand)
                    _delCommand = new RelayCommand((param) => this.DelItemHandle());
                return _delCommand;

            }
        }


        /// <summary>
        /// 增加
        /// </summary>
        public void AddHandle()
        {
            AddLeaseViewModel addLease = _unity.Resolve<AddLeaseViewModel>("AddLeaseViewModel");
            // The handler is added only while the event has no subscribers, so reopening on an
            // instance that already has one does not add a second refresh.
            if (addLease.NotfityViewEvent == null)
            {
                addLease.NotfityViewEvent += new EventHandler<ShowEventArgs>(this.ExcuteRefresh);
            }
            // Add mode clears these fields so values from an earlier edit do not show in the new
            // form.
            addLease.IsAddFlag = true;//true:新增 false：修改
            addLease._title = null;
            addLease._lease_price = null;
            addLease._items_code = null;
            addLease._inde_price = null;
            addLease._remark = null;
            addLease.OnDispose();
            this.OnNotfityOpenWindowEvent(null);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public void UpdateItemHandle()
        {

            // Nothing is done when no row is selected.
            if (SelectLeaseItem == null)
            {
                return;
            }
            AddLeaseViewModel addLease = _unity.Resolve<AddLeaseViewModel>("AddLeaseViewModel");
            if (addLease.NotfityViewEvent == null)
            {
                addLease.NotfityViewEvent += new EventHandler<ShowEventArgs>(this.ExcuteRefresh);
            }
            // Edit mode copies the selected row's values into the child's fields.
            addLease.IsAddFlag = false;//true:新增 false：修改
            addLease._id = SelectLeaseItem.Id;
            addLease._items_code = SelectLeaseItem.ItemsCode;
            addLease._title = SelectLeaseItem.Title;
            addLease._lease_price = SelectLeaseItem.LeasePrice;
            addLease._items_code = SelectLeaseItem.ItemsCode;
            addLease._inde_price = SelectLeaseItem.IndePrice;
            addLease._remark = SelectLeaseItem.Remark;
            addLease.OnDispose();
            this.OnNotfityOpenWindowEvent(null);
        }
        /// <summary>
        /// 删除该条记录
        /// </summary>
        public void DelItemHandle()
        {
            // Any answer other than true, including null, cancels the delete.
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true)
            {
                return;
            }
            
            string result =  ServiceConnect.UserConnect.DeleteULeaseManger(SelectLeaseItem);
            if (result.Equals(Constants.SUCCESS))
            {
                // On success the row is removed locally, with no round trip to reload the list.
                this.LeaseMangerList.Remove(this.SelectLeaseItem);
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = Constants.SUCCESS });
            }
            else if (result.Equals(Constants.ERROR2))
            {
                // Constants.ERROR2 is shown as is; any other result falls through to
                // Constants.ERROR0.
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                {
                    Message = Constants.ERROR2
                });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                {
                    Message = Constants.ERROR0
                });
            }
        }
        #endregion

        #region 其余属性
        public ObservableCollection<TULeaseManger> LeaseMangerList
        {
             get{
                 // Created on first read so the binding never gets null.
                 if (_leasemangerlist == null)
                 {
                     _leasemangerlist = new ObservableCollection<TULeaseManger>();
                 }
                 return _leasemangerlist;
             }

             set
             {
                 _leasemangerlist = value;
                 RaisePropertyChanged("LeaseMangerList");
             }
        }
        public TULeaseManger SelectLeaseItem
        {
            get
            {
                return _selectleaseitem;
            }
            set
            {
                _selectleaseitem = value;
                RaisePropertyChanged("SelectLeaseItem");
                
            }

        }
        #endregion
    }
}
