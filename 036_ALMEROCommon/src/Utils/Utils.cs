/*
 * Gives the current time as seconds since the Unix epoch in UTC; Convert.ToInt64 rounds the
 * fractional seconds to the nearest whole second rather than truncating.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Controls;
using System.Windows;
using MELREVIO.Shared.Utils;
using NPOI.HSSF.UserModel;
using System.Windows.Threading;

namespace ALMERO.Common.Utils
{
    public class Utils
    {

        /// <summary>
        /// 时间戳
        /// </summary>
        /// <returns></returns>
        public static Int64 GetTimeSpan()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }
    }
}
