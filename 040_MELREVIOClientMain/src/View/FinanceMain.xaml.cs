// 补写：首次提交缺少 FinanceManagement.View.FinanceMain，按调用方（ViewPairList 的 FinanceViews.FinanceMain）写出。
using System.Windows.Controls;

namespace FinanceManagement.View
{
    /// <summary>
    /// 财务首页
    /// </summary>
    public partial class FinanceMain : UserControl
    {
        public FinanceMain()
        {
            InitializeComponent();
        }
    }
}
