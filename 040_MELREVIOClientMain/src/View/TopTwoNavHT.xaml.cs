/*
 * Second-level navigation bar whose headers and selected header live in a TopTwoNavHTViewModel
 * used as DataContext; each ITopTwoNav method forwards to that view model's TopTwoList or
 * SelectTopTwoList, and the container passed in is also kept in a field.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using ALMERO.SvcModel.SpecialModel;

namespace MELREVIO.Client.Main.View
{
    public partial class TopTwoNavHT : UserControl, ITopTwoNav
    {
        public TopTwoNavHTViewModel _vm;
        private readonly IUnityContainer _container;

        public TopTwoNavHT(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _container = container;
            // The XAML binds to this view model through DataContext, and the public _vm field
            // gives callers the same instance.
            _vm = new TopTwoNavHTViewModel(container, regionManager);
            this.DataContext = _vm;

        }

        #region ITopTwoNav 接口实现

        /// <summary>
        /// Selecting the last entry after adding makes a header appended at the end the current
        /// one.
        /// </summary>
        public void AddNewItem(NavigtionHeaderModel navigation)
        {
            _vm.TopTwoList.Add(navigation);
            _vm.SelectTopTwoList = _vm.TopTwoList.Last();
        }

        /// <summary>
        /// Gives the default value when no header's ModelName equals viewName, so callers must
        /// check the result.
        /// </summary>
        public NavigtionHeaderModel FirstOrDefaultTopTwoView(string viewName)
        {
            return _vm.TopTwoList.FirstOrDefault(x => x.ModelName.Equals(viewName));
        }

        public void SetSelectedTopTwoView(NavigtionHeaderModel viewHeader)
        {
            _vm.SelectTopTwoList = viewHeader;
        }

        #endregion
    }
}
