// 缺失类型补写：ValidationExceptionBehavior 从 DataContext 取得的验证结果接收者，成员取自调用方与各实现的视图模型。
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
