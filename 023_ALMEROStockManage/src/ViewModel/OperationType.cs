/*
 * Lists the three operation modes, Add, Modify and Look, numbered 0 to 2.
 */
namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum OperationType
    {
        Add = 0,
        Modify = 1,
        Look = 2,
    }
}
