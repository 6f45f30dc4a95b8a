/*
 * Orders strings by length first and then character by character, so "B10" sorts after "B9". When
 * a string ends in a lowercase letter, its last two characters are dropped before comparing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MELREVIO.Shared.Utils
{
    public class CustomComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // Non-string arguments throw InvalidCastException; null or empty strings fail when the
            // last character is read.
            string strx = (string)x;
            string stry = (string)y;

            #region 用于处理EXCel中列名大于等于28(列名为AB时)的情况
            //excele中列名的后缀不是数字时进行处理

            if (Regex.IsMatch(strx[strx.Length - 1].ToString(), "[a-z]"))
            {
                // For example, "12ab" becomes "12"; a one-character string ending in a lowercase
                // letter makes Substring throw.
                strx = strx.Substring(0, strx.Length - 2);
            }
            if (Regex.IsMatch(stry[stry.Length - 1].ToString(), "[a-z]"))
            {
                stry = stry.Substring(0, stry.Length - 2);
            }
            #endregion

            if (strx.Length > stry.Length)
            {
                return 1;
            }
            else if (strx.Length < stry.Length)
            {
                return -1;
            }
            else
            {
                // Equal-length strings compare by UTF-16 code unit, which is ordinal and
                // case-sensitive: "A" sorts before "a".
                for (int i = 0; i < strx.Length; i++)
                {
                    if (strx[i] > stry[i])
                    {
                        return 1;
                    }
                    else if (strx[i] < stry[i])
                    {
                        return -1;
                    }
                }

                return 0;
            }
        }
    }
}
