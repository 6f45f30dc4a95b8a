// 补写：首次提交缺少特性 NonEmptyValidation，按调用方（AddOrEditSupplierCategoryModel.Name 上的 [NonEmptyValidation]）写出：
// 值为空或全是空白即不通过。项目里没有按特性校验的代码，原来由谁读取它无从得知。
using System;
using System.ComponentModel.DataAnnotations;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 非空验证
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NonEmptyValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// The fixed text is handed to ValidationAttribute as the error message used when IsValid
        /// returns false.
        /// </summary>
        public NonEmptyValidationAttribute() : base("不允许为空！")
        {
        }

        public override bool IsValid(object value)
        {
            // Null fails before ToString is called; non-string values are judged by their ToString
            // text, so "" or "  " fails and "a" passes.
            return value != null && !string.IsNullOrWhiteSpace(value.ToString());
        }
    }
}
