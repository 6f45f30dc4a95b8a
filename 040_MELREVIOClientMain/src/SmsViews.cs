using System.ComponentModel;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 短信
    /// </summary>
    public enum SmsViews
    {
        /// <summary>
        /// 导航条
        /// </summary>
        TopNavSms = 1,
        /// <summary>
        /// 二级导航
        /// </summary>
        TopTwoNavSms = 2,
        /// <summary>
        /// 状态栏
        /// </summary>
        BottomStatusBarSms = 3,
        /// <summary>
        /// 短信首页
        /// </summary>
        [Description("首页")]
        SmsMainPage = 4,
        /// <summary>
        /// 短信管理
        /// </summary>
        [Description("短信")]
        SmsSearch = 5,
        /// <summary>
        /// 模板管理
        /// </summary>
        [Description("模板")]
        TemplateManagement = 6,
        /// <summary>
        /// 短信业务设置
        /// </summary>
        [Description("设置")]
        SmsBussinessSet = 7,

        /// <summary>
        /// 模板管理
        /// </summary>
        [Description("模板管理")]
        TemplateManage = 8,


    }
}
