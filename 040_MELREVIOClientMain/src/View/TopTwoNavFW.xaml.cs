/*
 * Second-level navigation bar whose entries and selected entry are held by a TopTwoNavFWViewModel
 * used as DataContext; each ITopTwoNav method forwards to that view model's TopTwoList or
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
    public partial class TopTwoNavFW : UserControl, ITopTwoNav
    {
        public TopTwoNavFWViewModel _vm;

        public TopTwoNavFW(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            // The XAML binds to this instance through DataContext, and the public _vm field
            // exposes the same object to callers.
            _vm = new TopTwoNavFWViewModel(container, regionManager);
            this.DataContext = _vm;

        }


        #region ITopTwoNav 接口实现

        /// <summary>
        /// Adds the header, then selects the list's last entry, so a header appended at the end
        /// becomes current.
        /// </summary>
        public void AddNewItem(NavigtionHeaderModel navigation)
        {
            _vm.TopTwoList.Add(navigation);
            _vm.SelectTopTwoList = _vm.TopTwoList.Last();
        }

        /// <summary>
        /// Returns the default value when no entry's ModelName equals viewName, so callers must
        /// test the result.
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
