// 补写：首次提交缺少此视图，按打开它的地方（040 ViewPairList、028 NavigateToView 的 new GiftManageView()）与 GiftManageViewModel 写出。
using MELREVIO.MarketingManagement.ViewModel;
using System.Windows.Controls;

namespace MELREVIO.MarketingManagement.View
{
    public partial class GiftManageView : UserControl
    {
        public GiftManageView()
        {
            InitializeComponent();
            DataContext = new GiftManageViewModel();
        }
    }
}
