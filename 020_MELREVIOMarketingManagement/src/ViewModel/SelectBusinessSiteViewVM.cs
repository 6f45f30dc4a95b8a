/*
 * Backs a picker of a hotel's active business sites (State 1), optionally narrowed by the DishKey
 * text, which is sent as the site name. Sites the caller already chose are marked IsChecked in
 * AllBussinessList and collected in SelectList. They are also copied, ordered by SiteCode, into
 * SelectBusinessList, and result becomes true when such a preset list is given. A search reloads
 * the sites and re-marks those found in SelectList, while deleting drops an entry from
 * SelectBusinessList only.
 */
namespace MELREVIO.MarketingManagement.ViewModel
{
    using ALMERO.Common;
    using ALMERO.SvcModel.Dining;
    using GalaSoft.MvvmLight.Command;
    using MELREVIO.MarketingManagement.ServiceConnect;
    using MELREVIO.Shared.BaseModel;
    using MELREVIO.Shared.UserCommon;
    using MELREVIO.Shared.Utils;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class SelectBusinessSiteViewVM : BaseViewModel
    {
        private string _dishKey;
        /// <summary>
        /// Becomes true only when Refresh receives a non-empty preset list; this class never sets
        /// it back to false.
        /// </summary>
        public bool result;
        private ObservableCollection<BusinessSiteInfoModel> _AllBussinessList = new ObservableCollection<BusinessSiteInfoModel>();
        private ObservableCollection<BusinessSiteInfoModel> _SelectBusinessList = new ObservableCollection<BusinessSiteInfoModel>();
        /// <summary>
        /// Holds the caller's own site objects, not the reloaded ones, typed as object; this class
        /// only adds to it and never clears it.
        /// </summary>
        private ObservableCollection<object> _SelectList = new ObservableCollection<object>();
        public int flag;

        public SelectBusinessSiteViewVM(List<ALMERO.SvcModel.Dining.BusinessSiteInfoModel> businessList)
        {
            Refresh(businessList);
        }

        public void Refresh(List<ALMERO.SvcModel.Dining.BusinessSiteInfoModel> businessList)
        {
            try
            {
                // The service query uses the current hotel, State 1 and DishKey as SiteName, and
                // the result replaces AllBussinessList whether or not a preset is given.
                AllBussinessList = MarketingConnect.SelectAllBusinessSite(new ALMERO.SvcModel.Dining.BusinessSiteInfoModel() { HotelCode = StockUsers.GetStockUser().HotelCode, State = 1, SiteName = this.DishKey });
                // A null or empty preset leaves SelectBusinessList, SelectList and result
                // untouched.
                if (businessList != null && businessList.Count > 0)
                {
                    foreach (ALMERO.SvcModel.Dining.BusinessSiteInfoModel item in AllBussinessList.ToList())
                    {
                        foreach (ALMERO.SvcModel.Dining.BusinessSiteInfoModel model in businessList)
                        {
                            // Sites are matched by SiteCode; a code repeated in the preset adds
                            // one SelectList entry per repeat.
                            if (item.SiteCode == model.SiteCode)
                            {
                                item.IsChecked = true;
                                SelectList.Add(model);

                            }
                        }
                    }
                    // The whole preset is sorted by SiteCode, including entries that no reloaded
                    // site matched.
                    SelectBusinessList = businessList.OrderBy(x => x.SiteCode).ToObservableCollection<BusinessSiteInfoModel>();
                    result = true;

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<object> DishSearchCommand

        {

            get

            {

                // Each read creates a new command wrapping DishSearchCom.
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(DishSearchCom);

            }

        }
        public void DishSearchCom(object obj)
        {
            // A non-string argument becomes a null key.
            var name = obj as string;
            this.DishKey = name;
            // Searching passes null, so the current SelectBusinessList and SelectList are left
            // alone; the reloaded sites that are in SelectList are checked again.
            Refresh(null);
            foreach (ALMERO.SvcModel.Dining.BusinessSiteInfoModel item in AllBussinessList)
            {
                if (SelectList.OfType<ALMERO.SvcModel.Dining.BusinessSiteInfoModel>().Any(x => x.SiteCode == item.SiteCode))
                {
                    item.IsChecked = true;
                }
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<object> DeleteItemCom

        {

            get

            {

                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(DeleteCom);

            }

        }
        public void DeleteCom(object o)
        {
            // Only SelectBusinessList changes; SelectList and the IsChecked marks still include
            // the site. Remove does nothing for a null or absent item.
            var site = o as ALMERO.SvcModel.Dining.BusinessSiteInfoModel;
            SelectBusinessList.Remove(site);
        }

        public ObservableCollection<ALMERO.SvcModel.Dining.BusinessSiteInfoModel> AllBussinessList
        {
            get
            {
                return _AllBussinessList;
            }
            set
            {
                _AllBussinessList = value;
                base.RaisePropertyChanged("AllBussinessList");
            }
        }
        public ObservableCollection<ALMERO.SvcModel.Dining.BusinessSiteInfoModel> SelectBusinessList
        {
            get
            {
                return _SelectBusinessList;
            }
            set
            {
                _SelectBusinessList = value;
                base.RaisePropertyChanged("SelectBusinessList");
            }
        }
        public ObservableCollection<object> SelectList
        {
            get
            {
                return _SelectList;
            }
            set
            {
                _SelectList = value;
                base.RaisePropertyChanged("SelectList");
            }
        }
        public string DishKey
        {
            get
            {
                return _dishKey;
            }
            set
            {
                _dishKey = value;
                base.RaisePropertyChanged("DishKey");
            }
        }
    }
}
