/*
 * Backs a paged dish list for the current hotel, where dish images are shown and uploaded. The
 * constructor runs init, which loads the user's sites and puts a null-coded all-sites entry first.
 * It then runs Refresh, which loads a page on the calling thread and turns each dish's photo bytes
 * into an image source. Search by dish number, a single-dish upload and the batch-upload dialog
 * each reload from Constants.PageIndex after success. IsShelve decides whether the query is
 * narrowed with IsHitShelve 1.
 */
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using RelayCommand = MELREVIO.Shared.BaseModel.RelayCommand;

namespace ALMERO.SysConfig.ViewModel
{
    public class DishImageUploadVM : BaseViewModel
    {
        /// <summary>
        /// 批量上传菜肴实景图
        /// </summary>
        private RelayCommand _UplaodCommand;

        private System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.User.YUSubjectionBusiness> _businessSiteInfoList;
        private ALMERO.SvcModel.User.YUSubjectionBusiness _selectBusinessSiteInfo;
        private System.Collections.Generic.List<string> _siteCodeList;
        private bool _IsBusy;
        private ALMERO.Common.DataPage<ALMERO.SvcModel.Food.DishModel> _page;
        private ALMERO.Common.DataPage<ALMERO.SvcModel.Food.DishModel> _exportPage;
        /// <summary>
        /// Dish-number filter set by search; it stays in effect for all later reloads, including
        /// those after uploads.
        /// </summary>
        private string _dishKey;
        private bool _isShelve;
        private System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.Food.DishModel> _dishList;
        private ALMERO.SvcModel.Food.DishModel _SeletDishItem;

        public DishImageUploadVM()
        {
            // init must run before Refresh, because StrSiteCode reads the selection and codes it
            // sets.
            init();
            Refresh(Constants.PageIndex);
        }

        #region 初始化

        /// <summary>
        /// Builds a filter from the current hotel, IsDelete 0, DishKey and the site-code string. It
        /// queries one page of Constants.PageSize at pageindex and replaces DishList.
        /// </summary>
        public void Refresh(int pageindex)
        {
            try
            {
                // IsBusy is set here and cleared once the load ends; this load runs on the calling
                // thread.
                IsBusy = true;
                AsyncLoadData asy = new AsyncLoadData();
                DishModel dishModel = new DishModel();
                dishModel.HotelCode = User.GetUser().HotelCode;
                dishModel.IsDelete = 0;
                dishModel.DishNumber = DishKey;
                dishModel.WhereSietCode = StrSiteCode();
                // When IsShelve is false, the query is narrowed to IsHitShelve 1; when it is true,
                // that field is left unset.
                if (!IsShelve)
                {
                    dishModel.IsHitShelve = 1;
                }

                Page = ServiceConnect.SysConnect.SearchDish(dishModel, new PageUtil(1) { PageIndex = pageindex, Pagesize = Constants.PageSize });

                List<DishModel> list = new List<DishModel>();
                foreach (var obj in Page.List)
                {
                    // Only dishes with photo bytes get an image source built; others keep whatever
                    // DishImageSource they came with. The objects are changed in place, so
                    // Page.List holds the same images.
                    if (obj.DishPhotoByte != null)
                    {
                        obj.DishImageSource = MELREVIO.Controls.ShowImage.ImageCommon.ShowImg(obj.DishPhotoByte);
                    }
                    list.Add(obj);
                }

                // Swapping in a new collection raises one change notice rather than one per item.
                DishList = list.ToObservableCollection();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block clears IsBusy even when the query or image conversion throws.
                IsBusy = false;
            }
        }




        /// <summary>
        /// With the null-coded placeholder selected, all collected codes are used with quotes
        /// doubled, so A1 and O'K give 'A1','O''K'. Otherwise only the chosen code is used, e.g.
        /// 'B2'. An empty list gives ''.
        /// </summary>
        private string StrSiteCode()
        {
            string strSiteCode = "";
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                strSiteCode = "'" + string.Join("','", SiteCodeList.Select(x => x == null ? x : x.Replace("'", "''"))) + "'";
            }
            else
            {
                strSiteCode = "'" + SelectBusinessSiteInfo.SiteCode.Replace("'", "''") + "'";
            }
            return strSiteCode;
        }

        private void init()
        {
            try
            {

                // Sites are filtered by the user id as business code, the FOODBIDDD type, State 1
                // and the user's hotel.
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short)BusinessTypeEnum.FOODBIDDD,
                    State = 1,
                    HotelCode = User.GetUser().HotelCode
                });

                // Codes are gathered before the placeholder is inserted, so its null code is not
                // among them.
                BusinessSiteInfoList.ToList().ForEach(x =>
                {
                    SiteCodeList.Add(x.SiteCode);
                });

                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
                // Selecting the first, null-coded entry makes the initial load cover every
                // collected site.
                SelectBusinessSiteInfo = BusinessSiteInfoList.First();

                
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region  查询

        public RelayCommand<object> DishSearchCommand
        {
            get
            {
                // A new command object is built on each read and forwards its parameter to
                // DishSearchCom.
                return new RelayCommand<object>(new Action<object>(DishSearchCom));
            }
        }

        public void DishSearchCom(object obj)
        {
            // A non-string parameter becomes null and clears the dish-number filter; the search
            // goes back to Constants.PageIndex.
            DishKey = obj as string;

            Refresh(Constants.PageIndex);
        }

        #endregion

        #region  上传菜肴实景图

        /// <summary>
        /// Sends one dish model to the upload service. True shows a success notice and reloads from
        /// Constants.PageIndex, while false shows an error and leaves the list as it is.
        /// </summary>
        public void UploadDishImageMethed(DishModel model)
        {
            try
            {
                if (ServiceConnect.SysConnect.UploadDishImage(model))
                {

                    NotificationShow.ShowSuccessBox("上传成功!");
                    Refresh(Constants.PageIndex);
                }
                else
                {
                    NotificationShow.ShowErrorBox("上传失败!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public ICommand UplaodCommand
        {
            get
            {
                return _UplaodCommand ?? (_UplaodCommand = new RelayCommand(param => UplaodCom()));
            }
        }

        /// <summary>
        /// 菜肴实景图模块-批量上传菜肴实景图
        /// </summary>
        public void UplaodCom()
        {
            BatchUploadView windows = new BatchUploadView();
            windows.ShowDialog();
            // The reload depends on the dialog view model's flag, read after the modal dialog
            // closes, and returns to Constants.PageIndex.
            if (windows.ViewModel.flag)
            {
                Refresh(Constants.PageIndex);
            }
        }

        #endregion

        #region  属性


        public System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.User.YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.User.YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        public ALMERO.SvcModel.User.YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new ALMERO.SvcModel.User.YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        public System.Collections.Generic.List<string> SiteCodeList
        {
            // This getter assigns through the setter, so the first read raises a SiteCodeList
            // change notice.
            get { return _siteCodeList ?? (SiteCodeList = new System.Collections.Generic.List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }

        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // A notice is raised only on an actual change, so setting the same value twice
                // stays silent.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public ALMERO.Common.DataPage<ALMERO.SvcModel.Food.DishModel> Page
        {
            get { return _page ?? (_page = new ALMERO.Common.DataPage<ALMERO.SvcModel.Food.DishModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        public ALMERO.Common.DataPage<ALMERO.SvcModel.Food.DishModel> ExportPage
        {
            get { return _exportPage ?? (_exportPage = new ALMERO.Common.DataPage<ALMERO.SvcModel.Food.DishModel>()); }
            set
            {
                _exportPage = value;
                RaisePropertyChanged("ExportPage");
            }
        }

        public string DishKey
        {
            get { return _dishKey; }
            set
            {
                _dishKey = value;
                RaisePropertyChanged("DishKey");
            }
        }

        /// <summary>
        /// Read only when Refresh builds its filter; changing it does not reload the list by
        /// itself.
        /// </summary>
        public bool IsShelve
        {
            get { return _isShelve; }
            set
            {
                _isShelve = value;
                RaisePropertyChanged("IsShelve");
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.Food.DishModel> DishList
        {
            get { return _dishList ?? (_dishList = new System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.Food.DishModel>()); }
            set
            {
                _dishList = value;
                RaisePropertyChanged("DishList");
            }
        }

        public ALMERO.SvcModel.Food.DishModel SeletDishItem
        {
            // With no selection, the getter hands back a new empty DishModel.
            get { return _SeletDishItem ?? (_SeletDishItem = new ALMERO.SvcModel.Food.DishModel()); }
            set
            {
                _SeletDishItem = value;
                RaisePropertyChanged("SeletDishItem");
            }
        } 
        #endregion
    }
}
