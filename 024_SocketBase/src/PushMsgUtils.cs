/*
 * Builds push message ids and converts enums to and from ints and bit positions. GetPushMsgId(int)
 * picks a prefix and hands it to the private overload, which appends GetTimeStamp and a random
 * draw taken under a lock.
 */
using System;
using System.Collections.Generic;

namespace SocketBase
{
    public static class PushMsgUtils
    {
        /// <summary>
        /// Gives whole seconds since the Unix epoch in UTC, truncated toward zero.
        /// </summary>
        private static string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
        }
        public static string GetPushMsgId(int type)
        {
            string result = string.Empty;

            if(type == 0)
            {
                result = GetPushMsgId("msg");
            }
            else if(type == 1)
            {
                result = GetPushMsgId("pms");
            }
            else if (type == 2)
            {
                result = GetPushMsgId("zcy");
            }
            else if (type == 3)
            {
                result = GetPushMsgId("mfw");
            }

            return result;
        }
        private static readonly Random ran = new Random();
        /// <summary>
        /// Random is not thread-safe, so every draw from the shared instance goes through this
        /// lock.
        /// </summary>
        private static readonly object ranLock = new object();

        /// <summary>
        /// Id is prefix + seconds + five random digits, e.g. "pms" + "1700000000" + "48213". One
        /// shared Random supplies the digits, so calls in quick succession draw successive values
        /// from one sequence.
        /// </summary>
        private static string GetPushMsgId(string prefix)
        {
            string ranStr;
            lock (ranLock)
            {
                // The upper bound is exclusive, so the digits run from 10000 to 99998.
                ranStr = ran.Next(10000, 99999).ToString();
            }

            return prefix + GetTimeStamp() + ranStr;
        }
        private static bool IsOne(int flags, int pos)
        {
            // pos counts from 1, and subtraction binds before the shift: flags 5 (binary 101) with
            // pos 3 gives 5 >> 2 = 1, then & 1 = 1, so true.
            return (flags >> pos - 1 & 1) == 1;
        }

        public static int ListOfEnums2Int<TEnum>(List<TEnum> listOfModule)
        {
            int result = 0;
            foreach (var item in listOfModule)
            {
                int pow = (int)Enum.ToObject(item.GetType(), item);
               
                // Values are added, not ORed, so QT (1) plus HT (2) gives 3, and a repeated item
                // counts twice.
                result += pow;
            }
            return result;
        }

        public static List<TEnum> Int2ListOfEnums<TEnum>(int flag)
        {
            List<TEnum> result = new List<TEnum>();
            
            Array values = Enum.GetValues(typeof(TEnum));

            for (int i = 0; i < values.Length; i++)
            {
                // Bit i of flag selects the i-th member in GetValues order, which is sorted by
                // value, so bit positions rather than member values decide the result.
                if(PushMsgUtils.IsOne(flag, i + 1))
                {
                    result.Add((TEnum)values.GetValue(i));
                }
            }

            return result;
        }

        public static int Enums2Int<TEnum>(TEnum e)
        {
            return (int)Enum.ToObject(e.GetType(), e);
        }

        public static TEnum Int2Enums<TEnum>(this int integer)
        {
            return (TEnum)Enum.ToObject(typeof(TEnum), integer);
        }
    }
}
