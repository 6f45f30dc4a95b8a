/*
 * Maps a room log category and its sub-action, both given as Chinese labels, to a log type code
 * built from Constants.LogType.F, a group digit, an underscore and a sub-code.
 */
using System;

namespace Common
{
    public class LogTypes
    {
        public static string GetlogtypeByRoom(string bigtypes, string smalltype)
        {
            string sResult = "0";

            // Unknown top-level categories return "0", and unknown sub-actions fall to their
            // group's default sub-code.
            switch (bigtypes)
            {
                case "房间状态":
                    switch (smalltype)
                    {
                        case "锁房":
                            // String plus int appends the digits as text; for an enum member F, 锁房
                            // yields "F2_3".
                            sResult = Constants.LogType.F.ToString() + 2 + "_" + 3;
                            break;
                        case "置脏":
                            sResult = Constants.LogType.F.ToString() + 2 + "_" + 1;
                            break;
                        case "置维修":
                            sResult = Constants.LogType.F.ToString() + 2 + "_" + 2;
                            break;
                        default:
                            sResult = Constants.LogType.F.ToString() + 2 + "_" + 0;
                            break;
                    }
                    break;
                case "房间管理":
                    switch (smalltype)
                    {
                        case "维修计划制定":
                            // Here 维修计划制定 maps to sub-code 0 and any unmatched action to 3, the
                            // reverse of the room-state group, where 锁房 is 3 and the default is 0.
                            sResult = Constants.LogType.F.ToString() + 1 + "_" + 0;
                            break;
                        case "维修计划启动":
                            sResult = Constants.LogType.F.ToString() + 1 + "_" + 1;
                            break;
                        case "维修计划完成":
                            sResult = Constants.LogType.F.ToString() + 1 + "_" + 2;
                            break;
                        default:
                            sResult = Constants.LogType.F.ToString() + 1 + "_" + 3;
                            break;
                    }
                    break;
                default:
                    // Convert.ToString(0) gives "0", the same as the initial sResult.
                    sResult = Convert.ToString(0);
                    break;
            }
            return sResult;
        }
    }
}
