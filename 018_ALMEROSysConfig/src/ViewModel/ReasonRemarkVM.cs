/*
 * Manages reason remarks filtered by reason type and site. InitResonType loads the type names and
 * the user's sites, puts a "全部" entry with a null SiteCode at the top of the sites, and selects
 * the first entry of each list. Refresh then searches for the chosen type and site set and stores
 * the chosen type's code in reasonCode. AddCom uses reasonCode to prefill new entries, so Refresh
 * has to run before any add. Add and edit open the AddReasonRemark dialog, and delete asks for
 * confirmation; each reloads the list on success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.Common.EnumType;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.User;

namespace ALMERO.SysConfig.ViewModel
{
    public class ReasonRemarkVM : BaseViewModel
    {
        /// <summary>
        /// Code of the currently selected reason type, rewritten on each Refresh from
        /// ReasonTypeItem by enum name.
        /// </summary>
        public string reasonCode;

        #region 私有变量

        private RelayCommand _addCommand;
        private RelayCommand _delCommand;
        private RelayCommand _modifyCommand;
        private ObservableCollection<string> _reasonTypeList;
        private string _reasonTypeItem;
        private ObservableCollection<ReasonRemarkModel> _reasonList;
        private ReasonRemarkModel _reasonItem;
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        private List<string> _siteCodeList;

        #endregion

        public ReasonRemarkVM()
        {
            InitResonType();
            Refresh();
        }


        public void InitResonType()
        {
            // First throws if GetReasonRemarkList returns no entries, and the constructor does not
            // catch that.
            ReasonTypeList = ReasonRemarkType.GetReasonRemarkList();
            ReasonTypeItem = ReasonTypeList.First();
            try
            {
                BusinessSiteInfoList = UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short)1,
                    HotelCode = User.GetUser().HotelCode,
                    State = 1
                });

                // Collected before the "全部" entry is inserted, so SiteCodeList holds only real
                // site codes.
                BusinessSiteInfoList.ToList().ForEach(x =>
                {
                    SiteCodeList.Add(x.SiteCode);
                });
                // The inserted entry has a null SiteCode, which StrSiteCode reads as every site;
                // selecting it through First makes the initial load cover all of the user's sites.
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness()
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
        /// 刷新原因备注
        /// </summary>
        public void Refresh()
        {
            string hotelCode = ALMERO.Common.User.GetUser().HotelCode;
            var siteCode = StrSiteCode();
            // reasonCode is updated on every call, before the branch, so it always tracks the
            // current type selection even when the "全部" branch does not send it.
            reasonCode = ReasonRemarkType.GetEnumName<ReasonRemarkType.ReasonEnum>(ReasonTypeItem);
            // For the "全部" type, no ReasonTypeCode is sent, so only the hotel and the site list
            // filter the search.
            if (ReasonTypeItem == "全部")
            {
                ReasonList = SysConnect.SearchReasonRemark(new ReasonRemarkModel
                {
                    HotelCode = hotelCode,
                    WhereSietCode = siteCode
                });
            }
            else
                ReasonList = SysConnect.SearchReasonRemark(new ReasonRemarkModel
                {
                    ReasonTypeCode = reasonCode,
                    HotelCode = hotelCode,
                    WhereSietCode = siteCode
                });
        }

        /// <summary>
        /// Builds a quoted, comma-separated site list for WhereSietCode. Example: with sites S1 and
        /// S2 and the "全部" entry selected it yields 'S1','S2'; with S1 selected it yields 'S1';
        /// with no sites and "全部" selected it yields ''.
        /// </summary>
        private string StrSiteCode()
        {
            string siteCode = "";
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                siteCode = "'" + string.Join("','", SiteCodeList) + "'";
            }
            else
            {
                siteCode = "'" + SelectBusinessSiteInfo.SiteCode + "'";
            }
            return siteCode;
        }

   
        #region 命令
        /// <summary>
        /// 添加原因备注
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                if (_addCommand == null)
                {
                    _addCommand = new RelayCommand(param => this.AddCom());
                }
                return _addCommand;
            }

        }

        public void AddCom()
        {
            // A new model prefilled with the last reasonCode, together with true, opens the dialog
            // in add mode.
            ChildWindow.AddReasonRemark window = new ChildWindow.AddReasonRemark(new ReasonRemarkModel { ReasonTypeCode = reasonCode }, true);
            window.ShowDialog();
            if (window.result)
            {
                Refresh();
            }
        }
        /// <summary>
        /// 删除原因备注
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                if (_delCommand == null)
                {
                    _delCommand = new RelayCommand(param => this.DelCom());
                }
                return _delCommand;
            }
        }

        public void DelCom()
        {
            try
            {
                bool? isDelete = UMessageBox.Show(ALMERO.Common.Constants.TOOLTIPTITLE, ALMERO.Common.Constants.TOOLTIPDEL);
                if (isDelete != true)
                {
                    return;
                }
                // Deletes by ReasonItem's Id and reloads the list before showing the result box.
                if (SysConnect.DeleteReasonRemark(new ReasonRemarkModel { Id = ReasonItem.Id }))
                {
                    Refresh();
                    NotificationShow.ShowSuccessBox("成功");
                }
                else
                {
                    NotificationShow.ShowSuccessBox("失败");
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// 修改原因备注
        /// </summary>
        public ICommand ModifyCommand
        {
            get
            {
                if (_modifyCommand == null)
                {
                    _modifyCommand = new RelayCommand(param => this.ModifyCom());
                }
                return _modifyCommand;
            }
        }

        public void ModifyCom()
        {
            // Passes the selected item itself with false for edit mode; the list is reloaded only
            // when result is true.
            ChildWindow.AddReasonRemark window = new ChildWindow.AddReasonRemark(ReasonItem, false);
            window.ShowDialog();
            if (window.result)
            {
                Refresh();
            }
        }

        #endregion

        #region 业务属性

        /// <summary>
        /// 原因类型集合
        /// </summary>
        public ObservableCollection<string> ReasonTypeList
        {
            get { return _reasonTypeList ?? (_reasonTypeList = new ObservableCollection<string>()); }
            set
            {
                _reasonTypeList = value;
                this.RaisePropertyChanged("ReasonTypeList");
            }
        }
        /// <summary>
        /// 原因类型选中项
        /// </summary>
        public string ReasonTypeItem
        {
            // Unlike most properties here it has no lazy default: it is null until InitResonType
            // sets it.
            get { return _reasonTypeItem; }
            set
            {
                _reasonTypeItem = value;
                this.RaisePropertyChanged("ReasonTypeItem");
            }
        }
        /// <summary>
        /// 原因集合
        /// </summary>
        public ObservableCollection<ReasonRemarkModel> ReasonList
        {
            get { return _reasonList ?? (_reasonList = new ObservableCollection<ReasonRemarkModel>()); }
            set
            {
                _reasonList = value;
                this.RaisePropertyChanged("ReasonList");
            }
        }
        /// <summary>
        /// 原因选中项
        /// </summary>
        public ReasonRemarkModel ReasonItem
        {
            // Never returns null; with no selection an empty ReasonRemarkModel is created, and its
            // Id is what DelCom would send.
            get { return _reasonItem ?? (_reasonItem = new ReasonRemarkModel()); }
            set
            {
                _reasonItem = value;
                this.RaisePropertyChanged("ReasonItem");
            }
        }
        /// <summary>
        /// 门店列表
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                this.RaisePropertyChanged("BusinessSiteInfoList");
            }
        }
        /// <summary>
        /// 选中门店
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                this.RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }
        /// <summary>
        /// 门店编码列表
        /// </summary>
        public List<string> SiteCodeList
        {
            get
            {
                // Assigns through the setter rather than the field, so the first read raises
                // PropertyChanged for SiteCodeList.
                return _siteCodeList ?? (SiteCodeList = new List<string>());
            }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }

        #endregion

    }
}
