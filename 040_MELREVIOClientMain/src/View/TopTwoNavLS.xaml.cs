/*
 * Second-level navigation bar storing its headers and current selection in a TopTwoNavLSViewModel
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
    public partial class TopTwoNavLS : UserControl, ITopTwoNav
    {
        public TopTwoNavLSViewModel _vm;

        public TopTwoNavLS(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            // Once it becomes the DataContext, XAML bindings read this view model; _vm exposes the
            // same instance to callers.
            _vm = new TopTwoNavLSViewModel(container, regionManager);
            this.DataContext = _vm;

        }

        #region ITopTwoNav 接口实现

        /// <summary>
        /// The list's last entry is selected after adding, so a header appended at the end becomes
        /// current.
        /// </summary>
        public void AddNewItem(NavigtionHeaderModel navigation)
        {
            _vm.TopTwoList.Add(navigation);
            _vm.SelectTopTwoList = _vm.TopTwoList.Last();
        }

        /// <summary>
        /// Yields the default value when no entry's ModelName equals viewName, so the caller must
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
