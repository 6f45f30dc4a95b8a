/*
 * Second-level navigation bar whose items and current selection live in an LS_TopTwoNavDWViewModel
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
    public partial class LS_TopTwoNavDW : UserControl, ITopTwoNav
    {
        public LS_TopTwoNavDWViewModel _vm;

        public LS_TopTwoNavDW(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            // Bindings in the XAML read this view model once it becomes the DataContext, and the
            // public _vm field lets callers reach the same instance.
            _vm = new LS_TopTwoNavDWViewModel(container, regionManager);
            this.DataContext = _vm;

        }


        #region ITopTwoNav 接口实现

        /// <summary>
        /// Selecting the list's last entry after adding makes a header appended at the end the
        /// current one.
        /// </summary>
        public void AddNewItem(NavigtionHeaderModel navigation)
        {
            _vm.TopTwoList.Add(navigation);
            _vm.SelectTopTwoList = _vm.TopTwoList.Last();
        }

        /// <summary>
        /// Yields the default value when no header's ModelName equals viewName, so callers must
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
