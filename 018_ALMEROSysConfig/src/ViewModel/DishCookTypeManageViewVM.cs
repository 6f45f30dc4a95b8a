/*
 * Backs a screen that lists cooking-method categories (DishCookTypeModel) for the current hotel
 * and lets the user add, edit and delete them. The constructor runs init, which loads the user's
 * business sites and puts an all-sites entry in front. It then runs Refresh, which depends on that
 * site data to build a quoted site-code filter. Add and modify open AddDishCookTypeView as a modal
 * dialog and reload only when it reports success. Delete asks for confirmation first and reloads
 * only on a success reply.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.StockManage.ViewModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ChildWindow;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using RelayCommand = MELREVIO.Shared.BaseModel.RelayCommand;


namespace ALMERO.SysConfig.ViewModel
{
    public class DishCookTypeManageViewVM : BaseViewModel
    {
        #region  菜肴做法分类管理

        /// <summary>
        /// 新增按钮动作
        /// </summary>
        private RelayCommand _addCommand;
        /// <summary>
        /// 删除按钮动作
        /// </summary>
        private RelayCommand _delCommand;
        /// <summary>
        /// 修改动作
        /// </summary>
        private RelayCommand _modifyCommand;

        private ObservableCollection<DishCookTypeModel> _dishCookTypeModelList;
        private DishCookTypeModel _dishCookTypeItem;
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// Holds the site codes returned by the service. init fills it before the all-sites
        /// placeholder is inserted, so the placeholder's null code is not in it.
        /// </summary>
        private List<string> _siteCodeList;

        /// <summary>
        /// init must come first, because Refresh reads SelectBusinessSiteInfo and SiteCodeList,
        /// which init fills.
        /// </summary>
        public DishCookTypeManageViewVM()
        {
            init();
            Refresh();
        }

        public void Refresh()
        {
            try
            {
                string strSiteCode = "";
                // A null SiteCode means the all-sites placeholder is selected, so every collected
                // code is used. Each code has its single quotes doubled, then is wrapped in quotes
                // and joined with commas: A1 and O'K give 'A1','O''K'. A null code becomes an
                // empty item, and an empty list gives ''.
                if (SelectBusinessSiteInfo.SiteCode == null)
                {
                    strSiteCode = "'" + string.Join("','", SiteCodeList.Select(x => x == null ? x : x.Replace("'", "''"))) + "'";
                }
                else
                {
                    // A single selected site gives one quoted code, e.g. B2 becomes 'B2'.
                    strSiteCode = "'" + SelectBusinessSiteInfo.SiteCode.Replace("'", "''") + "'";
                }

                // The query is limited to the current user's hotel and to rows with IsDelete 0.
                // The result replaces the whole list through the setter, which raises one change
                // notice.
                DishCookTypeList = ServiceConnect.SysConnect.SelectYFDishCookTypeForList(new DishCookTypeModel()
                {
                    HotelCode = User.GetUser().HotelCode,
                    IsDelete = 0,
                    WhereSietCode = strSiteCode
                });

            }
            catch (Exception)
            {
                // Errors are rethrown unchanged to the caller.
                throw;
            }
        }

        private void init()
        {
            try
            {

                // Sites are looked up with the current user id as business code, the FOODBIDDD
                // business type, the user's hotel and State 1. If the service returns null, the
                // getter then hands back a new empty collection.
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short)BusinessTypeEnum.FOODBIDDD,
                    HotelCode = User.GetUser().HotelCode,
                    State = 1
                });

                // Codes are copied before the placeholder is inserted below, so SiteCodeList holds
                // only sites from the service.
                BusinessSiteInfoList.ToList().ForEach(x =>
                {
                    SiteCodeList.Add(x.SiteCode);
                });

                // The placeholder with a null SiteCode is placed first and selected, so the first
                // Refresh covers all sites.
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
                SelectBusinessSiteInfo = BusinessSiteInfoList.First();

            }
            catch (Exception)
            {
                throw;
            }
        }

        public ICommand AddCommand
        {
            get
            {
                // The command is created on first read and cached in the field.
                return _addCommand ?? (_addCommand = new RelayCommand(param => AddCom()));
            }
        }

        public void AddCom()
        {
            // A blank model and true are passed for adding. The list reloads only when the
            // dialog's result is true, so a cancelled dialog leaves it as it is.
            AddDishCookTypeView view = new AddDishCookTypeView(new DishCookTypeModel(), true);
            view.ShowDialog();
            if (view.result)
            {
                Refresh();
            }
        }

        public ICommand DelCommand
        {
            get
            {
                return _delCommand ?? (_delCommand = new RelayCommand(param => DelCom()));
            }
        }

        /// <summary>
        /// 删除做法分类
        /// </summary>
        public void DelCom()
        {
            try
            {
                bool? flag = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
                // flag is nullable; a false or null answer both cancel the delete.
                if (flag != true)
                {
                    return;
                }

                string result = "";
                // The selected item is sent as it is; with nothing selected, the getter supplies a
                // new empty model. Only a reply equal to Constants.SUCCESS reloads the list, and
                // any other text is shown to the user as a warning.
                result = ServiceConnect.SysConnect.DeleteFDishCookType(DishCookTypeItem);
                if (result.Equals(Constants.SUCCESS))
                {
                    Refresh();
                }
                else
                {
                    NotificationShow.ShowWarningBox(result);
                }


            }
            catch (Exception)
            {
                throw;
            }
        }

        public ICommand ModifyCommand
        {
            get
            {
                return _modifyCommand ?? (_modifyCommand = new RelayCommand(param => ModifyCom()));
            }
        }

        public void ModifyCom()
        {
            // The selected item itself is handed to the dialog with false for edit mode, and a
            // reload follows only a true result.
            AddDishCookTypeView view = new AddDishCookTypeView(DishCookTypeItem, false);
            view.ShowDialog();
            if (view.result)
            {
                Refresh();
            }
        }

        public ObservableCollection<DishCookTypeModel> DishCookTypeList
        {
            // These getters create an empty object when the field is null, so they never return
            // null to bindings.
            get { return _dishCookTypeModelList ?? (_dishCookTypeModelList = new ObservableCollection<DishCookTypeModel>()); }
            set
            {
                _dishCookTypeModelList = value;
                RaisePropertyChanged("DishCookTypeList");
            }
        }

        public DishCookTypeModel DishCookTypeItem
        {
            get { return _dishCookTypeItem ?? (_dishCookTypeItem = new DishCookTypeModel()); }
            set
            {
                _dishCookTypeItem = value;
                RaisePropertyChanged("DishCookTypeItem");
            }
        }

        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        public List<string> SiteCodeList
        {
            // Unlike the other getters, this one assigns through the setter, so the first read
            // also raises a SiteCodeList change notice.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }

        #endregion
    }
}
