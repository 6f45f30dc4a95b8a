namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// Card reader connection settings. Every member is a plain property with no validation.
    /// </summary>
    public class MemberCardInterfaceModel
    {
        /// <summary>
        /// 键值
        /// </summary>
        public string Lockmember { get; set; }

        /// <summary>
        /// 读卡器应用程序通讯Dll
        /// </summary>
        public string Memberdll { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public string MemberPort { get; set; }

        public int isCY { get; set; }
    }
}
