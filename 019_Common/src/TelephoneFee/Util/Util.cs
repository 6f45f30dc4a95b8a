/*
 * Holds an int extension that turns a count of seconds into an HH:MM:SS string, with each part
 * padded to two digits.
 */
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Client.Services;
using Common.TelephoneFee.TelFee.Product;

namespace Common.TelephoneFee.Util
{
    public static class Util
    {
        /// <summary>
        /// SECONDS holds seconds per minute (60) and MINUTE holds seconds per hour (3600). For
        /// example, 3725 gives H=1 with 125 left, then M=2 with 5 left, so the result is
        /// "01:02:05". Zero or a negative count returns "00:00:00", and 100 or more hours prints
        /// three or more digits.
        /// </summary>
        public static string getTimeBySeconds(this int seconds)
        {
            //秒
            int SECONDS = 60;
            //分
            int MINUTE = SECONDS * 60;

            //小时数
            int H = 0;

            //分钟
            int M = 0;

            //秒
            int S = 0;

            if (seconds <= 0)
            {
                return "00:00:00";
            }

            H = seconds / MINUTE;
            if (H > 0)
            {
                seconds = seconds - (H * MINUTE);
            }
            M = seconds / SECONDS;
            if (M > 0)
            {
                seconds = seconds - (M * SECONDS);
            }

            S = seconds;

            return (H < 10 ? "0" + H : H + "") + ":" + (M < 10 ? "0" + M : M + "") + ":" + (S < 10 ? "0" + S : S + "");
        }    
    }
}
