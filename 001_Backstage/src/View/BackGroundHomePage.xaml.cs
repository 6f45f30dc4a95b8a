// 补写：首次提交缺少后台首页视图，按调用方（040 ViewPairList 的 HTViews.BackGroundHomePage → Backstage.View.BackGroundHomePage）
// 与视图模型（BackGroundHomePageVM）写出。原页面各菜单组里的项与其跳转首次提交未给出，此处只按视图模型的开关显隐各组。
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View
{
    /// <summary>
    /// 后台首页
    /// </summary>
    public partial class BackGroundHomePage : UserControl
    {
        /// <summary>
        /// Public field for the page's view model. The same instance becomes the DataContext, so
        /// the bindings and any code that reads this field share one object.
        /// </summary>
        public BackGroundHomePageVM _vm;

        public BackGroundHomePage()
        {
            InitializeComponent();
            // Created after InitializeComponent. Setting DataContext then lets the XAML bindings
            // resolve against it.
            _vm = new BackGroundHomePageVM();
            this.DataContext = _vm;
        }
    }
}
