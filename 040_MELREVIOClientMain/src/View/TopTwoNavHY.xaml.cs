/*
 * Code-behind for a second-level navigation strip that implements ITopTwoNav through its view
 * model. The view model is built in the constructor and used as the data context. Adding a header
 * appends it to TopTwoList and selects it, lookup finds a header by ModelName, and selection is
 * set directly on the view model that the markup binds to.
 */
using System.Linq;
using System.Windows.Controls;
using ALMERO.SvcModel.SpecialModel;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// TopTwoNavChainHY.xaml 的交互逻辑
    /// </summary>
    public partial class TopTwoNavChainHY : UserControl, ITopTwoNav
    {
        public TopTwoNavChainHYViewModel _vm;
        /// <summary>
        /// 接受依赖注入
        /// </summary>
        public TopTwoNavChainHY(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _vm = new TopTwoNavChainHYViewModel(container, regionManager);
            this.DataContext = _vm;
        }
        public void AddNewItem(NavigtionHeaderModel navigation)
        {
            _vm.TopTwoList.Add(navigation);
            // Selecting Last picks the header just appended, so the newest tab is always shown
            // after an add.
            _vm.SelectTopTwoList = _vm.TopTwoList.Last();
        }


        public NavigtionHeaderModel FirstOrDefaultTopTwoView(string viewName)
        {
            // Yields the first header with a matching ModelName, or null if no header matches.
            return _vm.TopTwoList.FirstOrDefault(x => x.ModelName.Equals(viewName));
        }


        public void SetSelectedTopTwoView(NavigtionHeaderModel viewHeader)
        {
            _vm.SelectTopTwoList = viewHeader;
        }
    }
}
