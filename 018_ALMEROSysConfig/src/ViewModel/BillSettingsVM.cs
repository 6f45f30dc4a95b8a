/*
 * Lists bill settings for the current user's hotel, filtered by a business site picked from a list
 * that starts with an all-sites entry. The constructor loads the user's sites and copies their
 * codes into SiteCodeList. It then prepends an entry whose SiteCode is null, selects that entry
 * and calls Refresh. Refresh builds its filter with StrSiteCode, so SiteCodeList and
 * SelectBusinessSiteInfo must be set before it runs. Add, modify, delete and state-toggle actions
 * each call Refresh again once they succeed.
 */
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using SmsManage.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    public class BillSettingsVM : BaseViewModel
    {
        RelayCommand _addCommand;
        RelayCommand _delCommand;
        RelayCommand _modifyCommand;

        ObservableCollection<YDBillSettings> _billSettingsList;
        YDBillSettings _selectBillSettings;
        ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// Codes of the user's real sites only, never the all-sites entry; they form the filter
        /// while that entry is selected.
        /// </summary>
        List<string> _siteCodeList;
        public BillSettingsVM()
        {
            try
            {
                // Only sites with BusinessType 1 and State 1 that are bound to the current user id
                // and hotel are requested.
                this.BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = 1,
                    HotelCode = User.GetUser().HotelCode,
                    State = 1
                });
                // Codes are copied before the all-sites entry is inserted, so its null code never
                // enters SiteCodeList.
                BusinessSiteInfoList.ToList().ForEach(x => { SiteCodeList.Add(x.SiteCode); });
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
                // Selecting the inserted entry makes the first Refresh cover every code in
                // SiteCodeList.
                SelectBusinessSiteInfo = BusinessSiteInfoList.First();
                Refresh();
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public void Refresh()
        {
            try
            {
                this.BillSettingsList = ServiceConnect.SysConnect.SearchBillSettingsForList(new YDBillSettings()
                {
                    HotelCode = User.GetUser().HotelCode,
                    WhereSietCode = StrSiteCode()
                });
            }
            catch (Exception ex)
            {

                throw;
            }
        }
        /// <summary>
        /// Builds a comma-separated list of single-quoted codes. With the all-sites entry selected
        /// and codes A01 and B02 it returns 'A01','B02'. With site A01 selected it returns 'A01'.
        /// With no codes and the all-sites entry selected it returns just two quotes.
        /// </summary>
        string StrSiteCode()
        {
            string strSiteCode = "";
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                strSiteCode = "\'" + string.Join("\',\'", SiteCodeList) + "\'";
            }
            else
            {
                strSiteCode = "\'" + SelectBusinessSiteInfo.SiteCode + "\'";
            }
            return strSiteCode;
        }
        public ICommand AddCommand
        {
            get { return _addCommand ?? (_addCommand = new RelayCommand(param => { AddCom(); })); }
        }
        /// <summary>
        /// Opens the dialog modally with a new empty record and true as its flag; the list reloads
        /// only when the dialog's result is true.
        /// </summary>
        public void AddCom()
        {
            AddBillSettingsView add = new AddBillSettingsView(new YDBillSettings(), true);
            add.ShowDialog();
            if (add.result)
            {
                Refresh();
            }
        }
        public ICommand DelCommand
        {
            get { return _delCommand ?? (_delCommand = new RelayCommand(param => { DelCom(); })); }
        }
        /// <summary>
        /// After confirmation only the selected row's Id is sent; a false reply shows nothing and
        /// skips the reload.
        /// </summary>
        public void DelCom()
        {
            //确认是否要删除
            try
            {
                if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true)
                    return;
                if (ServiceConnect.SysConnect.DeleteBillSettings(new YDBillSettings() { Id = SelectBillSettings.Id }))
                {
                    NotificationShow.ShowSuccessBox("成功!");
                    Refresh();
                }
            }
            catch (Exception ex)
            {

                throw;
            }
        }
        public ICommand ModifyCommand
        {
            get { return _modifyCommand ?? (_modifyCommand = new RelayCommand(param => { ModifyCom(); })); }
        }
        public void ModifyCom()
        {
            // Passes the selected row itself with false as the flag, then reloads when the dialog
            // reports success.
            AddBillSettingsView add = new AddBillSettingsView(SelectBillSettings, false);
            add.ShowDialog();
            if (add.result)
            {
                Refresh();
            }
        }

        /// <summary>
        /// Makes the given row the selection and flips its State: 1 is sent as 0 and any other
        /// value as 1. Only the Id and the new State reach UpdateStateById, and only after the user
        /// confirms. A false reply shows an error, while success shows a message and reloads.
        /// </summary>
        public void ExcuteStopCommand(ALMERO.SvcModel.Dining.YDBillSettings billModel)
        {
            this.SelectBillSettings = billModel;
            string name;
            var model = new ALMERO.SvcModel.Dining.YDBillSettings { Id = SelectBillSettings.Id };
            if (this.SelectBillSettings.State == 1)
            {
                model.State = 0;
                name = "启用";
            }
            else
            {
                model.State = 1;
                name = "禁用";
            }
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, "确定" + name + "当前选中项?") != true)
                return;
            try
            {
                if (!ServiceConnect.SysConnect.UpdateStateById(model))
                {
                    NotificationShow.ShowErrorBox(name + "失败！");
                }
                else
                {
                    NotificationShow.ShowSuccessBox(name + "成功！");
                    Refresh();
                }
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        /// <summary>
        /// 费用界面集合属性
        /// </summary>

        public ObservableCollection<YDBillSettings> BillSettingsList
        {
            // These getters create an empty instance on first read, so bindings never see null
            // even after null is assigned.
            get { return _billSettingsList ?? (_billSettingsList = new ObservableCollection<YDBillSettings>()); }
            set { _billSettingsList = value; RaisePropertyChanged("BillSettingsList"); }
        }
        public YDBillSettings SelectBillSettings
        {
            get { return _selectBillSettings ?? (_selectBillSettings = new YDBillSettings()); }
            set { _selectBillSettings = value; RaisePropertyChanged("SelectBillSettings"); }
        }
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set { _businessSiteInfoList = value; RaisePropertyChanged("BusinessSiteInfoList"); }
        }
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set { _selectBusinessSiteInfo = value; RaisePropertyChanged("SelectBusinessSiteInfo"); }
        }
        public List<string> SiteCodeList
        {
            // This getter assigns through the property setter, so its first read also raises
            // SiteCodeList's change notice.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set { _siteCodeList = value; RaisePropertyChanged("SiteCodeList"); }
        }
    }
}
