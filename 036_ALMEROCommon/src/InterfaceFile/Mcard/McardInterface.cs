/*
 * Reads and writes member cards through a reader plugin DLL chosen at run time. FileExists must
 * run first: it sets the static dllName and connectPort and checks that
 * MemberReader\<dllName>\<dllName>.dll exists. ReadCard and MakeCard load that file, create
 * <dllName>.MemberInterfaceInvoke and call ReadCardNo or MakeNewCard by reflection. They report
 * "Success" or an error text through result instead of throwing.
 */
using System;
using System.Linq;
using System.Reflection;
using ALMERO.Common.ServerConnect;
using MELREVIO.Server.Models.User;

namespace ALMERO.Common.InterfaceFile.Mcard
{
    public class McardInterface
    {
        //动态绑定部分
        static string dllName = string.Empty;
        static string connectPort = string.Empty;

        static string absolutePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        public static bool FileExists(int isCY = 1, string dllstr = null, string portstr = null)
        {
            // With isCY equal to 1 the reader comes from the print settings; otherwise explicit
            // arguments win, and null or empty ones fall back to the local settings.
            if (isCY == 1)
            {
                dllName = PrintSetConfig.GetMemberReaderType();
                connectPort = PrintSetConfig.GetMemberReaderCom();
            }
            else
            {
                dllName = string.IsNullOrEmpty(dllstr) ? LocalConfigProperties.GetLocalSettingMemberReaderType() : dllstr;
                connectPort = string.IsNullOrEmpty(portstr) ? LocalConfigProperties.GetLocalSettingMemberReaderCom() : portstr;
            }

            if (!System.IO.File.Exists(GetDllFilePath()))
            {
                return false;
            }

            return true;
        }

        private static string GetDllFilePath()
        {
            string path = absolutePath + "MemberReader\\" + dllName + "\\" + dllName + ".dll";
            return path;
        }

        /// <summary>
        /// 读卡号
        /// </summary>
        /// <param name="result">读卡结果</param>
        /// <returns>卡号</returns>
        public static string ReadCard(out string result)
        {
            string returnRes = null;
            string cardno = null;
            try
            {
                Type type = Assembly.LoadFrom(GetDllFilePath()).GetType(dllName + ".MemberInterfaceInvoke");
                MethodInfo mtd = type.GetMethod("ReadCardNo");
                // When the method is missing, result and the card number both stay null.
                if (mtd != null)
                {
                    // Reflection copies by-ref results back into this array, so after the call
                    // slot 0 holds what the plugin read.
                    object[] paramArray = { cardno, connectPort };
                    object ni = Activator.CreateInstance(type);
                    returnRes = mtd.Invoke(ni, paramArray).ToString();
                    if (returnRes.Equals("Success"))
                    {
                        cardno = (string)paramArray[0];
                        if (string.IsNullOrWhiteSpace(cardno))
                        {
                            throw new Exception("卡号为空");
                        }
                        //如果是有线读卡器，读取的为卡内uid，需查出对应的卡号，且验证正确性
                        if (dllName == "MemberWired")
                        {
                            var tms = ServerConnect.ServerConnect.SearchUMember(new TUMember { HotelCode = User.GetUser().HotelCode, Uid = cardno });
                            if (tms.Count == 1)
                            {
                                cardno = tms.Single().CardNo;
                            }
                            else
                            {
                                throw new Exception("会员卡号与uid映射不正确");
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {

                // On failure the returned card number is whatever had been read so far, such as
                // the raw uid when the mapping fails, so callers must check result first.
                returnRes = ex.Message;
            }
            result = returnRes;
            return cardno;
        }

        public static void MakeCard(out string result, string cardno,out string uid)
        {
            string returnRes = null;
            uid = string.Empty;
            try
            {
                Type type = Assembly.LoadFrom(GetDllFilePath()).GetType(dllName + ".MemberInterfaceInvoke");
                MethodInfo mtd = type.GetMethod("MakeNewCard");
                if (mtd != null)
                {
                    object[] paramArray = { cardno, connectPort };
                    object ni = Activator.CreateInstance(type);
                    returnRes = mtd.Invoke(ni, paramArray).ToString();
                    if (returnRes.Equals("Success"))
                    {
                        //如果是有线读卡器，制卡成功后返回卡uid，无线返回卡号
                        if (dllName == "MemberWired")
                        {
                            uid = (string)paramArray[0];
                        }
                        else
                        {
                            cardno = (string)paramArray[0];
                        }
                        
                    }
                }

            }
            catch (Exception ex)
            {

                returnRes = ex.Message;
            }
            result = returnRes;
        }


    }

}
