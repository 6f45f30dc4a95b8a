/*
 * Keeps the open second-level report pages and the selected one. Setting SelectTopTwoList to a
 * non-null page navigates the Content region and then updates the left navigation under the 报表中心
 * label. Closing a page assigns whatever ViewKey.CloseTabItem returns back through that setter, so
 * closing also drives navigation.
 */
using ALMERO.SvcModel.SpecialModel;
using Common;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using Common.ViewModelBase;
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism;

namespace MELREVIO.Client.Main.ViewModel
{
   public class LS_TopTwoNavReportViewModel : BaseViewModel
    {

        #region 私有成员
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private NavigtionHeaderModel _selectTopTwoList;
        private ObservableCollection<NavigtionHeaderModel> _topTwoList = new ObservableCollection<NavigtionHeaderModel>();

        #endregion

        public LS_TopTwoNavReportViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }

        public ICommand ClosePageCommand
        {
            // A new command is created on each read, and its parameter is the header to close.
            get { return new DelegateCommand<NavigtionHeaderModel>(_ClosePagHandle); }
        }
        public void _ClosePagHandle(NavigtionHeaderModel nav)
        {
            // The result of CloseTabItem, computed from the closed page, current selection and
            // list, becomes the new selection; a non-null value triggers navigation in the setter.
            SelectTopTwoList = ViewKey.CloseTabItem<ReportViews>(nav, SelectTopTwoList, TopTwoList, _regionManager);
        }
        #region 属性

        public ObservableCollection<NavigtionHeaderModel> TopTwoList
        {
            get
            {
                return _topTwoList;
            }
            set
            {
                _topTwoList = value;
                // CloseTabItem operates on the collection instance current at the time of the
                // call.
                this.RaisePropertyChanged("TopTwoList");
            }
        }

        public NavigtionHeaderModel SelectTopTwoList
        {
            get
            {
                return _selectTopTwoList;
            }
            set
            {
                _selectTopTwoList = value;
                this.RaisePropertyChanged("SelectTopTwoList");
                // Null is still stored and announced, but nothing is navigated.
                if (_selectTopTwoList == null) return;
                if (_selectTopTwoList.ModelCode == "LS_GroupReportCenter")//判断是团体报表中心
                {
                    // The group report centre alone gets the IsLink=Y query; no view reads the
                    // navigation query, so the page opens as any other.
                    UriQuery a = new UriQuery();
                    a.Add("IsLink", "Y");
                    // Example: this yields the relative URI "LS_GroupReportCenter?IsLink=Y",
                    // without the ReportViews suffix.
                    _regionManager.RequestNavigate(RegionsName.Content.ToString(), new System.Uri("LS_GroupReportCenter" + a.ToString(), UriKind.Relative));
                }
                else
                {
                    // Example: a ModelCode of "Daily" becomes "DailyReportViews".
                    _regionManager.RequestNavigate(RegionsName.Content.ToString(), new System.Uri(_selectTopTwoList.ModelCode + typeof(ReportViews).Name, UriKind.Relative));
                }
                // Called only after a navigation request, never for a null selection.
                ViewKey.SetLeftNavModelCode(_regionManager, "报表中心", SelectTopTwoList);
            }
        }


        #endregion
    }
}
