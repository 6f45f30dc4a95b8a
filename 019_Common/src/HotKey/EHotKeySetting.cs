using System.Windows.Controls;

namespace Common.HotKey
{
    #region 快捷键命令定义

    /// <summary>
    /// 快捷键命令列表
    /// </summary>
    public enum EHotKeySetting
    {
        /// <summary>
        /// 关闭窗体
        /// </summary>
        关闭窗体
    }
    #endregion
}
