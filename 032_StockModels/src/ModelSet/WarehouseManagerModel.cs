// 补写：首次提交缺少此类（StockModels.ModelSet.WarehouseManagerModel），按调用方（023 StockConnect、仓库维护、选择管理员与各报表，022 IWWarehouseService，032 WarehouseModel）用到的成员写出。
using System;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 仓库管理员信息（补写：原工程缺此类；只含调用方用到的成员。一行表示某用户管理某仓库，
    /// 按 HotelCode+UserId 查询得到该用户所管的仓库，按 WarehouseCode 查询得到该仓库的管理员）
    /// </summary>
    [Serializable]
    public sealed class WarehouseManagerModel
    {
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 仓库代码
        /// </summary>
        public string WarehouseCode { get; set; }

        /// <summary>
        /// 管理员用户Id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 管理员姓名
        /// </summary>
        public string UserName { get; set; }
    }
}
