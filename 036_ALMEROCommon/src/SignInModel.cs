/*
 * Lists sign-in modes, each with a Description attribute holding its Chinese display text.
 */
using System.ComponentModel;

namespace ALMERO.Common
{
    /// <summary>
    /// The seven members take implicit values 0 to 6 in declaration order; inserting one earlier
    /// renumbers those after it.
    /// </summary>
    public enum SignInModel
    {
        /// <summary>PC窗体签</summary>
        [Description("PC窗体签")]
        PCModel,
        /// <summary>触屏签</summary>
        [Description("触屏签")]
        TouchModel,
        // 补写：首次提交缺少以下成员，按调用方（027 AccountsOrderView、AccountsOrderVM、OrderRemark、AlterDishView、NotView）写出；
        // 调用方只拿 User.CurrentModel 与之比较，028 登录只设 PCModel、TouchModel。各模式的中文说明按名称与调用处推定。
        /// <summary>简易模式（点菜页不显示菜品分页与小吃页）</summary>
        [Description("简易模式")]
        Simple,
        /// <summary>收银模式（点菜界面显示关闭按钮）</summary>
        [Description("收银模式")]
        Cashier,
        /// <summary>POS 食堂模式（不显示推荐备注）</summary>
        [Description("POS食堂")]
        PosCantine,
        /// <summary>云支持模式（改菜界面不显示备注页）</summary>
        [Description("云支持")]
        CloudSupport,
        /// <summary>员工模式</summary>
        [Description("员工模式")]
        员工模式
    }
}
