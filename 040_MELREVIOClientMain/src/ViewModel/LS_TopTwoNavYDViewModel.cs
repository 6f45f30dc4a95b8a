/*
 * Keeps the open second-level reservation pages and the selected one. Assigning a non-null
 * SelectTopTwoList navigates the Content region and then updates the left navigation under the
 * 中央预订 label. Closing a page passes through ViewKey.CloseTabItem, whose return value is assigned
 * to the same property, so the setter performs the follow-up navigation.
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
    public class LS_TopTwoNavYDViewModel : BaseViewModel
    {
        #region 私有成员
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private NavigtionHeaderModel _selectTopTwoList;
        private ObservableCollection<NavigtionHeaderModel> _topTwoList = new ObservableCollection<NavigtionHeaderModel>();
        #endregion

        public LS_TopTwoNavYDViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }

        public ICommand ClosePageCommand
        {
            // Each read returns a fresh command, and its parameter is the header being closed.
            get { return new DelegateCommand<NavigtionHeaderModel>(_ClosePagHandle); }
        }
        public void _ClosePagHandle(NavigtionHeaderModel nav)
        {
            // Assigning through the property, rather than the field, is what makes the returned
            // page load; a null result only clears the selection.
            SelectTopTwoList=ViewKey.CloseTabItem<ReserveViews>(nav, SelectTopTwoList, TopTwoList, _regionManager);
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
                // Replacing the collection notifies bindings, and later closes use the new
                // instance.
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
                // For null the change is announced, but navigation and the left-nav update are
                // skipped.
                if (_selectTopTwoList == null) return;
                if (_selectTopTwoList.ModelCode == "LinkDestineOrderManagementView")//判断是链接客户端
                {
                    // LinkDestineOrderManagementView is the only page given IsLink=Y; no view reads the
                    // navigation query, so the page opens as any other.
                    UriQuery a = new UriQuery();
                    a.Add("IsLink", "Y");
                    // Example: the target becomes "LinkDestineOrderManagementView?IsLink=Y", with
                    // no ReserveViews suffix appended.
                    _regionManager.RequestNavigate(RegionsName.Content.ToString(), new System.Uri("LinkDestineOrderManagementView"+a.ToString(), UriKind.Relative));
                }
                else
                {
                    // Example: a ModelCode of "Order" navigates to "OrderReserveViews".
                    _regionManager.RequestNavigate(RegionsName.Content.ToString(), new System.Uri(_selectTopTwoList.ModelCode + typeof(ReserveViews).Name, UriKind.Relative));
                }
                // Runs after whichever navigation request was made, with the same selection.
                ViewKey.SetLeftNavModelCode(_regionManager, "中央预订", SelectTopTwoList);
            }
        }


        #endregion
    }
}
