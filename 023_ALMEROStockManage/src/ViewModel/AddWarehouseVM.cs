/*
 * Backs the add/edit warehouse dialog by holding the bound warehouse and its list of warehouse
 * managers. In edit mode the constructor loads the existing managers by warehouse code; in add
 * mode the list starts empty. SelectUserCommand opens SelectedUserView with the current managers
 * and replaces the list with the confirmed selection, and DeleteUserCommand removes one entry.
 * Save and Edit each build a fresh WarehouseModel from the bound fields and the manager list. They
 * return the service's result string to the caller, which decides how to react.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using GalaSoft.MvvmLight.Command;
using ALMERO.StockManage.ChildWindow;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using System.Windows.Input;
using ALMERO.StockManage.ServiceConnect;
namespace ALMERO.StockManage.ViewModel
{
    public class AddWarehouseVM :BaseViewModel
    {

        #region 字段

        private bool _isEdit;
        private WarehouseModel _YWWarehouseSvcModel;
        private GalaSoft.MvvmLight.Command.RelayCommand _SelectUserCommand;
        private RelayCommand<object> _DeleteUserCommand;
        private ObservableCollection<WarehouseManagerModel> _warehouseManagerList;

        #endregion 字段

        #region 构造函数

        public AddWarehouseVM(WarehouseModel warehouseSvcModel, bool isEdit)
        {
            if (isEdit)
            {
                _isEdit = isEdit;
                // Managers are fetched by the warehouse code of the model passed in.
                WareHouseManagerList =StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel(){ WarehouseCode=warehouseSvcModel.WarehouseCode});
            }
            WarehouseModel = warehouseSvcModel;
        }

        #endregion 构造函数

        #region 属性

        #region 供应商职场属性
        public WarehouseModel WarehouseModel
        {
            get
            {
                // Lazily creates an empty model, so bindings and Save/Edit always find an
                // instance.
                return _YWWarehouseSvcModel ?? (_YWWarehouseSvcModel = new WarehouseModel());
            }
            set
            {
                _YWWarehouseSvcModel = value;
                RaisePropertyChanged("WarehouseModel");
            }
        }
        #endregion

        #region 添加库管员
        public ICommand SelectUserCommand
        {
            get
            {
                return _SelectUserCommand ?? (_SelectUserCommand = new GalaSoft.MvvmLight.Command.RelayCommand(SelectUserCommandFunc));
            }
        }

        private void SelectUserCommandFunc()
        {
            // The dialog gets a separate List built from the current managers, not the bound
            // collection itself.
            var sv = new SelectedUserView(WareHouseManagerList.ToList());
            // ShowDialog blocks until the dialog closes, so Result and SelectedUserList are final
            // when read below.
            sv.ShowDialog();

            // When the dialog is not confirmed, the manager list is left as it was.
            if (sv._vm.Result)
            {
                //保存到本地
                WareHouseManagerList.Clear();
                List<WarehouseManagerModel> selectedUserList = new List<WarehouseManagerModel>();
                foreach (var item in sv._vm.SelectedUserList)
                {
                    // Each selected user is mapped to a manager entry: Name becomes UserName, and
                    // the entry takes the bound warehouse's code.
                    var user = new WarehouseManagerModel { UserId = item.UserId, UserName = item.Name ,WarehouseCode=WarehouseModel.WarehouseCode};
                    selectedUserList.Add(user);
                }
                // Replacing the whole collection raises WareHouseManagerList, so the view rebinds
                // to the new selection.
                WareHouseManagerList = selectedUserList.ToObservableCollection();
            }
        }
       
        public RelayCommand<object> DeleteUserCommand
        {
            get
            {
                return _DeleteUserCommand ?? (_DeleteUserCommand = new RelayCommand<object>(DeleteUserCommandFunc));
            }
        }
        
        private void DeleteUserCommandFunc(object o)
        {
            // A null parameter, or one that is not a WarehouseManagerModel, is ignored.
            var item = o as WarehouseManagerModel;
            if (item != null)
            {
                // Removes only the first entry equal to the parameter.
                WareHouseManagerList.Remove(item);
            }
        }

        public ObservableCollection<WarehouseManagerModel> WareHouseManagerList
        {
            get
            {
                return _warehouseManagerList ?? (_warehouseManagerList = new ObservableCollection<WarehouseManagerModel>());
            }
            set
            {
                _warehouseManagerList = value;
                RaisePropertyChanged("WareHouseManagerList");
            }
        }
        #endregion

        #endregion 属性

        #region 方法

        #region 新增仓库
        public string Save()
        {
            string result = "";
            try
            {
                // A new model is sent rather than the bound one, so only the fields copied here
                // reach the service. Id and WarehouseCode are not set when adding.
                WarehouseModel newwarehouse = new WarehouseModel();
                newwarehouse.WarehouseName = WarehouseModel.WarehouseName.Trim();
                newwarehouse.ResponsibleBy = WarehouseManagerToStr();
                newwarehouse.Creater = StockUsers.GetStockUser().UserId;
                newwarehouse.WarehouseState = WarehouseModel.WarehouseState;
                newwarehouse.Remark = WarehouseModel.Remark;
                newwarehouse.HotelCode = StockUsers.GetStockUser().HotelCode;
                newwarehouse.SiteCode = StockUsers.GetStockUser().SiteCode;
                newwarehouse.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                newwarehouse.WarehouseState = WarehouseModel.WarehouseState;
                newwarehouse.WarehouseTel = WarehouseModel.WarehouseTel;
                newwarehouse.WarehouseAddress = WarehouseModel.WarehouseAddress;
                newwarehouse.WarehouseManagers = WareHouseManagerList.ToList();
                // The service's string is returned unchanged; this method shows no message itself.
                result = StockConnect.AddWarehouse(newwarehouse);
            }
            catch (Exception)
            {
                throw;
            }
           
            return result;
        }
        #endregion

        #region 编辑仓库
        public string Edit()
        {
            try
            {
                // Unlike Save, Edit sends Id and WarehouseCode to identify the warehouse and
                // stamps Modifier and the local ModifyTime. It leaves Creater, hotel, site and
                // business source unset.
                WarehouseModel newwarehouse = new WarehouseModel();
                newwarehouse.Id = WarehouseModel.Id;
                newwarehouse.WarehouseName = WarehouseModel.WarehouseName.Trim();
                newwarehouse.ResponsibleBy = WarehouseManagerToStr();
                newwarehouse.WarehouseState = WarehouseModel.WarehouseState;
                newwarehouse.Remark = WarehouseModel.Remark;
                newwarehouse.Modifier = StockUsers.GetStockUser().UserId;
                newwarehouse.ModifyTime = DateTime.Now;
                newwarehouse.WarehouseTel = WarehouseModel.WarehouseTel;
                newwarehouse.WarehouseAddress = WarehouseModel.WarehouseAddress;
                newwarehouse.WarehouseManagers = WareHouseManagerList.ToList();
                newwarehouse.WarehouseCode = WarehouseModel.WarehouseCode;
                return StockConnect.EditWarehouse(newwarehouse);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 库管员字符串
        /// <summary>
        /// 库管员字符串，以逗号分隔
        /// </summary>
        /// <returns></returns>
        private string WarehouseManagerToStr()
        {
            // Appends each name followed by a comma, then trims trailing commas: managers "A" and
            // "B" give "A,B", and an empty list gives "".
            StringBuilder sb = new StringBuilder();
            foreach (var item in WareHouseManagerList)
            {
                sb.Append(item.UserName);
                sb.Append(",");
            }
            return sb.ToString().TrimEnd(',');
        }
        #endregion

        #endregion 方法
    }
}
