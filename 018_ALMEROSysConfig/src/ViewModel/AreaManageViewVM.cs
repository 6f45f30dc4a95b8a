/*
 * Backs the table-area list screen. init loads the user's YD business units into a filter list
 * headed by an "all" entry, and Refresh loads the hotel's undeleted areas for the selected unit,
 * or for every unit when "all" is selected. DelCommand runs DelItemHandle, which asks for
 * confirmation, deletes the selected area and reloads the list. The constructor calls init before
 * Refresh, and this order matters because Refresh reads SiteCodeList and SelectBusinessSiteInfo,
 * which init fills.
 */
using System;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using System.Windows.Input;
using MELREVIO.Controls.CustomControls;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using MELREVIO.Controls.NotificationShowMessage;
using System.Collections.ObjectModel;
using ALMERO.Services.ServiceConnect;
using ALMERO.SysConfig.View;
using ALMERO.SvcModel.User;
using System.Collections.Generic;

namespace ALMERO.SysConfig.ViewModel
{
    public class AreaManageViewVM : BaseViewModel
    {

        #region 桌台属性

        /// <summary>
        /// Created on the first read of DelCommand and reused afterwards.
        /// </summary>
        private RelayCommand _delCommand;

        private ObservableCollection<TableAreaModel> _YDTableAreaSvcModelList;
        /// <summary>
        /// 桌台信息
        /// </summary>
        public ObservableCollection<TableAreaModel> YDTableAreaSvcModelList
        {
            get
            {
                if (_YDTableAreaSvcModelList == null)
                {
                    _YDTableAreaSvcModelList = new ObservableCollection<TableAreaModel>();
                }
                return _YDTableAreaSvcModelList;
            }
            set
            {
                _YDTableAreaSvcModelList = value;
                base.RaisePropertyChanged("YDTableAreaSvcModelList");
            }
        }

        private TableAreaModel _YDTableAreaSvcModelItem;
        /// <summary>
        /// 当前选中的桌台信息
        /// </summary>
        public TableAreaModel YDTableAreaSvcModelItem
        {
            get { return _YDTableAreaSvcModelItem; }
            set
            {
                _YDTableAreaSvcModelItem = value;
                base.RaisePropertyChanged("YDTableAreaSvcModelItem");
            }
        }

        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        /// <summary>
        /// 所属业态列表
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                base.RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// 当前选中业态
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                base.RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }


        /// <summary>
        /// Site codes of the business units returned for the user. init gathers them before it adds
        /// the "all" entry, so that entry's null code is not among them.
        /// </summary>
        private List<string> _siteCodeList;
        public List<string> SiteCodeList
        {
            // The getter creates the list through the property setter, so the first read also
            // raises a change notice.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                base.RaisePropertyChanged("SiteCodeList");
            }
        }


        #endregion

        #region 桌台命令

        public AreaManageViewVM()
        {
            init();

            //加载界面初始数据
            Refresh();
        }

        /// <summary>
        /// 刷新桌台
        /// </summary>
        public void Refresh()
        {
            try
            {
                // Each call starts from a new empty collection that replaces the old one, so rows
                // from an earlier filter or a deleted area do not linger.
                YDTableAreaSvcModelList = new ObservableCollection<TableAreaModel>();
                var siteCode = "";
                // The site filter is sent as a quoted, comma-separated string. For "all" with
                // units A and B it becomes 'A','B'; for a selected unit A it is 'A'; with no units
                // it is just two single quotes.
                if (SelectBusinessSiteInfo.SiteCode == null)
                {
                    siteCode = "'" + string.Join("','", SiteCodeList.ToList()) + "'";
                }
                else
                {
                    siteCode = "'" + SelectBusinessSiteInfo.SiteCode + "'";
                }
                // Filters on IsDelete 0, the hotel and that site string; a null or empty result
                // leaves the list empty.
                var result = SysConnect.SearchTableAreaForList(new TableAreaModel() {IsDelete = 0, HotelCode = User.GetUser().HotelCode, WhereSietCode = siteCode});
                if (result != null && result.Count() > 0)
                {
                    foreach (var yDTableAreaSvcModel in result)
                    {
                        YDTableAreaSvcModelList.Add(yDTableAreaSvcModel);
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
            
        }

        /// <summary>
        /// 初始化业态信息
        /// </summary>
        private void init()
        {
            try
            {
                // Unlike the add-table dialog, this query sets no State, so the filter is not
                // limited to open units.
                BusinessSiteInfoList = UserConnect.SearchYUSubjectionBusinessForList(
                   new YUSubjectionBusiness
                   {
                       BusinessCode = User.GetUser().UserId,
                       BusinessType = (short)EnumBusinessType.YD,
                       HotelCode = User.GetUser().HotelCode
                   });

                // The codes are copied before the placeholder goes in at index 0. That
                // placeholder, whose SiteCode is null, is then selected, which makes the first
                // Refresh load every unit's areas.
                BusinessSiteInfoList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness
                {
                    SiteName = "全部",
                    SiteCode = null
                });
                SelectBusinessSiteInfo = BusinessSiteInfoList.First();
            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// 删除el
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                return _delCommand ?? (_delCommand = new RelayCommand(param => this.DelItemHandle()));
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        public void DelItemHandle()
        {
            try
            {
                // Any answer other than true ends the method without doing anything.
                var messageBoxResult = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
                if (messageBoxResult == true)
                {
                    // With no selected row there is nothing to delete, so the user is warned.
                    if (YDTableAreaSvcModelItem == null)
                    {
                        NotificationShow.ShowWarningBox("请选择区域");
                        return;
                    }
                    // The area is identified by both Id and AreaCode. A true reply reloads the
                    // list before the success notice; a false reply shows an error and leaves the
                    // list as it was.
                    if (SysConnect.DeleteTableArea(new TableAreaModel()
                    {
                        Id = YDTableAreaSvcModelItem.Id,
                        AreaCode  = YDTableAreaSvcModelItem.AreaCode
                    }))
                    {
                        //刷新桌台数据
                        Refresh();
                        NotificationShow.ShowSuccessBox("成功");
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox("失败");
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception whose message exactly matches this text, saying an area that has
                // tables cannot be deleted, becomes a warning; any other exception is rethrown.
                if (ex.Message == "不能删除已有桌台的区域！")
                {
                    NotificationShow.ShowWarningBox(ex.Message);
                }
                else
                {
                    throw;
                }
            }
        }

        #endregion
    }
}
