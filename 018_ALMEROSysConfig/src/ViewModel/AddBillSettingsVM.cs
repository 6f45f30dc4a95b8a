/*
 * Backs the dialog that adds or edits a bill print template. The constructor loads the user's
 * outlets, picks the one matching the template when editing or the current outlet when adding, and
 * places the template in BillSettingItem. Save checks the title, sort number and printable text,
 * fills in the hotel, outlet and both content strings, then calls the insert or update service and
 * shows a notice for the reply. Only a success reply closes the view through the MvvmLight
 * messenger and makes Save return true.
 */
using ALMERO.Common;
using GalaSoft.MvvmLight.Messaging;
using System;
using ALMERO.Services;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using SmsManage.View;
using System.Linq;
using System.Collections.ObjectModel;

namespace ALMERO.SysConfig.ViewModel
{
    public class AddBillSettingsVM : BaseViewModel
    {
        /// <summary>
        /// Set once by the constructor; it decides between insert and update in Save.
        /// </summary>
        private bool _isAdd = false;
        #region 构造函数
        public AddBillSettingsVM(YDBillSettings billModel, bool isAdd)
        {
            _isAdd = isAdd;
            try
            {
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessType = 1, // 业态类型       
                    BusinessCode = User.GetUser().UserId, //  业态操作员               
                    HotelCode = User.GetUser().HotelCode, // 酒店  			                               
                    State = 1,      //状态                                        
                });

                if (!_isAdd)
                {
                    // Re-reads the template by Id. First throws InvalidOperationException when the
                    // service returns no match, and the catch rethrows it.
                    billModel = ServiceConnect.SysConnect.SearchBillSettingsForList(new YDBillSettings { Id = billModel.Id }).First();
                    // This is null when the template's outlet is not among the user's outlets. The
                    // getter then supplies an empty object, and Save keeps the template's own
                    // SiteCode.
                    SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == billModel.SiteCode).FirstOrDefault();
                }
                else
                {
                    SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).FirstOrDefault();
                }
                // In add mode the caller's object becomes the edited item, so Save writes straight
                // into it. A null argument is replaced by a new empty template on first read.
                Refresh(billModel);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 刷新控件
        private void Refresh(YDBillSettings billModel)
        {
            BillSettingItem = billModel;
        }
        #endregion
        #region 保存

        /// <summary>
        /// xmlStr is stored as Content and txtStr as PrintContent, but only txtStr is checked for
        /// blank. Returns false on any failed check or any reply other than success.
        /// </summary>
        public bool Save(string xmlStr, string txtStr)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(BillSettingItem.Title))
                {
                    NotificationShow.ShowWarningBox("模板名称不能为空！");
                    return false;
                }
                if (string.IsNullOrWhiteSpace(BillSettingItem.SortNumber.ToString()))
                {
                    NotificationShow.ShowWarningBox("排序序号不能为空！");
                    return false;
                }
                if (string.IsNullOrWhiteSpace(txtStr))
                {
                    NotificationShow.ShowWarningBox("打印内容不能为空！");
                    return false;
                }
                var isSuccess = false;
                BillSettingItem.HotelCode = User.GetUser().HotelCode;
                // Without a selected outlet code, the template keeps its existing SiteCode.
                if (!string.IsNullOrEmpty(SelectBusinessSiteInfo.SiteCode))
                    BillSettingItem.SiteCode = SelectBusinessSiteInfo.SiteCode;
                BillSettingItem.Content = xmlStr;
                BillSettingItem.PrintContent = txtStr;
                var msg = "";
                if (_isAdd)
                {
                    // Only inserts record a creator; updates send no modifier.
                    BillSettingItem.Creater = User.GetUser().UserId;
                    msg = ServiceConnect.SysConnect.SaveBillSettings(BillSettingItem);
                }
                else
                {
                    msg = ServiceConnect.SysConnect.UpdateBillSettings(BillSettingItem);
                }

                if (msg.Equals(Constants.SUCCESS))
                {
                    isSuccess = true;
                    NotificationShow.ShowSuccessBox(msg);
                    // Sends "Close" only to recipients of type AddBillSettingsView.
                    Messenger.Default.Send<string, AddBillSettingsView>("Close");
                }
                else if (msg.Equals(Constants.Failure))
                {
                    NotificationShow.ShowErrorBox(msg);
                }
                else if (msg.Contains("已存在"))
                {
                    NotificationShow.ShowWarningBox(msg);
                }
                return isSuccess;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 属性定义
        private YDBillSettings _billSettingItem;
        /// <summary>
        /// 帐单对象
        /// </summary>
        public YDBillSettings BillSettingItem
        {
            get
            {
                return _billSettingItem ?? (_billSettingItem = new YDBillSettings());
            }
            set
            {
                _billSettingItem = value;
                RaisePropertyChanged("BillSettingItem");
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

        #endregion
    }
}
