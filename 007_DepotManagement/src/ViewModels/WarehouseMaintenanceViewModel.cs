/*
 * Maintains the warehouse list. It adds and edits warehouses through the AddWareHouse dialog,
 * toggles their Stop flag, and deletes them after confirmation. The warehouse whose code is the
 * current user's HotelCode followed by "000001" is treated as the system preset, and both the stop
 * and edit commands refuse it. Add, edit, a successful stop toggle and a successful delete all end
 * with Refresh, which reloads the full list from the server.
 */
using Common;
using Common.Event;
using Common.ShowWindow;
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 仓库维护
    /// </summary>
    public class WarehouseMaintenanceViewModel : BaseViewModel
    {
        #region 属性

        private ObservableCollection<MELREVIO.Server.Models.Depot.TWWarehouse> _warehouseList;
        private MELREVIO.Server.Models.Depot.TWWarehouse _addWarehouse;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public WarehouseMaintenanceViewModel()
        {
            Refresh();
        }
        #endregion

        #region 操作
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            WarehouseList = new ObservableCollection<MELREVIO.Server.Models.Depot.TWWarehouse>();
            TWWarehouse warehouse = new TWWarehouse();
            // The empty collection assigned just above is immediately replaced by the search
            // result. The "0" argument is passed through unchanged.
            WarehouseList = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchWWarehouse(warehouse, "0");
        }


        #endregion
        #region 集合
        /// <summary>
        /// 仓库集合
        /// </summary>
        public ObservableCollection<MELREVIO.Server.Models.Depot.TWWarehouse> WarehouseList
        {
            // Lazily creates an empty collection so the getter never returns null.
            get { return _warehouseList ?? (_warehouseList = new ObservableCollection<TWWarehouse>()); }
            set
            {
                _warehouseList = value;
                RaisePropertyChanged("WarehouseList");
            }
        }

        /// <summary>
        /// 增加仓库
        /// </summary>
        public MELREVIO.Server.Models.Depot.TWWarehouse AddWarehouse
        {
            // Lazily creates a WWareHouse so the getter never returns null.
            get { return _addWarehouse ?? (_addWarehouse = new WWareHouse()); }
            set
            {
                _addWarehouse = value;
                RaisePropertyChanged("AddWarehouse");
            }
        }
        #endregion
        #region 命令

        /// <summary>
        /// 增加仓库
        /// </summary>
        private void ExecAddWarehouse(object obj)
        {
            // The row, or null when the parameter is not a TWWarehouse, is passed to the dialog.
            // The list reloads after the modal dialog closes.
            var add = new AddWareHouse(obj as TWWarehouse);
            add.Owner = Application.Current.MainWindow;
            add.ShowDialog();
            Refresh();
        }
        private bool CanExecWarehouse(object obj)
        {
            return true;
        }
        public DelegateCommand<object> AddWarehouseCommand
        {
            get { return new DelegateCommand<object>(ExecAddWarehouse, CanExecWarehouse); }
        }

        /// <summary>
        /// 维护仓库
        /// </summary>
        public DelegateCommand<object> StopCommand
        {
            get { return new DelegateCommand<object>(ExecStop, CanStop); }
        }

        private bool CanStop(object arg)
        {
            return true;
        }

        private void ExecStop(object obj)
        {
            AddWarehouse = obj as TWWarehouse;
            // The preset code is the user's HotelCode followed by "000001"; for example, HotelCode
            // "H01" gives "H01000001". GetUser's result is cast to THUser to read that code.
            if (_addWarehouse.WarehouseCode == ((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HotelCode + "000001")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "系统预置仓库不能禁用！" });
                return;
            }
            TWWarehouse supp = new TWWarehouse();
            string s;
            // A warehouse with Stop 1 is sent with 0 and labelled "禁用"; any other value is sent as
            // 1 and labelled "启用". Only Id and Stop are sent.
            if (AddWarehouse.Stop == 1)
            {
                supp = new TWWarehouse()
                {
                    Id = AddWarehouse.Id,
                    Stop = 0
                };
                s = "禁用";
            }
            else
            {
                supp = new TWWarehouse()
                {
                    Id = AddWarehouse.Id,
                    Stop = 1
                };
                s = "启用";
            }
            bool flag = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.UpdateWWarehouse(supp);
            if (flag == false)
            {
                // The label chosen above names the failed action in the message box, and the list
                // is not reloaded.
                MessageBox.Show(s + "失败！");
                return;
            }
            Refresh();
        }

        /// <summary>
        /// 删除仓库
        /// </summary>
        public DelegateCommand<object> DelCommand
        {
            get { return new DelegateCommand<object>(ExcuteDelCommand, CanDel); }
        }

        private bool CanDel(object arg)
        {
            return true;
        }


        public void ExcuteDelCommand(object obj)
        {
            var dialog = Common.ShowWindow.UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
            // Anything other than true from the confirmation box, including null, cancels the
            // delete.
            if (dialog != true) return;

            AddWarehouse = obj as TWWarehouse;
            var result = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.DeleteWWarehouse(AddWarehouse);
            // Only ERROR0 and ERROR2 are treated as failures. ERROR2 means the warehouse still has
            // stock linked to it, and any other result is reported as success and triggers a
            // reload.
            if (result.Equals(Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "删除失败" });
                return;
            }
            if (result.Equals(Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该仓库已关联库存"});
                return;
            }

            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
            Refresh();
        }

        /// <summary>
        /// 编辑仓库
        /// </summary>
        public DelegateCommand<object> EditCommand
        {
            get { return new DelegateCommand<object>(ExecEdit, CanEdit); }
        }

        private void ExecEdit(object obj)
        {
            TWWarehouse twWarehouse = obj as TWWarehouse;
            // Same preset-warehouse check as ExecStop, so the preset cannot be edited either.
            if (twWarehouse.WarehouseCode == ((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HotelCode + "000001")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "系统预置仓库不能修改！" });
                return;
            }
            var add = new AddWareHouse(twWarehouse);
            add.Owner = Application.Current.MainWindow;
            add.Header = "修改仓库";
            add.ShowDialog();
            // The list reloads after the edit dialog closes, whether or not anything changed.
            Refresh();
        }

        private bool CanEdit(object arg)
        {
            return true;
        }
        
        #endregion
    }
}
