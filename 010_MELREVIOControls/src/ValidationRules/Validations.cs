/*
 * A WPF ValidationRule whose single ValidationsType setting picks one check inside Validate. Each
 * case either returns a failed ValidationResult with a message or falls through to the shared
 * success result at the end. The regex and byte-length helpers below do the format tests. Most
 * format cases let empty input pass, while IsNull, IsNum, IsNumTwoDecimalPro, IsGreaterZero and
 * the byte-limit cases reject a null value.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace MELREVIO.Controls.ValidationRules
{
    /// <summary>
    /// 验证ValidationRule
    /// </summary>
    public class Validations : ValidationRule
    {
        /// <summary>
        /// 验证类型枚举
        /// </summary>
        public enum ValidationsTypeEnum
        {
            /// <summary>
            /// 不为空
            /// </summary>
            IsNull,
            /// <summary>
            /// 输入为电话
            /// </summary>
            IsTelePhone,
            /// <summary>
            /// 输入为邮箱
            /// </summary>
            IsEmail,
            /// <summary>
            /// 验证为网页地址
            /// </summary>
            IsWeb,
            /// <summary>
            /// 输入为IP地址
            /// </summary>
            IsIp,
            /// <summary>
            /// 输入为数字
            /// </summary>
            IsNum,
            /// <summary>
            /// 输入为数字,可以为空
            /// </summary>
            IsCanNullNum,
            /// <summary>
            /// 输入两位小数
            /// </summary>
            IsNumTwoDecimalPro,
            /// <summary>
            /// 输入两位小数
            /// </summary>
            IsTwoDecimal,
            /// <summary>
            /// 输入手机号
            /// </summary>
            IsPhone,
            /// <summary>
            /// 输入电话
            /// </summary>
            IsTel,
            /// <summary>
            /// 只能输入字母和数字
            /// </summary>
            IsNumLetter,
            /// <summary>
            /// 输入传真
            /// </summary>
            IsFax,
            /// <summary>
            /// 输入大于0
            /// </summary>
            IsGreaterZero,
            /// <summary>
            /// 小于10字节
            /// </summary>
            IsMaxTenByte,
            /// <summary>
            /// 输入最大值100
            /// </summary>
            IsMaxHundred,
            /// <summary>
            /// 小于20字节
            /// </summary>
            IsMaxTwentyByte,
            /// <summary>
            /// 字母或数字
            /// </summary>
            IsPrefixCheck,
            /// <summary>
            /// 小于16字节
            /// </summary>
            IsMaxSixteenByte,
            /// <summary>
            /// 3-5位正整数
            /// </summary>
            IsMinLength3,

            /// <summary>
            /// 输入最大值100
            /// </summary>
            IsMaxHundredAllowNull
        }

        /// <summary>
        /// Backing field for ValidationsType; it defaults to IsNull, the first enum member, when
        /// XAML sets no type.
        /// </summary>
        private ValidationsTypeEnum _validationsType;

        public ValidationsTypeEnum ValidationsType
        {
            get { return _validationsType; }
            set { _validationsType = value; }
        }

        /// <summary>
        /// 构造验证对象并设置验证时机于提交的一瞬间
        /// </summary>
        public Validations()
        {
            // The rule also runs when the source pushes a value to the target, for example on
            // first load, so a required field shows its error before the user types anything.
            ValidatesOnTargetUpdated = true;
            // The rule runs after the binding's converter, so value is the converted value and not
            // always the raw text; cases that test value as string skip their check when that
            // value is not a string.
            ValidationStep = ValidationStep.ConvertedProposedValue;
        }

        /// <summary>
        /// 调用方法
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value,
           System.Globalization.CultureInfo cultureInfo)
        {
            switch (ValidationsType)
           {
               case ValidationsTypeEnum.IsNull:
                   {
                       // Whitespace-only input trims to an empty string and fails just like null.
                       var str = value == null ? string.Empty : value.ToString().Trim();
                       if (str == null || str == "")
                           return new ValidationResult(false, "不允许为空！");
                   }

                   break;

               case ValidationsTypeEnum.IsTelePhone:
                   //如果为空，不验证条件
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       // Either format passes: "0123-456789" matches the landline pattern and
                       // "10000000000" matches the mobile pattern.
                       if (!IsTelePhoneVerify(value.ToString().Trim()) && !IsMobilePhoneVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "输入的电话格式有误！");
                   }

                   break;

               case ValidationsTypeEnum.IsTel:
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       if (!IsTelePhoneVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "输入的电话格式有误！");
                   }

                   break;
               case ValidationsTypeEnum.IsPhone:
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       if (!IsMobilePhoneVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "输入的手机号格式有误！");
                   }

                   break;

               case ValidationsTypeEnum.IsEmail:
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       if (!IsEmailVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "输入的Email格式有误！");
                   }

                   break;

               case ValidationsTypeEnum.IsWeb:
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       if (!IsWebPageVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "输入的网址格式有误！");
                   }

                   break;

               case ValidationsTypeEnum.IsIp:
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       if (!IsIpVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "输入的Ip格式有误！");
                   }

                   break;

               case ValidationsTypeEnum.IsNum:
                   //如果输入为空或者非数字时
                   if (string.IsNullOrWhiteSpace(value == null ? null : value.ToString().Trim()) || (!string.IsNullOrWhiteSpace(value as string) && !IsNumVerify(value.ToString().Trim())))
                   {
                       return new ValidationResult(false, "输入必须为正整数！");
                   }

                   break;

               case ValidationsTypeEnum.IsNumTwoDecimalPro:
                   //如果输入为空或者非数字时
                   if (value == null || (string.IsNullOrWhiteSpace(value.ToString()) || !IsTwoDecimalVerifyPro(value.ToString().Trim())))
                   {
                       return new ValidationResult(false, "输入必须为正数！");
                   }

                   break;

               case ValidationsTypeEnum.IsCanNullNum:
                   //如果输入为空或者非数字时
                   if (value != null && !IsNumVerify(value.ToString().Trim()))
                   {
                       return new ValidationResult(false, "输入必须为正整数！");
                   }

                   break;

               case ValidationsTypeEnum.IsTwoDecimal:
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       // For example "5" and "5.50" pass, but "5.5" fails because the fraction
                       // needs exactly two digits.
                       if (!IsTwoDecimalVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "输入必须保留两位小数！");
                   }

                   break;

               case ValidationsTypeEnum.IsNumLetter:
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       if (!IsNumLetterVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "只能输入字母和数字！");
                   }

                   break;
               case ValidationsTypeEnum.IsFax:
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       if (!IsFaxVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "传真号格式错误");
                   }

                   break;

               case ValidationsTypeEnum.IsGreaterZero:
                   //如果输入必须大于0
                   decimal number;
                   // Convert.ToString turns null into an empty string, which fails to parse;
                   // parsing follows the current culture, so "0.5" passes while "0" and "abc"
                   // fail.
                   if (!decimal.TryParse(Convert.ToString(value), out number) || number <= 0)
                   {
                       return new ValidationResult(false, "输入必须大于0");
                   }

                   break;

               case ValidationsTypeEnum.IsMaxTenByte:
                   // Null fails but an empty string passes; otherwise a string passes when its
                   // byte count is at most 10, so exactly 10 bytes is accepted.
                   if (value == null || (!string.IsNullOrWhiteSpace(value as string) && !IsTenByteVerify(value.ToString().Trim())))
                   {
                       return new ValidationResult(false, "输入必须小于10位");
                   }

                   break;

               case ValidationsTypeEnum.IsMaxHundred:
                   // Null passes. Otherwise the trimmed text must be a whole number from 0 to 100
                   // without leading zeros, so an empty string and "100.0" both fail.
                   if (value != null && !IsMaxHundredVerify(value.ToString().Trim()))
                   {
                       return new ValidationResult(false, "输入必须小于100！");
                   }

                   break;

                case ValidationsTypeEnum.IsMaxTwentyByte:
                   // The limit is inclusive because CheckStringByteLength is called with
                   // allowEqual true: 20 bytes passes and 21 fails. Null fails and an empty string
                   // passes.
                   if (value == null || (!string.IsNullOrWhiteSpace(value as string) && !CheckStringByteLength(value.ToString().Trim(), 20, true, true)))
                   {
                       return new ValidationResult(false, "输入必须小于20位");
                   }

                   break;

               case ValidationsTypeEnum.IsPrefixCheck:
                   if (!string.IsNullOrWhiteSpace(value as string))
                   {
                       // Only digits and uppercase letters pass, so "ab12" fails here even though
                       // IsNumLetter would accept it.
                       if (!IsPrefixCheckVerify(value.ToString().Trim()))
                           return new ValidationResult(false, "输入的仅限0-9或A-Z！");
                   }

                   break;

               case ValidationsTypeEnum.IsMaxSixteenByte:
                   if (value == null || (!string.IsNullOrWhiteSpace(value as string) && !IsSixteenByteVerify(value.ToString().Trim())))
                   {
                       return new ValidationResult(false, "输入必须小于16位");
                   }

                   break;

               case ValidationsTypeEnum.IsMinLength3:
                   if (value != null)
                   {
                       // Only the untrimmed character count is tested, so "1234" passes while "12"
                       // and "123456" fail; null passes.
                       if (value.ToString().Length < 3 || value.ToString().Length > 5)
                       {
                           return new ValidationResult(false, "请输入3-5位正整数");
                       }
                   }

                   break;

               case ValidationsTypeEnum.IsMaxHundredAllowNull:
                   // A null value passes.
                   if (value != null && !IsMaxHundredVerify(value.ToString().Trim()))
                   {
                       return new ValidationResult(false, "输入必须小于100！");
                   }
                   break;
           }

           // Reached by every case that did not return early, including any enum value that has no
           // case.
           return new ValidationResult(true, null);
        }
        #region 正则验证

        /// <summary>
        /// 验证整数
        /// </summary>
        /// <param name="strNum"></param>
        /// <returns></returns>
        public static bool IsNumVerify(string strNum)
        {
            // Accepts 0 or a number without a leading zero: "0", "7" and "120" pass, while "007",
            // "1.5" and an empty string fail.
            return Regex.IsMatch(strNum, @"^([1-9]\d*|0)$");
        }

        /// <summary>
        /// 验证两位小数
        /// </summary>
        /// <param name="strNumberic"></param>
        /// <returns></returns>
        public static bool IsTwoDecimalVerify(string strNumberic)
        {
            return Regex.IsMatch(strNumberic, @"(^[0-9]+(.[0-9]{2})?$)");
        }

        /// <summary>
        /// 验证两位小数---负数时不验证
        /// </summary>
        /// <param name="strNumberic"></param>
        /// <returns></returns>
        public static bool IsTwoDecimalVerifyPro(string strNumberic)
        {
            // The fraction part allows zero to two digits, so "3", "3.", "3.1" and "3.14" all
            // pass.
            return Regex.IsMatch(strNumberic, @"^([0-9][0-9]*)+(.[0-9]{0,2})?$");
        }

        /// <summary>
        /// 验证电话
        /// </summary>
        /// <param name="telePhone"></param>
        /// <returns></returns>
        private bool IsTelePhoneVerify(string telePhone)
        {
            // An optional 3- or 4-digit prefix with a hyphen, then 6 to 8 digits: "123456" and
            // "012-12345678" pass, while "12345" fails.
            return Regex.IsMatch(telePhone, @"^(\d{3,4}-)?\d{6,8}$");
        }

        /// <summary>
        /// 验证传真
        /// </summary>
        /// <param name="fax"></param>
        /// <returns></returns>
        private bool IsFaxVerify(string fax)
        {
            // An optional leading +, then 1 to 3 digits, an optional space, and one or more runs
            // of an optional hyphen followed by 1 to 12 digits or spaces; "+12 345-6789" passes.
            return Regex.IsMatch(fax, @"^[+]{0,1}(\d){1,3}[ ]?([-]?((\d)|[ ]){1,12})+$");
        }

        /// <summary>
        /// 验证手机
        /// </summary>
        /// <param name="mobilePhone"></param>
        /// <returns></returns>
        private bool IsMobilePhoneVerify(string mobilePhone)
        {
            // Exactly 11 digits, the first of which is 1.
            return Regex.IsMatch(mobilePhone, @"^1[0-9]{10}$");
        }

        /// <summary>
        /// 验证小于10字节
        /// </summary>
        /// <param name="strNumberic"></param>
        /// <returns></returns>
        public static bool IsTenByteVerify(string strNumberic)
        {
            // The byte count comes from Encoding.Default, so it depends on the platform's default
            // encoding, and a character outside ASCII may count as more than one byte.
            if (System.Text.Encoding.Default.GetBytes(strNumberic).Length > 10)
                return false;

            return true;
        }

        /// <summary>
        /// 验证小于16字节
        /// </summary>
        /// <param name="strNumberic"></param>
        /// <returns></returns>
        public static bool IsSixteenByteVerify(string strNumberic)
        {
            if (System.Text.Encoding.Default.GetBytes(strNumberic).Length > 16)
                return false;

            return true;
        }

        /// <summary>
        /// 验证字符串是否符合
        /// </summary>
        /// <param name="str"></param>
        /// <param name="bytes"></param>
        /// <param name="isLess">小于为true,大于为false</param>
        /// <param name="allowEqual">是否允许相等</param>
        /// <returns>成功为true</returns>
        public static bool CheckStringByteLength(string str, int bytes, bool isLess = true, bool allowEqual = false)
        {
            // With bytes 20, isLess true and allowEqual true, a length of 20 passes through the
            // equality test, 19 passes, and 21 fails; with isLess false and allowEqual false, only
            // lengths above bytes pass.
            var strByteLength = System.Text.Encoding.Default.GetBytes(str).Length;

            if (allowEqual && strByteLength == bytes)
                return true;

            if ((isLess && strByteLength < bytes) || (!isLess && strByteLength > bytes))
                return true;

            return false;
        }

        /// <summary>
        /// 验证邮件
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        private bool IsEmailVerify(string email)
        {
            return Regex.IsMatch(email, @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
        }

        /// <summary>
        /// 验证网址
        /// </summary>
        /// <param name="web"></param>
        /// <returns></returns>
        private bool IsWebPageVerify(string web)
        {
            return Regex.IsMatch(web, @"http://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?");
        }

        /// <summary>
        /// 验证IP
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        private bool IsIpVerify(string ip)
        {
            return Regex.IsMatch(ip, @"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\." +
                                     @"(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\." +
                                     @"(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\." +
                                     @"(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$");
        }

        /// <summary>
        /// 验证最大数不能超过100
        /// </summary>
        /// <param name="Numberic"></param>
        /// <returns></returns>
        public static bool IsMaxHundredVerify(string Numberic)
        {
            // The alternatives cover 0, 100 and 1 to 99, so 0 through 100 pass while "101", "05"
            // and "-1" fail.
            return Regex.IsMatch(Numberic, @"^(0|100|[1-9]\d?)$");
        }

        /// <summary>
        /// 验证只能输入字母和数字
        /// </summary>
        /// <param name="strNumLetter"></param>
        /// <returns></returns>
        public static bool IsNumLetterVerify(string strNumLetter)
        {
            // The * quantifier lets an empty string match.
            return Regex.IsMatch(strNumLetter, @"^[a-zA-Z0-9]*$");
        }

        /// <summary>
        /// 验证输入0-9或A-Z
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
        private static bool IsPrefixCheckVerify(string prefix)
        {
            // Lowercase letters are rejected, and an empty string matches.
            return Regex.IsMatch(prefix, @"^[0-9A-Z]*$");
        }

        #endregion
    }
}
