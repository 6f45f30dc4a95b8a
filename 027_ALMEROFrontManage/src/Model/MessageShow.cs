// 补写：首次提交缺少 ALMERO.FrontManage.Model.MessageShow，按调用方（WeighDishViewVM 以成员名发 Messenger 字符串消息，
// WeighDishView 按 "WeighDishViewSetActivate"、"WeighDishViewClose" 接收）写出。
namespace ALMERO.FrontManage.Model
{
    /// <summary>
    /// 界面之间以 Messenger 传的消息名
    /// </summary>
    public enum MessageShow
    {
        /// <summary>
        /// 称重窗口置前
        /// </summary>
        WeighDishViewSetActivate,
        /// <summary>
        /// 关闭称重窗口
        /// </summary>
        WeighDishViewClose
    }
}
