/*
 * Operation kinds with implicit codes from MakeOperate = 0 to ConfirmDrawingOut = 10, so
 * reordering or inserting members changes the stored values.
 */
namespace MELREVIO.Shared
{
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum OperateTypeEnum
    {
        MakeOperate,
        UpdateOperate,
        CancelOperate,
        ReconfirmOperate,
        ConfirmInOperate,
        ConfirmReturnOutOperate,
        ConfirmAllotOperate,
        ConfirmOutOperate,
        ConfirmAdjustOperate,
        ConfirmCheckOperate,
        ConfirmDrawingOut
    }
}
