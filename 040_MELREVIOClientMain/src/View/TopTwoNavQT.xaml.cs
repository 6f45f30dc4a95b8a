/*
 * Second-level navigation bar whose entries and selection are kept by a TopTwoNavQTViewModel
 * acting as DataContext; each ITopTwoNav method forwards to that view model's TopTwoList or
 * SelectTopTwoList.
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
    public partial class TopTwoNavQT : UserControl, ITopTwoNav
    {
        public TopTwoNavQTViewModel _vm;

        public TopTwoNavQT(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            // XAML bindings resolve against this view model through DataContext, and the public
            // _vm field exposes the same instance.
            _vm = new TopTwoNavQTViewModel(container, regionManager);
            this.DataContext = _vm;

        }


        #region ITopTwoNav 接口实现

        /// <summary>
        /// Selects the list's last entry after the add, so a header appended at the end becomes the
        /// current one.
        /// </summary>
        public void AddNewItem(NavigtionHeaderModel navigation)
        {
            _vm.TopTwoList.Add(navigation);
            _vm.SelectTopTwoList = _vm.TopTwoList.Last();
        }

        /// <summary>
        /// Returns the default value when no header's ModelName equals viewName, so callers must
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
