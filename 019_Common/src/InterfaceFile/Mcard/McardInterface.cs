/*
 * Reads member card numbers and writes new cards through a reader library selected by local
 * settings, found at <application base>MemberReader\<type>\<type>.dll. ReadCard and MakeCard both
 * load the assembly with Assembly.LoadFrom and create the "<type>.MemberInterfaceInvoke" class.
 * Each invokes a method by name with an object array of card value and port; the library writes
 * its output back into the first slot. For the "MemberWired" reader that value is a uid: ReadCard
 * maps it to a card number through the member service, and MakeCard hands it back as uid. Failures
 * become the result text instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using Model.Common;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;
using MELREVIO.Server.Models.User;


/*
 * 为接入不同的会员卡读取、制卡接口，所有会员卡读写操作需通过该类实现
 */
namespace Common.InterfaceFile.Mcard
{
    public class McardInterface
    {
        static string dllName = LocalConfigProperties.GetLocalSettingMemberReaderType();//动态链接库名称
        static string absolutePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        static string dllFilePath = absolutePath + "MemberReader\\" + dllName + "\\" + dllName + ".dll";//dll文件的程序路径
        static string connectPort = LocalConfigProperties.GetLocalSettingMemberReaderCom(); //读卡器端口

        /// <summary>
        /// ReadCard and MakeCard do not call this, so a missing file only appears as an exception
        /// message in their result.
        /// </summary>
        public static bool FileExists()
        {
            if (File.Exists(dllFilePath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 读卡
        /// 返回：会员卡号
        /// </summary>
        /// <param name="result">操作结果描述</param>
        /// <returns></returns>
        public static string ReadCard(out string result)
        {
            string ret = null;//结果
            string cardNo = null;//卡号
            try
            {
                /*
                 * 动态加载dll，实例化对读写卡进行操作
                 */
                Type type = Assembly.LoadFrom(dllFilePath).GetType(dllName + ".MemberInterfaceInvoke");
                MethodInfo method = type.GetMethod("ReadCardNo");
                // If the method is absent, the result and card number both stay null.
                if (method != null)   //存在这个方法
                {
                    // Reflection copies by-ref arguments back into this array, so param[0] starts
                    // as null and holds the value read after Invoke.
                    object[] param = new object[] { cardNo, connectPort };
                    object instance = Activator.CreateInstance(type);
                    ret = method.Invoke(instance, param).ToString();
                    if (ret.Equals("Success"))
                    {
                        cardNo = (string)param[0];
                        // A blank value counts as a failure: the result becomes this message, but
                        // the blank value is still returned.
                        if (String.IsNullOrWhiteSpace(cardNo))
                        {
                            throw new Exception("卡号为空");
                        }
                        if (dllName == "MemberWired")  //传入的参数是uid，需要将其变换为CardNo
                        {
                            // Looks up members of the current user's hotel with this uid on page
                            // 1, at most 20 rows, and takes the first match's CardNo.
                            var members = MELREVIO.Client.Services.ServiceConnect.UserConnect.QueryUMemberList(
                                    new TUMember() { HotelCode = (User.GetUser() as THUser).HotelCode, Uid = cardNo },
                                    new MELREVIO.Server.Models.Utils.PageUtil(1) { PageIndex = 1, Pagesize = 20 });             //无法直接传null
                            if (members.List.Count() > 0)
                            {
                                cardNo = members.List.First().TuMember.CardNo;
                            }
                            else
                            {
                                // With no match the result is this message, while cardNo still
                                // holds the uid, so callers must check the result before using the
                                // number.
                                throw new Exception("会员卡号与uid映射不正确");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a type that cannot be found, ends here with the exception
                // message as the result.
                ret = e.Message;
            }
            result = ret;
            return cardNo;
        }

        /// <summary>
        /// 制卡
        /// </summary>
        /// <param name="result"></param>
        /// <param name="cardno">需要修改的卡号</param>
        public static void MakeCard(out string result,String cardno,out String uid)
        {
            string ret = null;//结果
            // Stays empty unless the reader is "MemberWired" and the write returns "Success".
            uid = String.Empty;
            try
            {
                /*
                 * 动态加载dll，实例化对读写卡进行操作
                 */
                Type type = Assembly.LoadFrom(dllFilePath).GetType(dllName + ".MemberInterfaceInvoke");
                MethodInfo method = type.GetMethod("MakeNewCard");
                if (method != null)   //存在这个方法
                {
                    // The card number goes in the first slot; the "MemberWired" library replaces
                    // it with the uid of the written card.
                    object[] param = new object[] { cardno, connectPort };
                    object instance = Activator.CreateInstance(type);
                    ret = method.Invoke(instance, param).ToString();
                    if (ret.Equals("Success"))
                    {
                        if (dllName == "MemberWired")
                        {                            
                            uid = (string)param[0]; //传入的参数是卡号，需要转化为uid
                        }

                    }
                }
            }
            catch (Exception e)
            {
                ret = e.Message;
            }
            result = ret;
        }
    }
}
