/*
 * Keeps the open second-level guest-management pages and the one selected among them. Assigning
 * SelectTopTwoList is the one place where navigation happens: a non-null page sends the Content
 * region to its view and updates the left navigation. Closing a page goes through
 * ViewKey.CloseTabItem, and its result is assigned to that same property, so closing also
 * navigates.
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
    public class LS_TopTwoNavKRViewModel : BaseViewModel
    {

        #region 私有成员
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private NavigtionHeaderModel _selectTopTwoList;
        private ObservableCollection<NavigtionHeaderModel> _topTwoList = new ObservableCollection<NavigtionHeaderModel>();
        #endregion

        public LS_TopTwoNavKRViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }

        public ICommand ClosePageCommand
        {
            // Each read creates a new command, and its parameter is the header to close.
            get { return new DelegateCommand<NavigtionHeaderModel>(_ClosePagHandle); }
        }
        public void _ClosePagHandle(NavigtionHeaderModel nav)
        {
            // CloseTabItem receives the page to close, the current selection and the list. Its
            // return value goes through the property setter: a non-null result navigates to that
            // page, and null only clears the selection.
            SelectTopTwoList=ViewKey.CloseTabItem<GuestViews>(nav, SelectTopTwoList, TopTwoList,_regionManager);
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
                // CloseTabItem works on whichever collection instance is current when a page is
                // closed.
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
                // A null selection still notifies bindings but skips both navigation and the
                // left-nav update.
                if (_selectTopTwoList == null) return;
                if (_selectTopTwoList.ModelCode == "LS_MainGuest")//判断是客人管理
                {
                    // Only LS_MainGuest is opened with the IsLink=Y query; every other page
                    // navigates by its ModelCode plus the enum type name, the key it was added under.
                    UriQuery a = new UriQuery();
                    a.Add("IsLink", "Y");
                    // Example: UriQuery renders as "?IsLink=Y", so the target is
                    // "LS_MainGuest?IsLink=Y", with no GuestViews suffix.
                    _regionManager.RequestNavigate(RegionsName.Content.ToString(), new System.Uri("LS_MainGuest" + a.ToString(), UriKind.Relative));
                }
                else
                { 
                    // Example: a ModelCode of "Foo" navigates to "FooGuestViews".
                    _regionManager.RequestNavigate(RegionsName.Content.ToString(), new System.Uri(_selectTopTwoList.ModelCode + typeof(GuestViews).Name, UriKind.Relative));
                }
                // Runs after either branch's navigation request, passing the fixed module label
                // 客人管理 and the new selection.
                ViewKey.SetLeftNavModelCode(_regionManager, "客人管理", SelectTopTwoList);
            }
        }


        #endregion
    }
}
