// 补写：首次提交缺少 TopTwoNavYXViewModel，按调用方（TopTwoNavYX 构造它、读写 TopTwoList 与 SelectTopTwoList；MainViewModelNew.Initialize 以模块名
// "营销管理" 和 MarketViews 开这个模块）写出，与首次提交的 LS_TopTwoNavKRViewModel 同一写法。
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ALMERO.SvcModel.SpecialModel;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 营销二级导航（已打开页面的选项卡）
    /// </summary>
    public class TopTwoNavYXViewModel : BaseViewModel
    {
        #region 私有成员
        /// <summary>
        /// Region manager used for Content-region navigation and handed to both ViewKey helpers.
        /// </summary>
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private NavigtionHeaderModel _selectTopTwoList;
        /// <summary>
        /// Begins empty so TopTwoList returns a collection rather than null until another one is
        /// assigned.
        /// </summary>
        private ObservableCollection<NavigtionHeaderModel> _topTwoList = new ObservableCollection<NavigtionHeaderModel>();
        #endregion

        public TopTwoNavYXViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }

        public ICommand ClosePageCommand
        {
            // A new DelegateCommand is returned on each read; without a CanExecute predicate,
            // closing is always allowed.
            get { return new DelegateCommand<NavigtionHeaderModel>(_ClosePagHandle); }
        }
        public void _ClosePagHandle(NavigtionHeaderModel nav)
        {
            // The returned model is assigned through the SelectTopTwoList setter, so a non-null
            // value also navigates to that page.
            SelectTopTwoList = ViewKey.CloseTabItem<MarketViews>(nav, SelectTopTwoList, TopTwoList, _regionManager);
        }

        #region 属性
        public ObservableCollection<NavigtionHeaderModel> TopTwoList
        {
            get { return _topTwoList; }
            set
            {
                _topTwoList = value;
                this.RaisePropertyChanged("TopTwoList");
            }
        }

        public NavigtionHeaderModel SelectTopTwoList
        {
            get { return _selectTopTwoList; }
            set
            {
                _selectTopTwoList = value;
                this.RaisePropertyChanged("SelectTopTwoList");
                // A null selection raises PropertyChanged but returns before any navigation, so
                // the displayed view does not change.
                if (_selectTopTwoList == null) return;
                // ModelCode and the view type name are concatenated, so a ModelCode of X becomes
                // the relative Uri XMarketViews in the Content region.
                _regionManager.RequestNavigate(RegionsName.Content.ToString(), new Uri(_selectTopTwoList.ModelCode + typeof(MarketViews).Name, UriKind.Relative));
                // Follows the navigation request and is reached only when the selection is not
                // null.
                ViewKey.SetLeftNavModelCode(_regionManager, "营销管理", SelectTopTwoList);
            }
        }
        #endregion
    }
}
