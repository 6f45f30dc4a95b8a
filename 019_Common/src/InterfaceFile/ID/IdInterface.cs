/*
 * Reads an identity document through a reader library chosen by local settings and turns the
 * fields it returns into a TUGuest. The library path is built from the configured reader type, and
 * the port also comes from local settings. ReadCard loads that assembly with AssemblyDynamicLoader
 * and calls ReadCardId on its "<type>.IDInterfaceInvoke" class, passing the port and an empty
 * Hashtable. If the reply is "Success", it copies the filled table into the guest, then unloads
 * the assembly. FileExists lets callers check for the library before reading.
 */
using System;
using System.IO;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared;
using System.Windows.Forms;
using System.Collections;
using Common.InterfaceFile;

/*
 * 为接入不同的身份证读取接口，所有身份证操作统一通过该IDInterface类实现
 */
namespace Common.InterfaceFile.ID
{
    public class IdInterface
    {
        static string dllName = LocalConfigProperties.GetLocalSettingIdReaderType(); //动态链接库名称
        static string absolutePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        /// <summary>
        /// With the type "IdDRPassport" the path is &lt;application
        /// base&gt;IDReader\IdDRPassport\IdDRPassport.dll.
        /// </summary>
        static string dllFilePath = absolutePath + "IDReader\\"+ dllName +"\\" + dllName + ".dll";//dll文件的程序路径
        static string connectPort = LocalConfigProperties.GetLocalSettingIdReaderCom();  //读卡器端口

        /// <summary>
        /// ReadCard does not check this itself, so a missing file only shows up as an exception
        /// message in its result.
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
        /// </summary>
        /// <param name="result">反馈结果</param>
        /// <returns>读卡获取的客人信息</returns>
        public static TUGuest ReadCard(out string result)
        {
            string ret = null;//结果
            Hashtable param = new Hashtable();
            TUGuest guest = new TUGuest();
            AssemblyDynamicLoader loader = new AssemblyDynamicLoader();
            try
            {
                /*
                 * 动态加载dll，实例化对读写卡进行操作
                 */
                loader.LoadAssembly(dllFilePath);
                // The library fills the Hashtable, which is read back from p[1] only when the call
                // returns "Success".
                object[] p= new object[] {connectPort,param};
                ret = loader.ExecuteMothod(dllName+ ".IDInterfaceInvoke", "ReadCardId", out p);
                // On any other reply the guest stays empty and the reply text becomes the result.
                if (ret.Equals("Success"))
                {
                    param = (Hashtable)p[1];  //参数键值对："Name","Sex","CertNo","Birthday","Address","Valid","Issue","Photo","SnapShot","Fingerprints"
                    // Name, Sex, CertNo and Birthday are read without null checks, and the casts
                    // need a boxed short and DateTime. A missing or wrongly typed value throws
                    // into the catch, and the guest keeps the fields already set.
                    guest.Name = param["Name"].ToString().Trim();
                    guest.Sex = (short?)param["Sex"];
                    guest.CertNo = param["CertNo"].ToString().Trim();
                    guest.Birthday = (DateTime?)param["Birthday"];
                    // The optional keys, spelled as the library supplies them, are copied only
                    // when present; otherwise TUGuest keeps its defaults.
                    if (param["Address"] != null)
                    {
                        guest.Address = param["Address"].ToString().Trim();
                    }
                    guest.Photo = (byte[])param["Photo"];                    
                    if (param["Nationlity"] != null)
                    {
                        guest.Nationality = param["Nationlity"].ToString().Trim();
                    }
                    if (param["Nation"] != null)
                    {
                        guest.Nation = param["Nation"].ToString().Trim();
                    }
                    if (param["CertType"] != null)
                    {
                        guest.CertType = param["CertType"].ToString().Trim();//证件类型
                    }
                    if (param["Picture"] != null)
                    {
                        guest.Picture = (byte[])param["Picture"];//身份证抓拍照片
                    }

                    //读取护照信息时需执行以下语句
                    if (dllName == "IdDRPassport")
                    {
                        object[] p1 = new object[] { connectPort, param };
                        loader.ExecuteMothod(dllName + ".IDInterfaceInvoke", "DeInitialize", out p1);//反初始化请求
                    }
                }
            }
            catch (Exception e)
            {
                // The loader is unloaded here and again after the catch. The result joins the
                // message and the inner exception with "----".
                loader.Unload();
                ret = e.Message + "----" + e.InnerException;
            }
            loader.Unload();
            // Callers should compare the result with "Success" before using the guest.
            result = ret;
            return guest;
        }
    }
}
