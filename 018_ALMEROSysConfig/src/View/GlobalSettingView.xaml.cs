// 补写：首次提交缺少参数配置界面 GlobalSettingView（.xaml 与 .xaml.cs），按调用方（028 NavigateToView.GetHTView：
// “参数配置”new GlobalSettingView(0)、“点单配置”new GlobalSettingView(1)）与 ViewModel/GlobalSettingVM(int type) 写出。
// 原界面的分类页签（SettingType 1…4 各是什么）无从得知，故只有查询、保存与参数控件列表。
using ALMERO.SysConfig.ViewModel;
using System.Windows.Controls;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// GlobalSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class GlobalSettingView : UserControl
    {
        private GlobalSettingVM _vm;

        /// <param name="type">0 全局参数，1 微信点单参数</param>
        public GlobalSettingView(int type)
        {
            InitializeComponent();
            _vm = new GlobalSettingVM(type);
            this.DataContext = _vm;
        }
    }
}
