// 补写：首次提交缺少此接口（MELREVIO.Controls.ValidationRules.IValidationExceptionHandler），按调用方（ValidationExceptionBehavior 与实现它的各视图模型）写出。
// 它是 ValidationExceptionBehavior 从 DataContext 取得的验证结果接收者。
namespace MELREVIO.Controls.ValidationRules
{
    /// <summary>
    /// 由视图模型实现；验证按钮点击后写入本次验证是否通过
    /// </summary>
    public interface IValidationExceptionHandler
    {
        bool IsValid { get; set; }
    }
}
