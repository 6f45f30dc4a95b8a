/*
 * Backs the add/edit dialog for a cashier shift. In edit mode the constructor reloads the shift
 * from the service by Id. In add mode the passed shift is ignored, and CashierShiftInfo starts as
 * an empty model created on first read. SaveCommand runs _SaveCom, which normalizes both times,
 * stamps hotel, site and user, and rejects a shift whose end is not after its start. It then calls
 * add or modify and closes the dialog through the messenger on success.
 */
using System;
using System.Linq;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.Services.ServiceConnect;
using ALMERO.SysConfig.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System.Windows.Input;
using MELREVIO.Controls.ValidationRules;
namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 添加班次VM
    /// </summary>
    public class AddCashierShiftVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// 是否添加
        /// </summary>
        private bool _isAdd;
        #region 命令

        private RelayCommand _SaveCommand;
        #endregion

        private CashierShiftModel _cashierShiftInfo;

        /// <summary>
        /// 添加班次构造方法
        /// </summary>
        /// <param name="cashierShift"></param>
        /// <param name="isAdd"></param>
        public AddCashierShiftVM(CashierShiftModel cashierShift,bool isAdd)
        {
            _isAdd = isAdd;
            if (isAdd == false)
            {
                // Only the Id of the passed shift is used, and the form edits the copy the search
                // returns. First() throws InvalidOperationException if the search finds nothing,
                // and that exception leaves the constructor.
                CashierShiftInfo =ServiceConnect.SysConnect.SearchCashierShift(new CashierShiftModel
                {
                    Id=cashierShift.Id
                }).First();
            }
        }
         #region 命令方法

        /// <summary>
        /// 保存命令
        /// </summary>
        public ICommand SaveCommand
        {
            get { return _SaveCommand ?? (_SaveCommand = new RelayCommand(param => _SaveCom())); }
        }

        /// <summary>
        /// 保存操作
        /// </summary>
        private void _SaveCom()
        {
            try
            {

                if (IsValid)
                {

                    // Parses the entered time text and rewrites it in the current culture's short
                    // time format, so "8:30:00" is sent as "8:30" or "08:30". These writes and the
                    // hotel and site stamps happen before the time check, so a rejected save still
                    // leaves them in the bound model.
                    CashierShiftInfo.BeginTime = Convert.ToDateTime(CashierShiftInfo.BeginTime).ToShortTimeString();
                    CashierShiftInfo.EndTime = Convert.ToDateTime(CashierShiftInfo.EndTime).ToShortTimeString();

                    CashierShiftInfo.HotelCode = User.GetUser().HotelCode;
                    CashierShiftInfo.SiteCode = User.GetSiteCode().SiteCode;


                    // Both strings parse to the same date, so only the time of day is compared.
                    // Begin 22:00 with end 06:00 gives Compare = 1 and is refused. Equal times
                    // give 0 and are refused too, so a shift cannot cross midnight.
                    if (DateTime.Compare(Convert.ToDateTime(CashierShiftInfo.BeginTime), Convert.ToDateTime(CashierShiftInfo.EndTime)) >= 0)
                    {
                        NotificationShow.ShowInformationBox("结束时间必须大于开始时间！");
                        return;
                    }


                    string result = "";
                    if (_isAdd)
                    {
                        CashierShiftInfo.Creater = User.GetUser().UserId;
                        result = ServiceConnect.SysConnect.AddCashierShift(CashierShiftInfo);
                    }
                    else
                    {
                        CashierShiftInfo.Modifier = User.GetUser().UserId;
                        result = ServiceConnect.SysConnect.ModifyCashierShift(CashierShiftInfo);
                    }
                    
                    
                    // Checked in this order: a result ending in Constants.ERROR2 is a warning, an
                    // exact Constants.SUCCESS closes the dialog, and an exact Constants.Failure is
                    // an error. Any other text shows nothing and the dialog stays open.
                    if (result.EndsWith(Constants.ERROR2))
                    {
                        NotificationShow.ShowWarningBox(result);
                    }
                    else if (result.Equals(Constants.SUCCESS))
                    {
                        NotificationShow.ShowSuccessBox(result);
                        // MVVM Light delivers this "Close" string only to registered recipients of
                        // type AddCashierShift.
                        Messenger.Default.Send<string, AddCashierShift>("Close");
                    }
                    else if (result.Equals(Constants.Failure))
                    {
                        NotificationShow.ShowErrorBox(result);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 属性

        private bool _isValid=true;
        /// <summary>
        ///  当前输入框是否正确
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                if (value == _isValid)
                    return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }
        /// <summary>
        /// 班次信息
        /// </summary>
        public CashierShiftModel CashierShiftInfo
        {
            // Never returns null, so _SaveCom can write fields without a null check in add mode.
            get { return _cashierShiftInfo??(_cashierShiftInfo=new CashierShiftModel()); }
            set {
                _cashierShiftInfo = value;
                RaisePropertyChanged("CashierShiftInfo");
            }
        }
         #endregion
    }
}
