/*
 * Backs the add/edit dialog for a custom settlement (payment) method. In edit mode the constructor
 * reloads the full record by Id. Save requires a name, fills in a generated code when none exists,
 * stamps the fixed parent code, default flag and hotel code, then calls either the add or the
 * modify service and closes the dialog by message on success.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.Food;
using MELREVIO.Controls.ValidationRules;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SysConfig.ChildWindow;
using MELREVIO.Shared.BaseModel;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.SysConfig.ViewModel
{
    public class AddPayMethodVM : MELREVIO.Shared.BaseModel.BaseViewModel, MELREVIO.Controls.ValidationRules.IValidationExceptionHandler
    {
        private bool _isValid = true;

        private bool _isAdd;
        public AddPayMethodVM(ALMERO.SvcModel.User.SettlementModel settle, bool isAdd)
        {
            this._isAdd = isAdd;
            if (!_isAdd)
            {
                // First throws if the search by Id returns nothing; in add mode Settlement stays
                // the empty model made by its getter.
                Settlement = UserConnect.SearchSettlement(new ALMERO.SvcModel.User.SettlementModel() { Id = settle.Id }).First();
            }
        }
        #region 命令
        /// <summary>
        /// 保存操作
        /// </summary>
        private MELREVIO.Shared.BaseModel.RelayCommand _SaveCommand;
        public ICommand SaveCommand
        {
            get
            {
                return _SaveCommand ??
                    (_SaveCommand = new RelayCommand((param) =>
                    {
                        _SaveCom();
                    }));
            }
        }
        private void _SaveCom()
        {
            try
            {
                if (IsValid)
                {
                    if (string.IsNullOrWhiteSpace(Settlement.Name))
                    {
                        NotificationShow.ShowWarningBox("名称不能为空！");
                        return;
                    }
                    // Only a missing code is generated: a fixed prefix followed by digits taken
                    // from the current time. An existing code is kept when editing.
                    if (Settlement.Code == null)
                    {
                        Settlement.Code = "YW-JS-ZDY-" + DateTime.Now.ToString("yyyyMMddHHssmmff");
                    }
                    // These three fields are overwritten on every save, in add and edit mode
                    // alike. HotelCode is taken from the current site's SiteCode.
                    Settlement.ParentCode = Constants.ZDY;
                    Settlement.System_default = "1";
                    Settlement.HotelCode = User.GetSiteCode().SiteCode;
                    // Name was checked above, so Trim is safe.
                    Settlement.Name = Settlement.Name.Trim();
                    var res = "";
                    if (_isAdd)
                    {
                        res = UserConnect.AddSettlement(Settlement);
                    }
                    else
                    {
                        res = UserConnect.ModifySettlement(Settlement);
                    }
                    // As in the other dialogs, a result ending with ERROR2 warns, SUCCESS closes
                    // the dialog by message to AddPayMethod, Failure shows an error, and any other
                    // string shows nothing.
                    if (res.EndsWith(Constants.ERROR2)) { NotificationShow.ShowWarningBox(res); }
                    else if (res.Equals(Constants.SUCCESS))
                    {
                        NotificationShow.ShowSuccessBox(res);
                        Messenger.Default.Send<string, AddPayMethod>("Close");
                    }
                    else if (res.Equals(Constants.Failure)) { NotificationShow.ShowErrorBox(res); }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 公有属性
        /// <summary>
        /// 输入验证标识
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                if (value == _isValid)
                    return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }

        private string _code;
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }
        }

        private ALMERO.SvcModel.User.SettlementModel _settlement;
        public ALMERO.SvcModel.User.SettlementModel Settlement
        {
            get
            {
                // The model is created on first read, so the add dialog binds to an empty
                // settlement.
                return _settlement ?? (_settlement = new ALMERO.SvcModel.User.SettlementModel());
            }
            set
            {
                _settlement = value;
                RaisePropertyChanged("Settlement");
            }
        }
        #endregion
    }
}
