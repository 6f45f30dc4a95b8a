using System.ComponentModel;

namespace ALMERO.Common
{
    /// <summary>
    /// Signing mode: a PC window or a touch screen.
    /// </summary>
    public enum SignInModel
    {
        /// <summary>PC窗体签</summary>
        [Description("PC窗体签")]
        PCModel,
        /// <summary>触屏签</summary>
        [Description("触屏签")]
        TouchModel
    }
}
