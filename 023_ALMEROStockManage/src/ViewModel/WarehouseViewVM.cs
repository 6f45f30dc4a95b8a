/*
 * Backs a warehouse list screen. Refresh loads the hotel's warehouses, optionally including halted
 * ones, and can limit which rows the current user may change. ExcuteStopCommand toggles the
 * selected warehouse between running and halted and then reloads. The constructor loads the list,
 * checks one authority flag by business source, and starts a thread that marshals stock-shortage
 * and expiry warning queries onto the UI thread, showing a modal popup for each non-empty result.
 */
using ALMERO.StockManage.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;

namespace ALMERO.StockManage.ViewModel
{
    public class WarehouseViewVM : BaseViewModel
    {
        private bool _isForbidden;

        private ObservableCollection<string> auditlist;
        private string audititem;

        private ObservableCollection<WarehouseModel> _YWWarehouseSvcModelList;
        private WarehouseModel _YWWarehouseSvcModelItem;

        /// <summary>
        /// 异常警示权限
        /// </summary>
        private Boolean _IsHavePower;

        public WarehouseViewVM()
        {
            // The list is loaded before the authority check, with IsForbidden still false, so only
            // running warehouses appear at first.
            Refresh();
            // Business source 1 and 2 check different authority codes. Any other source leaves
            // IsHavePower false.
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                this.IsHavePower = ServiceConnect.StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, "KCGL20ck");
            }
            else if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                this.IsHavePower = ServiceConnect.StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, "CYKCGL0002");
            }
            // A background thread keeps a hung warning load from stopping the application from
            // exiting.
            Thread thread = new Thread(LoadWarning);
            thread.IsBackground = true;
            thread.Start();
        }
        private void LoadWarning()
        {
            // Invoke runs the whole body on the UI thread, which the dialog windows need, so the
            // queries also run there while the worker thread waits.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                //查询库存预警信息
                GoodsWarningModel ss = new GoodsWarningModel() { HotelCode = StockUsers.GetStockUser().HotelCode, LackAmount = 0 };
                StringBuilder whereWarehouseCode = new StringBuilder();
                foreach (var item in ServiceConnect.StockConnect.SearchManagerWarehouseByUsidForList(new WarehouseModel { HotelCode = StockUsers.GetStockUser().HotelCode }, StockUsers.GetStockUser().UserId))
                {
                    if (item.WarehouseCode != null)
                    {
                        // Each code is quoted with embedded quotes doubled. Codes A and O'B give
                        // 'A','O''B', after the trailing comma is trimmed. With no managed
                        // warehouses the filter is an empty string.
                        whereWarehouseCode.Append("'");
                        whereWarehouseCode.Append(item.WarehouseCode.Replace("'", "''"));
                        whereWarehouseCode.Append("',");
                    }
                }
                ss.WhereWarehouseCode = whereWarehouseCode.ToString().TrimEnd(',');
                var yjlist = ALMERO.StockManage.ServiceConnect.StockConnect.SearchGoodsWaringForList(ss);
                // The stock popup sits in the bottom-right corner of the work area. ShowDialog
                // blocks, so the expiry popup can appear only after this one is closed.
                if (yjlist.List.Count > 0)
                {
                    InventoryWarningHintView  ck=new ALMERO.StockManage.ChildWindow.InventoryWarningHintView(yjlist.List);
                    ck.Left = SystemParameters.WorkArea.Width - ck.Width;
                    ck.Top = SystemParameters.WorkArea.Height - ck.Height;
                    ck.ShowDialog();
                }

                //过期预警展示窗口
                ExpirationWarningModel expirewarningmodel = new ExpirationWarningModel();
                expirewarningmodel.HotelCode = StockUsers.GetStockUser().HotelCode;
                // The expiry query uses a cutoff ten days from the current local time, with the
                // same warehouse filter as the stock query.
                expirewarningmodel.ExpirationDate = DateTime.Now.AddDays(10);
                expirewarningmodel.WhereWarehouseCode = whereWarehouseCode.ToString().TrimEnd(',');
                var expiresearchlist = ServiceConnect.StockConnect.SearchExpirationWarningForList(expirewarningmodel);
                if (expiresearchlist.List.Count > 0)
                {
                    ALMERO.StockManage.ChildWindow.ExpirationWarningHintView exp = new ALMERO.StockManage.ChildWindow.ExpirationWarningHintView(expiresearchlist.List);
                    exp.Left = SystemParameters.WorkArea.Width - exp.Width;
                    exp.Top = SystemParameters.WorkArea.Height - exp.Height;
                    exp.ShowDialog();
                }
            }));
        }

        public void Refresh()
        {
            try
            {
                WarehouseModel warehouseModel = new WarehouseModel();
                warehouseModel.HotelCode = StockUsers.GetStockUser().HotelCode;
                // Unless IsForbidden is set, only running warehouses are requested. With it set,
                // no state filter is sent.
                if (!this.IsForbidden)
                    warehouseModel.WarehouseState = (short)GoodsState.RUNNING;
                var list = ServiceConnect.StockConnect.SearchWarehouseForList(warehouseModel);

                // Single throws unless exactly one parameter matches. The per-row restriction
                // applies only when its FirstValue is "1" and the user ID, compared
                // case-insensitively, is not admin. Otherwise IsCanChangedState keeps whatever the
                // service returned.
                if (ServiceConnect.StockConnect.SearchSysParameterForList(new StockSysParaModel { Code = "W-EJCK", HotelCode = StockUsers.GetStockUser().HotelCode }).Single().FirstValue == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")
                {
                    var managerList = ServiceConnect.StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel { HotelCode = StockUsers.GetStockUser().HotelCode, UserId = StockUsers.GetStockUser().UserId });
                    ObservableCollection<OutWarehouseSettingModel> modelList = new ObservableCollection<OutWarehouseSettingModel>();
                    foreach (var item in list)
                    {
                        // A row can be changed only if the user appears in the manager list for
                        // that warehouse code.
                        item.IsCanChangedState = managerList.Where(x => x.WarehouseCode == item.WarehouseCode).FirstOrDefault() == null ? false : true;
                    }
                }

                // Replacing the whole collection raises a change notification, so the bound grid
                // rebinds to the new list.
                YWWarehouseSvcModelList = list;

            }
            catch (Exception)
            {
                throw;
            }
        }

        public void ExcuteStopCommand()
        {
            try
            {
                // A warehouse must be selected, or this throws. Only the ID, the new state and the
                // modify time are sent.
                WarehouseModel wm = new WarehouseModel() { Id = this.YWWarehouseSvcModelItem.Id, WarehouseState = this.YWWarehouseSvcModelItem.WarehouseState, ModifyTime = DateTime.Now };
                string Operator = "";
                // Running becomes halted. Any other state, not just halted, becomes running.
                if (YWWarehouseSvcModelItem.WarehouseState == (short)GoodsState.RUNNING)
                {
                    wm.WarehouseState = (short)GoodsState.HALT;
                    Operator = "禁用";
                }
                else
                {
                    wm.WarehouseState = (short)GoodsState.RUNNING;
                    Operator = "启用";
                }
                // The toggled model goes to DeleteWarehouse. A true result shows a success message
                // with the operation label and reloads the list, and false shows an error without
                // reloading.
                if (ALMERO.StockManage.ServiceConnect.StockConnect.DeleteWarehouse(wm))
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox(Operator + StockConstants.SUCCESS);
                    Refresh();
                }
                else
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox(Operator + StockConstants.Failure);
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        public bool IsForbidden
        {
            get
            {
                return _isForbidden;
            }
            set
            {
                _isForbidden = value;
                this.RaisePropertyChanged("IsForbidden");
            }
        }

        public ObservableCollection<string> _AuditList
        {
            get
            {
                // Filled on first read with three fixed labels. The first label also serves as the
                // default _AuditItem.
                if (auditlist == null)
                {
                    auditlist = new ObservableCollection<string>();
                    auditlist.Add("全部");
                    auditlist.Add("已确认");
                    auditlist.Add("反确认");
                }
                return auditlist;
            }
            set
            {
                auditlist = value;
                RaisePropertyChanged("_AuditList");
            }
        }

        public string _AuditItem
        {
            // Until something is assigned, the selection defaults to the list's first entry.
            get { return audititem ?? (audititem = _AuditList.First()); }
            set { audititem = value; RaisePropertyChanged("_AuditItem"); }
        }

        public ObservableCollection<WarehouseModel> YWWarehouseSvcModelList
        {
            get
            {
                if (_YWWarehouseSvcModelList == null)
                {
                    _YWWarehouseSvcModelList = new ObservableCollection<WarehouseModel>();
                }
                return _YWWarehouseSvcModelList;
            }
            set
            {
                _YWWarehouseSvcModelList = value;
                RaisePropertyChanged("YWWarehouseSvcModelList");
            }
        }

        public WarehouseModel YWWarehouseSvcModelItem
        {
            get
            {
                return _YWWarehouseSvcModelItem;
            }
            set
            {
                _YWWarehouseSvcModelItem = value;
                RaisePropertyChanged("YWWarehouseSvcModelItem");
            }
        }

        /// <summary>
        /// 异常警示权限
        /// </summary>
        public Boolean IsHavePower
        {
            get
            { return _IsHavePower; }
            set
            {
                _IsHavePower = value;
                RaisePropertyChanged("IsHavePower");
            }
        }
    }
}
