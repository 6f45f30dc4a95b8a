/*
 * Checks that the bound text is 11 digits starting with 1, and returns the Chinese error message
 * otherwise.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace Common.Validator
{
    public class PhoneNoRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var pattern = @"^1[0-9]{10}$";
            // A value that is not a string becomes null through as, and Regex.IsMatch throws
            // ArgumentNullException on null input.
            if (Regex.IsMatch(value as string, pattern))
                return new ValidationResult(true, null);
            else
                return new ValidationResult(false, "请输入正确的手机号码");
        }
    }
}
