/*
 * Second-level navigation bar keeping its headers and current selection in a TopTwoNavFinViewModel
 * set as DataContext; each ITopTwoNav method forwards to that view model's TopTwoList or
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
    public partial class TopTwoNavFin : UserControl,ITopTwoNav
    {
        public TopTwoNavFinViewModel _vm;

        public TopTwoNavFin(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            // Bindings resolve against this view model once it is the DataContext, and _vm exposes
            // the same instance publicly.
            _vm = new TopTwoNavFinViewModel(container, regionManager);
            this.DataContext = _vm;
        }

        #region ITopTwoNav 接口实现

        /// <summary>
        /// After the add, the list's last entry is selected, so a header appended at the end
        /// becomes the current one.
        /// </summary>
        public void AddNewItem(NavigtionHeaderModel navigation)
        {
            _vm.TopTwoList.Add(navigation);
            _vm.SelectTopTwoList = _vm.TopTwoList.Last();
        }

        /// <summary>
        /// Returns the default value if no header's ModelName equals viewName, so callers need to
        /// check it.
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
