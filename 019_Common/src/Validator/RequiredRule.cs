/*
 * Fails validation for null input or input whose ToString text trims to empty, with a Chinese
 * "must not be empty" message; any other value passes.
 */
using System;
using System.Windows.Controls;
using System.Globalization;

namespace Common.Validator
{
    public class RequiredRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultrueinfo)
        {

            var str = value == null ? null : value.ToString().Trim();

            if (value == null || str == "")
            {
                return new ValidationResult(false, "不允许为空");
            }

            return new ValidationResult(true, null);
        }
    }
}
