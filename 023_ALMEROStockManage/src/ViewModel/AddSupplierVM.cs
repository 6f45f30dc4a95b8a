/*
 * Creates or edits a supplier record and sends it to the stock service. The constructor loads the
 * current hotel's supplier categories, turns them into combo-tree items and preselects a category:
 * the supplier's stored one, else the one flagged as system default, else the first. SaveCommand
 * runs SaveCom, which copies the chosen category code into the model and calls EditSupplier or
 * AddSupplier depending on the edit flag. It then shows a notification based on the returned
 * string and, on success, sends "Close" to recipients of type AddSupplier through the MVVM Light
 * messenger.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using MELREVIO.Shared.UserCommon;
using System.Windows;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.StockManage.ChildWindow;
using System.Windows.Input;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.StockManage.ViewModel
{
    public class AddSupplierVM : BaseViewModel, IValidationExceptionHandler
    {

        #region 字段

        /// <summary>
        /// Fixed at construction; decides whether SaveCom sends the model as given to EditSupplier,
        /// or first stamps hotel, site, business source and Stop and sends it to AddSupplier.
        /// </summary>
        private bool IsEdit;
        //供应商的SvcModel
        private SupplierModel _SupplierModelSelect;
        /// <summary>
        /// Starts true, so saving works until the validation handler reports an error and sets it
        /// false.
        /// </summary>
        private bool _isValid = true;
        private RelayCommand savecommand;
        private readonly GetPingyin _getPingyin = new GetPingyin();
        private ObservableCollection<ComboxTreeCommom> _categories;
        private ComboxTreeCommom _selectedCategory;

        #endregion 字段

        #region 构造函数

        public AddSupplierVM(SupplierModel suppliermodel, bool isEdit)
        {
            IsEdit = isEdit;
            SupplierModelSelect = suppliermodel;
            // The raw category list stays in a local because the default lookup below needs
            // SystemDefault, which the combo items do not carry.
            var categories = StockConnect.SearchSupplierCategoryTreeNodes(new SupplierCategoryModel() { HotelCode = StockUsers.GetStockUser().HotelCode, });

            Categories = categories.Select(x => new ComboxTreeCommom() { Title = x.Name, Code = x.Code }).ToObservableCollection();
            if (!string.IsNullOrWhiteSpace(suppliermodel.CategoryCode))
            {
                // SingleOrDefault throws if two categories share a code, and yields null if the
                // stored code no longer exists, in which case SaveCom keeps the stored code.
                SelectedCategory = Categories.SingleOrDefault(x => x.Code == suppliermodel.CategoryCode);
            }
            else
            {
                // Example: categories A (SystemDefault 0) and B (SystemDefault 1) give B. If no
                // category is flagged, the first category is used. With an empty list
                // SelectedCategory stays null.
                string firstOrDefault = categories.FirstOrDefault(x => x.SystemDefault == 1)?.Code;
                SelectedCategory = Categories.SingleOrDefault(x => x.Code == firstOrDefault) ?? Categories.FirstOrDefault();
            }

        }

        #endregion 构造函数

        #region 属性

        /// <summary>
        /// The getter creates an empty model on first read, so bindings and SaveCom never see null
        /// here.
        /// </summary>
        public SupplierModel SupplierModelSelect
        {
            get
            {
                return _SupplierModelSelect ?? (_SupplierModelSelect = new SupplierModel());
            }
            set
            {
                _SupplierModelSelect = value;
                RaisePropertyChanged("SupplierModelSelect");
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                // Built once and cached; the command parameter is ignored.
                return savecommand ?? (savecommand = new RelayCommand((param) => this.SaveCom()));
            }
        }
        #endregion 属性

        #region 方法
        private void SaveCom()
        {
            try
            {
                // While validation fails, nothing is sent and no message is shown.
                if (IsValid)
                {
                    string result = "";
                    SupplierModelSelect.SupplierTitle = SupplierModelSelect.SupplierTitle.Trim();
                    // With no selection, the model keeps the category code it already had.
                    SupplierModelSelect.CategoryCode = SelectedCategory?.Code ?? SupplierModelSelect.CategoryCode;
                    if (IsEdit)
                    {
                        result = StockConnect.EditSupplier(SupplierModelSelect);
                    }
                    else
                    {
                        // Only new suppliers take hotel, site and business source from the current
                        // stock user and get Stop set to 1. Edits keep the values already on the
                        // model.
                        SupplierModelSelect.HotelCode = StockUsers.GetStockUser().HotelCode;
                        SupplierModelSelect.SiteCode = StockUsers.GetStockUser().SiteCode;
                        SupplierModelSelect.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                        SupplierModelSelect.Stop = 1;
                        result =StockConnect.AddSupplier(SupplierModelSelect);
                    }
                    // Only the SUCCESS and Failure constants are treated specially; any other
                    // returned string is shown to the user as a warning.
                    if (result.Equals(StockConstants.SUCCESS))
                    {
                        NotificationShow.ShowSuccessBox("成功");
                        // The AddSupplier type argument limits delivery to recipients of that
                        // type, which close the dialog.
                        Messenger.Default.Send<string, AddSupplier>("Close");
                    }
                    else if (result.Equals(StockConstants.Failure))
                    {
                        NotificationShow.ShowErrorBox("失败");
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox(result);
                    }
                }
            }
            catch (Exception exp)
            {

                throw exp;
            }
        }

        #endregion 方法

        #region IValidationExceptionHandler

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                // Skips the notification when the value is unchanged.
                if (value == _isValid) return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }

        #endregion

        public ObservableCollection<ComboxTreeCommom> Categories
        {
            get { return _categories; }
            set
            {
                _categories = value;
                RaisePropertyChanged("Categories");
            }
        }

        public ComboxTreeCommom SelectedCategory
        {
            get { return _selectedCategory; }
            set
            {
                _selectedCategory = value;
                RaisePropertyChanged("SelectedCategory");
            }
        }
    }
}
