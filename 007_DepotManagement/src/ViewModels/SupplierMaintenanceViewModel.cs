/*
 * Lists suppliers and lets the user add, edit, or toggle the Stop flag of a supplier. Add and edit
 * open the AddSupplier child window as a modal dialog owned by the main window. After an add, the
 * list is reloaded; after an edit it is not. The stop command sends a copy of the row with Stop
 * flipped to UpdateWSupplier, shows a message if the update fails, and reloads the list only on
 * success.
 */
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 供应商维护
    /// </summary>
    public class SupplierMaintenanceViewModel : BaseViewModel
    {
        #region 属性
        private ObservableCollection<TWSupplier> _suppliersList;

        private TWSupplier _addSupplier;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SupplierMaintenanceViewModel()
        {
            Refresh();
        }
        #endregion

        #region 操作
        public void Refresh()
        {
            SuppliersList = new ObservableCollection<TWSupplier>();
            TWSupplier supplier = new TWSupplier();
            // The empty collection assigned just above is immediately replaced by the search
            // result. The "0" argument is passed through unchanged.
            SuppliersList = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchWSupplier(supplier, "0");           
        }
        #endregion
        #region 集合
        /// <summary>
        /// 供应商集合
        /// </summary>
        public ObservableCollection<TWSupplier> SuppliersList
        {
            get { return _suppliersList; }
            set
            {
                _suppliersList = value;
                RaisePropertyChanged("SuppliersList");
            }
        }

        /// <summary>
        /// 增加供应商
        /// </summary>
        public TWSupplier AddSupplier
        {
            get
            {
                if (_addSupplier == null)
                {
                    // Lazily creates a WSupplier and stores it in the TWSupplier-typed field, so
                    // reads never return null.
                    _addSupplier = new WSupplier();
                }
                return _addSupplier;
            }
            set
            {
                _addSupplier = value;
                RaisePropertyChanged("AddSupplier");
            }
        }
        #endregion
        #region 命令

        /// <summary>
        /// 增加供应商
        /// </summary>
        private void ExecAdd(object obj)
        {
            // The command parameter is cast with as, so a non-supplier parameter reaches the
            // dialog as null.
            var addsup = new ChildWindow.AddSupplier(obj as TWSupplier);
            addsup.Owner = Application.Current.MainWindow;
            addsup.ShowDialog();
            // ShowDialog blocks until the window closes, so the list reloads afterwards whether or
            // not anything was saved.
            Refresh();
        }
        private bool CanExec(object obj)
        {
            return true;
        }
        public DelegateCommand<object> AddCommand
        {
            get { return new DelegateCommand<object>(ExecAdd, CanExec); }
        }


       
        public System.Windows.Input.ICommand EditCommand
        {
            get
            {
                return new DelegateCommand<TWSupplier>(ExcuteEditCommand);
            }        
        }

        void ExcuteEditCommand(TWSupplier obj)
        {
            var editsup = new ChildWindow.AddSupplier(obj);
            editsup.Owner = Application.Current.MainWindow;
            editsup.Header = "修改供应商";
            // Unlike ExecAdd, the list is not reloaded after this dialog closes.
            editsup.ShowDialog();
        }




        /// <summary>
        /// 维护供应商
        /// </summary>
        public System.Windows.Input.ICommand StopCommand
        {
            get
            {
                return new DelegateCommand<TWSupplier>(ExcuteStopCommand);
            }
        }

        /// <summary>
        /// Flips the Stop flag: a supplier with Stop 1 is sent with 0, and any other value, for
        /// example 0 or 2, is sent as 1. All the other listed fields are copied from the row, so
        /// the update carries the full record. The Id-only instance created first is replaced in
        /// both branches.
        /// </summary>
        void ExcuteStopCommand(TWSupplier obj)
        {
            AddSupplier = obj;
            TWSupplier supp = new TWSupplier
            {
                Id = AddSupplier.Id
            };
            if (AddSupplier.Stop == 1)
            {
                supp = new TWSupplier()
                {
                    Id = AddSupplier.Id,
                    SupplierCode = AddSupplier.SupplierCode,
                    SupplierTitle = AddSupplier.SupplierTitle,
                    Linkman = AddSupplier.Linkman,
                    Tel = AddSupplier.Tel,
                    Address = AddSupplier.Address,
                    Fax = AddSupplier.Fax,
                    Remark = AddSupplier.Remark,
                    Stop = 0
                };
            }
            else
            {
                supp = new TWSupplier()
                {
                    Id = AddSupplier.Id,
                    SupplierCode = AddSupplier.SupplierCode,
                    SupplierTitle = AddSupplier.SupplierTitle,
                    Linkman = AddSupplier.Linkman,
                    Tel = AddSupplier.Tel,
                    Address = AddSupplier.Address,
                    Fax = AddSupplier.Fax,
                    Remark = AddSupplier.Remark,
                    Stop = 1
                };
            }
            bool flag = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.UpdateWSupplier(supp);
            // On failure a message is shown and the list is left as it was.
            if (flag == false)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "操作失败" });
                return;
            }
            // The current list is emptied, then replaced by a fresh full search using an empty
            // supplier and "0".
            SuppliersList.Clear();
            supp = new TWSupplier();
            SuppliersList = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchWSupplier(supp, "0");
        }
        #endregion
    }
}
