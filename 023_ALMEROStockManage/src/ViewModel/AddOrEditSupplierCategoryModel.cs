/*
 * Drives the add/edit dialog for a supplier category. In edit mode the constructor loads the
 * category's name and remark by code. SaveFunc checks the input and builds a model that fills
 * either the creation or the modification audit fields, depending on mode. It then calls add or
 * edit. The save command takes a bool parameter: false closes the window after success, and true
 * clears the form so another category can be entered.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 供应商分类新增或编辑viewmodel
    /// </summary>
    public class AddOrEditSupplierCategoryModel : BaseViewModel,IValidationExceptionHandler
    {
        /// <summary>
        /// Can be null, since both constructor arguments default to null; Save and Cancel close it.
        /// </summary>
        private readonly Window _window;
        /// <summary>
        /// 供应商分类Code
        /// </summary>
        private string _code;
        /// <summary>
        /// 供应商分类名称
        /// </summary>
        private string _name;
        /// <summary>
        /// 供应商分类备注
        /// </summary>
        private string _remark;

        #region cmds

        private ICommand _commandSave;

        private ICommand _commandCancel;

        /// <summary>
        /// 供应商分类保存CMD
        /// </summary>
        public ICommand CommandSave
        {
            // Typed as RelayCommand<bool> so the view's command parameter chooses between
            // save-and-close and save-and-continue.
            get { return _commandSave ?? (_commandSave = new GalaSoft.MvvmLight.Command.RelayCommand<bool>(SaveFunc)); }
        }

        /// <summary>
        /// 供应商分类取消CMD
        /// </summary>
        public ICommand CommandCancel
        {
            get { return _commandCancel ?? (_commandCancel = new RelayCommand(CancelFunc)); }
        }

        #endregion

        /// <summary>
        /// 仅测试实例化使用
        /// </summary>
        public AddOrEditSupplierCategoryModel()
        {

        }
        /// <summary>
        /// 供应商分类Viewmodel构造函数 新增时code为空
        /// </summary>
        /// <param name="code"></param>
        /// <param name="hostWindow"></param>
        public AddOrEditSupplierCategoryModel(string code=null,Window hostWindow=null)
        {
            _window = hostWindow;
            _code = code;
            // FirstOrDefault keeps the first match; an unknown code throws ArgumentException
            // naming "code".
            if (!string.IsNullOrWhiteSpace(_code))
            {
                var model= StockConnect.SearchSupplierCategoryForList(new SupplierCategoryModel {Code = _code})
                    .FirstOrDefault();
                if(model==null)
                    throw new ArgumentException("code");
                Name = model.Name;
                Remark = model.Remark;
            }
        }

        /// <summary>
        /// 供应商分类名称
        /// </summary>
        [NonEmptyValidation]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// 供应商分类备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// 供应商分类保存后新增
        /// </summary>
        /// <param name="needAdd"></param>
        private void SaveFunc(bool needAdd = false)
        {
            // Nothing is saved while IsValid is false; the Name check below also rejects blank or
            // whitespace-only names.
            if (!IsValid) return;
            if (string.IsNullOrWhiteSpace(Name))
            {
                
                NotificationShow.ShowWarningBox("分类名称不能为空");
                return;
            }
            // A null code fills only CreateTime and Creator, a set code only ModifyTime and
            // Modifier; the name is trimmed, so "  Food " is stored as "Food".
            var model = new SupplierCategoryModel
                            {
                                Code = _code,
                                Name = Name?.Trim(),
                                Remark = Remark,
                                CreateTime = _code == null ? DateTime.Now : default(DateTime?),
                                Creator = _code == null ? UserCommon.StockUsers.GetStockUser().UserId : null,
                                ModifyTime = _code != null ? DateTime.Now : default(DateTime?),
                                Modifier = _code != null ? UserCommon.StockUsers.GetStockUser().UserId : null,
                                HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode
                            };
            string result = string.IsNullOrWhiteSpace(_code) ? StockConnect.AddSupplierCategory(model) : StockConnect.EditSupplierCategory(model);
            if (result == StockConstants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox(result);
                // For save-and-continue, _code is cleared too, so after editing one category the
                // next save adds a new one instead of overwriting it.
                if (!needAdd)
                {
                    _window.Close();
                }
                else
                {
                    _code = null;
                    Name = null;
                    Remark = null;
                }
                
            }
            else
            {
                NotificationShow.ShowWarningBox(result);
            }
        }

        /// <summary>
        /// 供应商分类取消
        /// </summary>
        private void CancelFunc()
        {
            _window.Close();
        }

        public bool IsValid { get; set; }
    }
}
