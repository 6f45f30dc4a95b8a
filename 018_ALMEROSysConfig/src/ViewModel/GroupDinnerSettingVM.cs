/*
 * View model for a group dining settings screen that lists the hotel's group dinners and lets the
 * user add, edit and delete them. On construction it loads the business sites linked to the
 * current user, puts an "all" entry with a null site code at the top and selects it, then fetches
 * the non-deleted group dinners filtered by site. Add and edit open a modal AddGroupDinner window,
 * and delete asks for confirmation before calling the service. Each of these reloads the list
 * afterwards, except a delete that fails.
 */
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 团队用餐设置
    /// </summary>
    public class GroupDinnerSettingVM : BaseViewModel
    {

        #region 字段

        private MELREVIO.Shared.BaseModel.RelayCommand _addCommand;
        private ObservableCollection<YDGroupDinner> _GroupList;
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        private List<string> _siteCodeList;
        #endregion

        #region 初始化
        public GroupDinnerSettingVM()
        {
            // init must run first, because Refresh reads SiteCodeList and the selected site, and
            // only init fills them.
            init();
            Refresh();
        }

        /// <summary>
        /// 刷新页面
        /// </summary>
        public void Refresh()
        {
            try
            {
                string sitCode = "";
                // A null code means the "all" entry is selected, so every site code of the user is
                // quoted and joined. For example, codes A and B become 'A','B', while a selected
                // site X becomes 'X'.
                if (SelectBusinessSiteInfo.SiteCode == null)
                {
                    sitCode = "'" + string.Join("','", SiteCodeList) + "'";
                }
                else { sitCode = "'" + SelectBusinessSiteInfo.SiteCode + "'"; }
                GroupList = ServiceConnect.SysConnect.SearchGroupForList(new YDGroupDinner
                {
                    IsDelete = 0,
                    HotelCode = User.GetUser().HotelCode,
                    WhereSietCode = sitCode
                });
            }
            catch (Exception)
            {
                throw;
            }
        }


        private void init()
        {
            try
            {
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = 1,
                    HotelCode = User.GetUser().HotelCode,
                });

                // Site codes are collected before the "all" placeholder is inserted, so its null
                // code never enters SiteCodeList.
                BusinessSiteInfoList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
                // The first item is the "all" entry, so the first Refresh queries every site of
                // the user.
                SelectBusinessSiteInfo = BusinessSiteInfoList.First();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加CMD
        /// </summary>
        public ICommand AddGroupDinner
        {
            get
            {
                // This command is created once and cached, unlike DelCommand and UpdateComm, which
                // build a new command on every read.
                return _addCommand ?? (_addCommand = new MELREVIO.Shared.BaseModel.RelayCommand(param => AddCom()));
            }
        }
        public void AddCom()
        {
            // A null record with mode 0 opens the window for a new entry. ShowDialog blocks, so
            // Refresh runs only after the window closes.
            Window InforSettingList = new ChildWindow.AddGroupDinner(null, 0);
            InforSettingList.Owner = Application.Current.MainWindow;
            InforSettingList.ShowDialog();
            Refresh();
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除CMD
        /// </summary>
        public RelayCommand<object> DelCommand
        {
            get
            {
                return new RelayCommand<object>(deleteComm);
            }
        }
        private void deleteComm(object o)
        {
            // The command parameter is expected to be a boxed long id, and id.Value is read only
            // after the user confirms.
            long? id = o as long?;
            string msg;
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true)
            {
                return;
            }
            msg = ServiceConnect.SysConnect.DeleteGroupDinner(id.Value);
            // Only a reply exactly equal to the success text counts as success. Any other text is
            // shown as a warning, and the list is left unchanged.
            if (msg.Equals("成功"))
            {
                NotificationShow.ShowSuccessBox("成功");
                Refresh();
            }
            else
            {
                NotificationShow.ShowWarningBox(msg);
            }
        }

        #endregion

        #region 修改
        /// <summary>
        /// 修改Cmd
        /// </summary>
        public RelayCommand<object> UpdateComm
        {
            get
            {
                return new RelayCommand<object>(updateCom);
            }
        }
        private void updateCom(object o)
        {
            // The clicked row is passed with mode 1 for editing. A parameter that is not a
            // YDGroupDinner is passed as null.
            Window InforSettingList = new ChildWindow.AddGroupDinner(o as YDGroupDinner, 1);
            InforSettingList.Owner = Application.Current.MainWindow;
            InforSettingList.ShowDialog();
            Refresh();
        }
        #endregion

        #region 属性

        /// <summary>
        /// 团队列表
        /// </summary>
        public ObservableCollection<YDGroupDinner> GroupList { get { return _GroupList; } set { _GroupList = value; this.RaisePropertyChanged("GroupList"); } }
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList { get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); } set { _businessSiteInfoList = value; this.RaisePropertyChanged("BusinessSiteInfoList"); } }
        /// <summary>
        /// The getter creates an empty instance on first read, whose SiteCode is null, so Refresh
        /// treats "nothing selected" as all sites.
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo { get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); } set { _selectBusinessSiteInfo = value; this.RaisePropertyChanged("SelectBusinessSiteInfo"); } }
        /// <summary>
        /// The first read goes through the setter, so it also raises a change notification. This
        /// lets init add codes without a null check.
        /// </summary>
        public List<string> SiteCodeList { get { return _siteCodeList ?? (SiteCodeList = new List<string>()); } set { _siteCodeList = value; this.RaisePropertyChanged("SiteCodeList"); } }
        #endregion

    }
}
