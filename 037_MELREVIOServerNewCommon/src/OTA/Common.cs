/*
 * Maps a pair of order codes, a source and a type, to an identification string taken from an
 * OTAMediIdentification member name. Sources 4, 2, 3 and 9 each pair with type 5 or 1, and for
 * these the underscores in the member name become hyphens. Sources 7 and 1 match only type 1 and
 * keep the member name unchanged. Any other pair, including null codes, returns an empty string.
 */
using System;
using MELREVIO.Server.NewModel.Utils;

namespace MELREVIO.Server.NewCommon.OTA
{
    /// <summary>
    /// OTA接口公共类
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 取得标识字符
        /// </summary>
        public static string GetMediIdentification(string orderSource, string orderType)
        {
            // Stays empty when no branch matches, so callers get "" rather than null.
            string meidiIdentification = string.Empty;
            if (orderSource == "4" && orderType == "5")
            {
                // Source "4" with type "5" selects T_Merchant, which is returned as T-Merchant.
                meidiIdentification = ConvertUnderline(CommonEnums.OTAMediIdentification.T_Merchant.ToString());
            }
            else if (orderSource == "4" && orderType == "1")
            {
                meidiIdentification = ConvertUnderline(CommonEnums.OTAMediIdentification.T_Distribution.ToString());
            }
            else if (orderSource == "2" && orderType == "5")
            {
                meidiIdentification = ConvertUnderline(CommonEnums.OTAMediIdentification.C_Merchant.ToString());
            }
            else if (orderSource == "2" && orderType == "1")
            {
                meidiIdentification = ConvertUnderline(CommonEnums.OTAMediIdentification.C_Distribution.ToString());
            }
            else if (orderSource == "3" && orderType == "5")
            {
                meidiIdentification = ConvertUnderline(CommonEnums.OTAMediIdentification.T_Baidu_Merchant.ToString());
            }
            else if (orderSource == "3" && orderType == "1")
            {
                meidiIdentification = ConvertUnderline(CommonEnums.OTAMediIdentification.T_Baidu_Distribution.ToString());
            }
            else if (orderSource == "9" && orderType == "5")
            {
                // For source 9, type 5 uses a C_ member while type 1 uses a T_ member.
                meidiIdentification = ConvertUnderline(CommonEnums.OTAMediIdentification.C_Quna_Merchant.ToString());
            }
            else if (orderSource == "9" && orderType == "1")
            {
                meidiIdentification = ConvertUnderline(CommonEnums.OTAMediIdentification.T_Quna_Distribution.ToString());
            }
            else if (orderSource == "7" && orderType == "1")
            {
                // No hyphen conversion here, so any underscore in the member name is kept.
                meidiIdentification = CommonEnums.OTAMediIdentification.Plat_qiancheng.ToString();
            }
            else if (orderSource == "1" && orderType == "1")
            {
                meidiIdentification = CommonEnums.OTAMediIdentification.Plat_elong.ToString();
            }
            return meidiIdentification;
        }

        /// <summary>
        /// Replaces every underscore, so T_Baidu_Merchant becomes T-Baidu-Merchant.
        /// </summary>
        private static string ConvertUnderline(string p)
        {
            return p.Replace('_', '-');
        }
    }
}
