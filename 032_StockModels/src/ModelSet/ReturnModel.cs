// 补写：首次提交缺少此类（StockModels.ModelSet.ReturnModel），按调用方（023 调整/盘点/领用/退货/出库的保存，022 各库存服务契约）用到的成员写出。
namespace StockModels.ModelSet
{
    /// <summary>
    /// 库存单据保存的返回结果
    /// </summary>
    public class ReturnModel
    {
        /// <summary>
        /// 是否成功（调整、盘点、领用出库的保存看此值）
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// 状态：0 成功，1 失败（退货、出库扣减库存看此值）
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 保存后的单据号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 保存后的单据 Id
        /// </summary>
        public long Id { get; set; }
    }
}
