/*
 * Second-level guest navigation strip exposing ITopTwoNav over its view model's TopTwoList and
 * SelectTopTwoList. Callers add a header, which becomes selected at once. They can also look up an
 * existing header by ModelName and reselect it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.SpecialModel;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Telerik.Windows.Controls;

namespace MELREVIO.Client.Main.View
{
    public partial class LS_TopTwoNavKR : UserControl,ITopTwoNav
    {
        public LS_TopTwoNavKRViewModel _vm;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LS_TopTwoNavKR(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();


            _vm = new LS_TopTwoNavKRViewModel(container, regionManager);
            this.DataContext = _vm;
        }


        public void AddNewItem(NavigtionHeaderModel navigation)
        {
            // There is no duplicate check, so the same header can be added twice unless the caller
            // first tries FirstOrDefaultTopTwoView.
            _vm.TopTwoList.Add(navigation);

            _vm.SelectTopTwoList = _vm.TopTwoList.Last();
        }

        public NavigtionHeaderModel FirstOrDefaultTopTwoView(string viewName)
        {
            // This is a case-sensitive, exact match on ModelName, and it returns null when nothing
            // matches. Every listed item needs a non-null ModelName.
            return _vm.TopTwoList.FirstOrDefault(x => x.ModelName.Equals(viewName));
        }

        public void SetSelectedTopTwoView(NavigtionHeaderModel viewHeader)
        {
            // Pass an item taken from TopTwoList, for example the result of
            // FirstOrDefaultTopTwoView.
            _vm.SelectTopTwoList = viewHeader;
        }
    }
}
