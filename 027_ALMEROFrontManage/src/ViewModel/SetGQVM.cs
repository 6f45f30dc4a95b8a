/*
 * Edits the sold-out count of one dish, found by its code for the current hotel and site. The
 * constructor loads the dish and turns a null SelloutNum into 0. ComfirmComm first runs Validate,
 * then saves through SaveSellOut. On success it shows a message, closes the view and asks
 * OutOfStockVM listeners to refresh; on failure it shows an error.
 */
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using ALMERO.SvcModel.Food;
using ALMERO.Common;
using MELREVIO.Shared.BaseModel;
using System.Windows.Controls;
using MELREVIO.Controls.ValidationRules;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;

namespace ALMERO.FrontManage.ViewModel
{
    public class SetGQVM : BaseViewModel, IValidationExceptionHandler
    {

        SelectDishInfoModel _Model;

        public SetGQVM(string code)
        {
            // Single throws when the lookup finds no dish or more than one dish for the code.
            this.Model = ServiceConnect.SysConnect.SelectDishTable(new DishModel() { DishCode = code, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).Single();
            this.Model.SelloutNum = this.Model.SelloutNum == null ? 0 : this.Model.SelloutNum;
        }
        public SelectDishInfoModel Model
        {
            get
            {
                return _Model;
            }
            set
            {
                _Model = value;
                RaisePropertyChanged("Model");
            }
        }
        bool _isValid;
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }
        System.Windows.Visibility _ShowSp;
        public System.Windows.Visibility ShowSp
        {
            get
            {
                return _ShowSp;
            }
            set
            {
                _ShowSp = value;
                RaisePropertyChanged("ShowSp");
            }
        }

        public RelayCommand<object> ComfirmComm
        {
            get
            {
                // A new command is made on every read of this property.
                return new RelayCommand<object>(okMethod);
            }
        }
        private void okMethod(object o)
        {
            if (!Validate())
            {
                return;   
            }
           
            try
            {
                if (ServiceConnect.FrontConnect.SaveSellOut(Model, User.GetUser().UserId))
                {
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    Messenger.Default.Send<string>("CloseSetGQ");
                    // Only recipients registered as OutOfStockVM for string messages get this
                    // refresh notice.
                    Messenger.Default.Send<string, OutOfStockVM>("RefreshDish");
                }
                else
                {
                    NotificationShow.ShowErrorBox(Constants.Failure);
                }
            }
            catch (Exception ex)
            {
                throw ex;
                
            }
        }
        /// <summary>
        /// IsValid starts false, so nothing is saved until it has been set to true. A false IsValid
        /// returns without a message, while a null count returns after a warning.
        /// </summary>
        public bool Validate()
        {
            //是否通过验证
            if (!IsValid)
            {
                return false;
            }
            if (Model.SelloutNum==null)
            {
                NotificationShow.ShowWarningBox("库存量不能为空！");
                return false;
            }
            return true;
        }
    }
}
