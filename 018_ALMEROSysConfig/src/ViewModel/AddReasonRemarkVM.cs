/*
 * Backs the add/edit dialog for a reason remark. The constructor loads the user's store list,
 * re-reads the remark by Id when editing, and picks either the remark's store or the current
 * site's store. It then calls Refresh, which builds the reason-type choices and the selected
 * entry. SaveCommand runs _SaveCom, which requires a type code and details and stamps hotel, site
 * and user. It then trims the number, calls add or modify, and closes the dialog through the
 * messenger on success.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using ALMERO.Services;
using ALMERO.Services.ServiceConnect;
using ALMERO.SysConfig.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.ValidationRules;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 添加备注原因视图模型
    /// </summary>
    public class AddReasonRemarkVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// 是否添加
        /// </summary>
        private bool _isAdd;
        #region 命令

        private RelayCommand _SaveCommand;
        #endregion

        /// <summary>
        /// 原因分类源
        /// </summary>
        private ObservableCollection<string> _reasonType;
        /// <summary>
        /// 选择原因分类
        /// </summary>
        private string _selectReasonType;

        private ReasonRemarkModel _reasonRemark;

        /// <summary>
        /// 店铺列表
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        /// <summary>
        /// 选择的店铺
        /// </summary>
        private YUSubjectionBusiness _selectBusinessSiteInfo;

        /// <summary>
        /// 是否可以切换店铺
        /// </summary>
        private bool _isCanModifyBusiness;

        /// <summary>
        /// 添加备注原因构造方法
        /// </summary>
        /// <param name="reasonRemark"></param>
        /// <param name="isAdd"></param>
        public AddReasonRemarkVM(ReasonRemarkModel reasonRemark, bool isAdd)
        {
            _isAdd = isAdd;

            try
            {
                // The filter values (user id as BusinessCode, BusinessType 1, State 1) are passed
                // as they stand. The returned collection becomes the store list the selection
                // below is searched in.
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short)1,
                    HotelCode = User.GetUser().HotelCode,
                    State = 1
                });

                if (_isAdd==false)
                {
                    // The parameter is replaced by the server copy, so Refresh and the form work
                    // on fresh data. Only the passed Id is read, and First() throws
                    // InvalidOperationException when nothing matches.
                    reasonRemark=ServiceConnect.SysConnect.SearchReasonRemark(new ReasonRemarkModel
                    {
                         Id=reasonRemark.Id
                    }).First();
                    // FirstOrDefault gives null when the remark's store is not in the user's list.
                    // The property getter then hands out a new empty YUSubjectionBusiness instead,
                    // whose SiteCode is null.
                    SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == reasonRemark.SiteCode).FirstOrDefault();
                }
                else
                {
                    SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).FirstOrDefault();
                }
                
                // Runs after the store selection, with the server copy in edit mode or the passed
                // remark in add mode.
                Refresh(reasonRemark);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="reasonRemark"></param>
        private void Refresh(ReasonRemarkModel reasonRemark)
        {
            ///原因分类初始化
            ObservableCollection<string> type=new ObservableCollection<string>{Constants.XZ};
            // The list starts with Constants.XZ, then takes every reason description except "全部".
            // For example, ["全部","A","B"] becomes [XZ,"A","B"], so the choices are never empty.
            EnumType.ReasonRemarkType.GetReasonRemarkList().Where(x=>"全部".Equals(x)==false).ToList().ForEach(delegate(string x){
                type.Add(x);
            });

            ReasonType.Clear();
            ReasonType = type;
            ReasonRemark = reasonRemark;

            // A null or "All" code selects the leading Constants.XZ entry. First() cannot throw
            // here because that entry is always present.
            if (ReasonRemark.ReasonTypeCode==null||ReasonRemark.ReasonTypeCode=="All")
            {
                SelectReasonType = ReasonType.First();
            }
            else
            {
                // Enum.Parse throws ArgumentException when the stored code is not a ReasonEnum
                // member name. The selection shows the enum's description, not the raw code.
                EnumType.ReasonRemarkType.ReasonEnum type2 = (EnumType.ReasonRemarkType.ReasonEnum)Enum.Parse(typeof(EnumType.ReasonRemarkType.ReasonEnum), ReasonRemark.ReasonTypeCode);
                 SelectReasonType = EnumType.ReasonRemarkType.GetEnumDesc(type2);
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
                    // Checks run in order and stop at the first failure, so nothing is sent to the
                    // service. The type check reads ReasonTypeCode on the model. The setter of
                    // SelectReasonType shown here does not write that code.
                    if (string.IsNullOrWhiteSpace(ReasonRemark.ReasonTypeCode))
                    {
                        NotificationShow.ShowWarningBox("备注类型不允许为空");
                        return;
                    }
                    if(string.IsNullOrWhiteSpace(ReasonRemark.ReasonDetails))
                    {
                        NotificationShow.ShowWarningBox("备注原因不允许为空");
                        return;
                    }

                    ReasonRemark.HotelCode = User.GetUser().HotelCode;
                    // SiteCode is taken from the picked store; a remark whose store is not in the
                    // user's list keeps its own SiteCode.
                    if (!string.IsNullOrEmpty(SelectBusinessSiteInfo.SiteCode))
                        ReasonRemark.SiteCode = SelectBusinessSiteInfo.SiteCode;

                    // A number never entered stays null, as an emptied one stays empty.
                    ReasonRemark.ReasonNumber = ReasonRemark.ReasonNumber?.Trim();
                    
                    
                    string result = "";
                    // In add mode Creater is stamped, and in edit mode Modifier, each with the
                    // current user id.
                    if (_isAdd)
                    {
                        ReasonRemark.Creater = User.GetUser().UserId;
                        result = ServiceConnect.SysConnect.AddReasonRemark(ReasonRemark);
                    }
                    else
                    {
                        ReasonRemark.Modifier = User.GetUser().UserId;
                        result = ServiceConnect.SysConnect.ModifyReasonRemark(ReasonRemark);
                    }
                    // An exact Constants.SUCCESS closes the dialog and an exact Constants.Failure
                    // is shown as an error. Text containing "已存在" is shown as a warning. Any other
                    // result shows nothing and leaves the dialog open.
                    if (result.Equals(Constants.SUCCESS))
                    {
                        NotificationShow.ShowSuccessBox(result);
                        // MVVM Light delivers this "Close" string only to registered recipients of
                        // type AddReasonRemark.
                        Messenger.Default.Send<string, AddReasonRemark>("Close");
                    }
                    else if (result.Equals(Constants.Failure))
                    {
                        NotificationShow.ShowErrorBox(result);
                    }
                    else if(result.Contains("已存在"))
                    {
                        NotificationShow.ShowWarningBox(result);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        private bool _isValid = true;
        /// <summary>
        ///  当前输入框是否正确
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                // An unchanged value returns early, so PropertyChanged is raised only on a real
                // change.
                if (value == _isValid)
                    return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// 原因分类源
        /// </summary>
        public ObservableCollection<string> ReasonType
        {
            get
            {
                // Created empty on first read, so Refresh can call Clear before the first
                // assignment.
                return _reasonType ?? (_reasonType = new ObservableCollection<string>());
            }
            set
            {
                _reasonType = value;
                RaisePropertyChanged("ReasonType");
            }
        }
        /// <summary>
        /// 选择原因分类
        /// </summary>
        public string SelectReasonType
        {
            get { return _selectReasonType; }
            set
            {
                _selectReasonType = value;
                RaisePropertyChanged("SelectReasonType");
            }
        }
        /// <summary>
        /// 备注原因
        /// </summary>
        public ReasonRemarkModel ReasonRemark
        {
            get
            {
                return _reasonRemark ?? (_reasonRemark = new ReasonRemarkModel());
            }
            set
            {
                _reasonRemark = value;
                RaisePropertyChanged("ReasonRemark");
            }
        }
        /// <summary>
        /// 店铺列表
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get
            {
                return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>());
            }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }
        /// <summary>
        /// 选择的店铺
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get
            {
                // Never returns null, so _SaveCom can read SiteCode when no store matched.
                return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness());

            }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }
        /// <summary>
        /// 是否可编辑店铺
        /// </summary>
        public bool IsCanModifyBusiness
        {
            get
            {
                return _isCanModifyBusiness;
            }
            set
            {
                _isCanModifyBusiness = value;
                RaisePropertyChanged("IsCanModifyBusiness");
            }
        }
    }
}
