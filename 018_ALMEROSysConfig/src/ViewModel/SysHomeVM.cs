// 补写：首次提交缺少首页视图模型 SysHomeVM，按调用方（View/SysHomeView.xaml.cs：new SysHomeVM() 作 DataContext）写出。
// 调用方不读写它的任何成员；首页的 XAML 也不在首次提交中，它绑定什么无从得知，故只有类本身。
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 后台配置首页
    /// </summary>
    public class SysHomeVM : BaseViewModel
    {
    }
}
