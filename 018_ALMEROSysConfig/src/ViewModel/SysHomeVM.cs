// 补写：首次提交缺少首页视图模型 SysHomeVM，按调用方（View/SysHomeView.xaml.cs：new SysHomeVM() 作 DataContext）写出。
// 首页列出的页按 028 SysConfigVm 菜单的同一权限与版本检查（VerifyRolePerm、VerifyByVersiontype）及 SysConfigView.RightsControl
// 的菜单组开关筛出；收银班次设置、厨打配置只有首页开，
// 代码没给它们权限，照常列出；软件注册交 PopAction。
using ALMERO.Common;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using System.Collections.ObjectModel;
using System.Linq;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 后台配置首页
    /// </summary>
    public class SysHomeVM : BaseViewModel
    {
        /// <summary>
        /// The home entries are computed once here; they are not rebuilt if the user's permissions
        /// change later.
        /// </summary>
        public SysHomeVM()
        {
            // The version capabilities add a second gate on top of permissions for a few entries:
            // the cost card, the recharge and points rules, and the upgrade rule.
            MaleControlByVesersiontype versionType = StockUsers.VerifyByVersiontype(StockUsers.GetVersionType());
            // 菜单组的开关（028 SysConfigView.RightsControl：组被拒时整组菜单不可用）
            bool ct = User.VerifyRolePerm(Constants.CYHTPZ00CT), zt = User.VerifyRolePerm(Constants.CYHTPZ00ZT), cp = User.VerifyRolePerm(Constants.CYHTPZ00CP),
                hy = User.VerifyRolePerm(Constants.CYHTPZ00HY), gz = User.VerifyRolePerm(Constants.CYHTPZ00GZ), wx = User.VerifyRolePerm(Constants.CYTSQX00WX),
                xt = User.VerifyRolePerm(Constants.CYHTPZ00XT);
            // Each entry is an anonymous pair of name and visibility, and the array order is the
            // display order. Visibility is usually the menu group flag AND the entry's own
            // permission. For example, with cp granted but CYHTPZ0010 denied, "菜品管理" is dropped
            // while the other cp entries remain. "包厢计费规则" checks only its own permission. The
            // three entries with Show = true always appear. Where removes hidden entries and
            // Select keeps only the names. HomeItems is filled here, before the object is handed
            // out as DataContext, so its private setter needs no change notification.
            HomeItems = new ObservableCollection<string>(new[]
            {
                new { Name = "营业点信息", Show = ct && User.VerifyRolePerm(Constants.CYHTPZ0002) },
                new { Name = "收银班次设置", Show = true },
                new { Name = "角色管理", Show = ct && User.VerifyRolePerm(Constants.CYHTPZ0004) },
                new { Name = "用户管理", Show = ct && User.VerifyRolePerm(Constants.CYHTPZ0005) },
                new { Name = "初始化", Show = ct && User.VerifyRolePerm(Constants.CYHTPZ0024) },
                new { Name = "附加费管理", Show = zt && User.VerifyRolePerm(Constants.CYHTPZ0006) },
                new { Name = "区域管理", Show = zt && User.VerifyRolePerm(Constants.CYHTPZ0007) },
                new { Name = "桌台管理", Show = zt && User.VerifyRolePerm(Constants.CYHTPZ0008) },
                new { Name = "包厢计费规则", Show = User.VerifyRolePerm(Constants.CYHTPZ0025) },
                new { Name = "菜品分类设置", Show = cp && User.VerifyRolePerm(Constants.CYHTPZ0009) },
                new { Name = "菜品管理", Show = cp && User.VerifyRolePerm(Constants.CYHTPZ0010) },
                new { Name = "必选菜品", Show = cp && User.VerifyRolePerm(Constants.CYHTPZ0011) },
                new { Name = "团餐设置", Show = cp && User.VerifyRolePerm(Constants.CYHTPZ0023) },
                new { Name = "做法分类", Show = cp && User.VerifyRolePerm(Constants.CYHTPZ0026) },
                new { Name = "做法管理", Show = cp && User.VerifyRolePerm(Constants.CYHTPZ0027) },
                new { Name = "标准成本卡", Show = cp && versionType.CostAndProfitAccounting && User.VerifyRolePerm(Constants.CYHTPZ0031) },
                new { Name = "会员级别设置", Show = hy && User.VerifyRolePerm(Constants.CYHTPZ0012) },
                new { Name = "充值赠送规则", Show = hy && versionType.BaseMarketingInterFace && User.VerifyRolePerm(Constants.CYHTPZ0013) },
                new { Name = "积分兑换规则", Show = hy && versionType.BaseMarketingInterFace && User.VerifyRolePerm(Constants.CYHTPZ0014) },
                new { Name = "升级规则", Show = hy && versionType.AdvancedMarketingInterFace && User.VerifyRolePerm(Constants.CYHTPZ0028) },
                new { Name = "挂账单位管理", Show = gz && User.VerifyRolePerm(Constants.CYHTPZ0015) },
                new { Name = "单位类别维护", Show = gz && User.VerifyRolePerm(Constants.CYHTPZ0030) },
                new { Name = "参数配置", Show = xt && User.VerifyRolePerm(Constants.CYHTPZ0020) },
                new { Name = "原因备注配置", Show = xt && User.VerifyRolePerm(Constants.CYHTPZ0021) },
                new { Name = "支付方式配置", Show = xt && User.VerifyRolePerm(Constants.CYHTPZ0022) },
                new { Name = "结账单多联设置", Show = xt && User.VerifyRolePerm(Constants.CYHTPZ0033) },
                new { Name = "厨打配置", Show = true },
                new { Name = "点单配置", Show = wx && User.VerifyRolePerm(Constants.CYTSQX0056) },
                new { Name = "菜品图片上传", Show = wx && User.VerifyRolePerm(Constants.CYTSQX0057) },
                new { Name = "软件注册", Show = true },
            }.Where(x => x.Show).Select(x => x.Name));
        }

        /// <summary>
        /// 首页按钮（页名）
        /// </summary>
        public ObservableCollection<string> HomeItems { get; private set; }
    }
}
