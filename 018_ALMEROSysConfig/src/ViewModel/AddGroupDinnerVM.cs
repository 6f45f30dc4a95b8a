/*
 * Backs a dialog that either creates a group dinner or edits an existing one. The constructor
 * loads the current user's site bindings and branches on type. For type 1 it adopts the passed
 * dinner, selects that dinner's site and locks the site choice. For any other type it keeps a
 * fresh dinner and preselects a site. AddCom runs through the AddGroupDinner command: it checks
 * the name, stamps creation or modification fields, then saves or updates through the system
 * service and broadcasts a close message on success. The type field carries the mode from the
 * constructor into AddCom.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using ALMERO.Services;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.ValidationRules;

namespace ALMERO.SysConfig.ViewModel
{
    public class AddGroupDinnerVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// Only type 1 uses the dinner argument. For any other value the argument is ignored, and
        /// Dinner stays the empty instance created by its field initializer.
        /// </summary>
        public AddGroupDinnerVM(YDGroupDinner dinner, int type = default(int))
        {
            try
            {
                // Site selection starts enabled and is switched off only in the edit branch below.
                IsCanModifyBusiness = true;
                this.type = type;
                // Fetches the bindings for the logged-in user's id and hotel code, filtered by
                // BusinessType 1 and State 1. This one result feeds both the site list and the
                // preselection in both branches.
                var list = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short)1,
                    HotelCode = User.GetUser().HotelCode,
                    State = 1
                });
                if (type == 1)
                {
                    Dinner = dinner;
                    if (list.Any())
                    {
                        // Looks for the binding whose SiteCode equals the edited dinner's. When
                        // none matches, BusinessSiteInfoList is never assigned, so its getter
                        // returns an empty collection and the selection stays the blank
                        // placeholder.
                        var businessSiteInfo =
                        list.Where(
                            x => x.SiteCode == dinner.SiteCode).FirstOrDefault();
                        if (businessSiteInfo != null)
                        {
                            BusinessSiteInfoList = list;
                            SelectBusinessSiteInfo = businessSiteInfo;
                        }
                    }
                    // Set whether or not a matching site was found, so an edited dinner's site
                    // can't be switched through the selector.
                    IsCanModifyBusiness = false;
                }
                else
                {
                    if (list.Any())
                    {
                        BusinessSiteInfoList = list;
                        // When the current site is missing from a non-empty list, the first
                        // site is preselected, so a new dinner is never saved without a site.
                        SelectBusinessSiteInfo =
                        list.Where(x =>x.SiteCode == User.GetSiteCode().SiteCode).FirstOrDefault() ?? list.First();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Set from the constructor argument. AddCom treats 0 as create and every other value as
        /// update, while the constructor treats only 1 as edit.
        /// </summary>
        private int type;
        private RelayCommand _addCommand;

        public ICommand AddGroupDinner
        {
            get {
               // The command is created on first read and cached, so every binding gets the same
               // instance; the command parameter is ignored.
               return  _addCommand ?? (_addCommand = new RelayCommand(param =>
                 {
                     AddCom();
                 }));
            }
        }

        public void AddCom()
        {
            try
            {
                // When IsValid is false the command returns without any message and nothing is
                // saved.
                if (IsValid)
                {
                    if (string.IsNullOrWhiteSpace(Dinner.GroupName))
                    {
                        NotificationShow.ShowWarningBox("名称不能为空！");
                        return;
                    }
                    if (type==0)
                    {
                        // A new group code is requested from the service on every create, before
                        // the save call, so a failed save still consumes a code.
                        Dinner.GroupCode = ServiceConnect.SysConnect.GetSerialCode("TC");
                        Dinner.Creater = User.GetUser().UserId;
                        Dinner.CreateTime = DateTime.Now;
                        Dinner.HotelCode = User.GetSiteCode().HotelCode;
                        // With an empty site list this reads the getter's blank placeholder, so
                        // SiteCode is whatever a new YUSubjectionBusiness holds.
                        Dinner.SiteCode = SelectBusinessSiteInfo.SiteCode;
                        Dinner.IsDelete = (short)0;
                        // GroupName was checked above, so Trim is safe.
                        Dinner.GroupName = Dinner.GroupName.Trim();
                        if (ServiceConnect.SysConnect.SaveGroupDinner(Dinner))
                        {
                            NotificationShow.ShowSuccessBox("成功");
                            // Broadcasts a plain string through MVVM Light's default messenger,
                            // sent only after a successful save or update. Recipients registered
                            // for string messages compare against this exact text, so both sides
                            // must stay in step.
                            Messenger.Default.Send("CloseAddGroupDinner");
                        }
                        else
                        {
                            NotificationShow.ShowErrorBox("失败");
                        }
                    }
                    else
                    {
                        // GroupName was already rejected when blank, so Trim here can't see a
                        // null.
                        Dinner.GroupName = Dinner.GroupName.Trim();
                        Dinner.UpdateTime = DateTime.Now;
                        Dinner.Modifier = User.GetUser().UserId;
                        // In edit mode a blank selection, which occurs when the dinner's site was
                        // not in the list, leaves the stored SiteCode untouched instead of
                        // clearing it.
                        if (!string.IsNullOrEmpty(SelectBusinessSiteInfo.SiteCode))
                            Dinner.SiteCode = SelectBusinessSiteInfo.SiteCode;
                        string res = ServiceConnect.SysConnect.UpdateGroupDinner(Dinner);
                        // Update reports through a returned string. Only the exact text "成功"
                        // counts as success, and any other string is shown to the user as the
                        // error message.
                        if (res.Equals("成功"))
                        {
                            NotificationShow.ShowSuccessBox("成功");
                            Messenger.Default.Send("CloseAddGroupDinner");
                        }
                        else
                        {
                            NotificationShow.ShowErrorBox(res);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private bool _isValid = true;
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                // Raises a change notification only when the value actually changes.
                if (value == _isValid)
                {
                    return;
                }
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }

        private YDGroupDinner _dinner = new YDGroupDinner();
        public YDGroupDinner Dinner

        {
            get { return _dinner; }
            set
            {
                _dinner = value;
                RaisePropertyChanged("Dinner");
            }
        }
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            // Created empty on first read, so bindings never see null even when the constructor
            // assigns no list.
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // Never returns null: with no selection a blank site is created, so AddCom reads that
            // blank site's SiteCode rather than throwing.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        /// <summary>
        /// Stays true for new dinners and becomes false once an existing dinner is loaded.
        /// </summary>
        private bool _isCanModifyBusiness;
        public bool IsCanModifyBusiness
        {
            get { return _isCanModifyBusiness; }
            set
            {
                _isCanModifyBusiness = value;
                RaisePropertyChanged("IsCanModifyBusiness");
            }
        }

    }
}
