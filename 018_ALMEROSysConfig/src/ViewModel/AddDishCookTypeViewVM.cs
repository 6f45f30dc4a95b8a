/*
 * Backs the dialog that adds or edits a dish cooking-method category. The constructor loads the
 * user's outlets. In edit mode it also re-reads the category by Id and locks the outlet choice
 * when cooking methods already use the category's type code. SaveCommand runs _SaveCom, which acts
 * only while IsValid is true and checks the name. It then fills in the hotel, outlet, trimmed name
 * and number, and the creator or modifier, before inserting or updating. A success reply closes
 * the view through the MvvmLight messenger.
 */
using ALMERO.Common;
using GalaSoft.MvvmLight.Messaging;
using System;
using ALMERO.Services;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    public class AddDishCookTypeViewVM : BaseViewModel, IValidationExceptionHandler
    {
        #region 构造函数
        /// <summary>
        /// Fixed by the constructor; in _SaveCom it selects insert, which gets a new type code, or
        /// update.
        /// </summary>
        private bool _isAdd;
        public AddDishCookTypeViewVM(DishCookTypeModel dishType, bool isAdd)
        {
            try
            {
                IsCanModifyBusiness = true;
                _isAdd = isAdd;
                var businessList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessType = 1, // 业态类型       
                    BusinessCode = User.GetUser().UserId, //  业态操作员               
                    HotelCode = User.GetUser().HotelCode, // 酒店  			                               
                    State = 1,      //状态                                        
                });
                if (_isAdd)
                {
                    if (businessList.Any())
                    {
                        BusinessSiteInfoList = businessList;
                        // This is null when the user's current outlet is not in the list, and the
                        // getter then returns an empty object.
                        SelectBusinessSiteInfo = businessList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).FirstOrDefault();
                    }
                }
                else
                {
                    // FirstOrDefault gives null when no category has this Id; the DishCookType
                    // getter then supplies a new empty model.
                    DishCookType = ServiceConnect.SysConnect.SelectYFDishCookTypeForList(new DishCookTypeModel { Id = dishType.Id }).FirstOrDefault();
                    if (businessList.Any())
                    {
                        // FirstOrDefault gives null when the category's outlet is not in the user's
                        // list, and the null check after it skips the selection.
                        var selectBusiness = businessList.Where(x => x.SiteCode == dishType.SiteCode).FirstOrDefault();
                        if (selectBusiness != null)
                        {
                            BusinessSiteInfoList = businessList;
                            SelectBusinessSiteInfo = selectBusiness;
                        }
                    }
                    // Uses the TypeCode of the category that was passed in, not the re-read one.
                    // Any cooking method under that code clears IsCanModifyBusiness.
                    var list = ServiceConnect.SysConnect.SelectYFDishCookForList(new DishCookingModel() { CookTypeCode = dishType.TypeCode }, null);
                    if (list.List.Count > 0)
                    {
                        IsCanModifyBusiness = false;
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        #region 保存命令
        private RelayCommand _SaveCommand;
        public ICommand SaveCommand
        {
            get
            {
                // Created on first read and reused afterwards; the command parameter is ignored.
                return _SaveCommand ?? (_SaveCommand = new RelayCommand(param => _SaveCom()));
            }
        }
        #endregion

        private void _SaveCom()
        {
            try
            {
                // While IsValid is false, the command returns without saving and without a
                // message.
                if (IsValid)
                {
                    if (string.IsNullOrWhiteSpace(DishCookType.TypeName))
                    {
                        NotificationShow.ShowWarningBox("分类名称不能为空！");
                        return;
                    }
                    DishCookType.HotelCode = User.GetUser().HotelCode;
                    // A category whose outlet is not in the user's list keeps its own SiteCode.
                    if (!string.IsNullOrEmpty(SelectBusinessSiteInfo.SiteCode))
                        DishCookType.SiteCode = SelectBusinessSiteInfo.SiteCode;
                    // TypeName was checked above; a TypeNumber never entered stays null.
                    DishCookType.TypeName = DishCookType.TypeName.Trim();
                    DishCookType.TypeNumber = DishCookType.TypeNumber?.Trim();
                    #region 保存数据
                    var msg = "";
                    if (_isAdd)
                    {
                        // Each insert draws a new code from the "DZFFL" serial, while updates keep
                        // the existing TypeCode.
                        DishCookType.TypeCode = ServiceConnect.SysConnect.GetSerialCode("DZFFL");
                        DishCookType.Creater = User.GetUser().UserId;
                        msg = ServiceConnect.SysConnect.InsertYFDishCookType(DishCookType);
                    }
                    else
                    {
                        DishCookType.Modifier = User.GetUser().UserId;

                        msg = ServiceConnect.SysConnect.UpdateYFDishCookType(DishCookType);
                    }

                    // Tested before success, so a reply ending in ERROR2 is shown as a warning and
                    // the dialog stays open. A reply matching none of the branches shows nothing.
                    if (msg.EndsWith(Constants.ERROR2))
                    {
                        NotificationShow.ShowWarningBox(msg);
                    }
                    else if (msg.Equals(Constants.SUCCESS))
                    {
                        NotificationShow.ShowSuccessBox(msg);
                        Messenger.Default.Send<string, ChildWindow.AddDishCookTypeView>("Close");
                    }
                    else if (msg.Equals(Constants.Failure))
                    {
                        NotificationShow.ShowErrorBox(msg);
                    }
                    #endregion
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        #endregion
        #region 实现验证接口委托
        private bool _isValid = true;
        /// <summary>
        /// 是否通过验证
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                // Assigning the current value raises no PropertyChanged.
                if (value == _isValid) return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }
        #endregion
        #region 属性定义
        private DishCookTypeModel _dishCookType;
        /// <summary>
        /// 菜品厨部实体
        /// </summary>
        public DishCookTypeModel DishCookType
        {
            // Never null, because a missing model is replaced by an empty one on first read.
            get { return _dishCookType ?? (_dishCookType = new DishCookTypeModel()); }
            set
            {
                _dishCookType = value;
                RaisePropertyChanged("DishCookType");
            }
        }

        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        /// <summary>
        /// 业态、地点
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// 选中业态、地点
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        /// <summary>
        /// True unless the edited category's type code already has cooking methods.
        /// </summary>
        private bool _isCanModifyBusiness;
        /// <summary>
        /// 业态是否禁用
        /// </summary>
        public bool IsCanModifyBusiness
        {
            get { return _isCanModifyBusiness; }
            set
            {
                _isCanModifyBusiness = value;
                RaisePropertyChanged("IsCanModifyBusiness");
            }
        }


        #endregion

    }
}
