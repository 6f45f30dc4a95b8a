/*
 * Backs the add/edit warehouse window. The constructor edits a deep copy of the given warehouse
 * and maps its short Temp flag to the IsTemp checkbox. ExecSave validates the title, fills a
 * missing code and Stop, writes IsTemp back and sends the record to UpdateorAddWWarehouse. The
 * reply becomes a message box, and success closes the AddWareHouse window through Messenger.
 */
using System;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Depot;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Client.Services;
using Common.Event;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Common;
using Common.Utils;
using DepotManagement.ChildWindow;

namespace DepotManagement.ViewModels
{
    public class AddWareHouseViewModel : BaseViewModel
    {
        /// <summary> 
        /// 仓库清单
        /// </summary> 
        TWWarehouse _wwarehouse;
        /// <summary> 
        /// 临时仓首选
        /// </summary> 
        bool _isTemp;

        public AddWareHouseViewModel(TWWarehouse tw)
        {
            // Because edits go to a copy, the caller's object stays unchanged by this window,
            // including when the user closes without saving.
            WWareHouse = DeepCopyHelper.DeepCopy<TWWarehouse, TWWarehouse>(tw);
            if (WWareHouse.Temp != null)
            {
                // Temp 1 ticks the box; any other non-null value clears it, and null keeps the
                // default false.
                IsTemp = (WWareHouse.Temp == 1 ? true : false);
            }
        }
        /// <summary> 
        /// 仓库清单
        /// </summary> 
        public TWWarehouse WWareHouse
        {
            get
            {
                if (_wwarehouse == null)
                {
                    _wwarehouse = new TWWarehouse();
                }
                return _wwarehouse;
            }
            set { _wwarehouse = value; RaisePropertyChanged("WWareHouse"); }
        }
        /// <summary> 
        /// 期初明细临时仓首选
        /// </summary> 
        public bool IsTemp
        {
            get { return _isTemp; }
            set { _isTemp = value; RaisePropertyChanged("IsTemp"); }
        }
        /// <summary>
        /// 关闭窗口命令
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                // Each read builds a new command; closing goes through the Messenger, so only
                // AddWareHouse recipients react.
                return new DelegateCommand(close);
            }

        }
        public void close()
        {
            Messenger.Default.Send<string, AddWareHouse>("Close");
        }
        /// <summary>
        /// 保存命令
        /// </summary>
        public DelegateCommand SaveCommand
        {
            get
            {
                return new DelegateCommand(ExecSave, CanExec);
            }

        }
        /// <summary>
        /// 执行保存命令
        /// </summary>
        private void ExecSave()
        {
            // A null or empty title is rejected.
            if (string.IsNullOrEmpty(WWareHouse.WarehouseTitle))
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = "仓库名称不能为空！";
                CustomShowMessage.ShowMessage(null, args);
                return;
            }
            //自动生成编号
            if (string.IsNullOrEmpty(WWareHouse.WarehouseCode))
            {
                // The serial code is stored on WWareHouse, so repeating the save after a failed
                // reply sends the same code.
                WWareHouse.WarehouseCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WCK);
            }
            if (WWareHouse.Stop == null)
            {
                // A missing Stop defaults to 0, while an existing value is kept.
                WWareHouse.Stop = 0;
            }
            // Temp is always overwritten from the checkbox, so 1 or 0 is sent even when it was
            // null before.
            WWareHouse.Temp = IsTemp == true ? (short)1 : (short)0;

            string result = ServiceConnect.WareHouseConnect.UpdateorAddWWarehouse(WWareHouse);
            // Each known reply maps to a fixed message, and anything unrecognised is shown as the
            // raw reply text. Only success closes the window, so it stays open for corrections
            // after any other reply.
            if (result.Equals(Constants.SUCCESS))
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = Constants.SUCCESS;
                CustomShowMessage.ShowMessage(null, args);
                Messenger.Default.Send<string, DepotManagement.ChildWindow.AddWareHouse>("Close");
            }
            else if (result.Equals(Constants.ERROR2))
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = "该仓库已存在！";
                CustomShowMessage.ShowMessage(null, args);
            }
            else if (result.Equals(Constants.ERROR0))
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = "保存失败！";
                CustomShowMessage.ShowMessage(null, args);
            }
            else if (result.Equals("0"))
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = "服务端异常";
                CustomShowMessage.ShowMessage(null, args);
            }
            else
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = result.ToString();
                CustomShowMessage.ShowMessage(null, args);
            }
        }

        private bool CanExec()
        {
            return true;
        }
    }
}
