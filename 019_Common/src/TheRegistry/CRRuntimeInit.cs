using System;
using System.Linq;
using Microsoft.Win32;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Threading;

namespace Common.TheRegistry
{
    /// <summary>
    /// 初始化水晶报表运行时库
    /// </summary>
    public class CRRuntimeInit
    {
        public CRRuntimeInit()
        {            
        }
       
        /// <summary>
        /// Opening the key asks only for read access, so users without write rights on HKLM can run
        /// the check. The runtime counts as installed only when the key has a Path
        /// value.
        /// </summary>
        public bool IsInstallCRRuntime()
        {
            bool isInstall;
            /*           
             * 检测水晶报表运行时的注册表项
             */
            string strKey;
            // On 64-bit systems the 32-bit runtime registers under Wow6432Node.
            if (Environment.Is64BitOperatingSystem)
            {
                strKey = @"SOFTWARE\Wow6432Node\SAP BusinessObjects\Crystal Reports for .NET Framework 4.0\Crystal Reports";
            }
            else
            {
                strKey = @"SOFTWARE\SAP BusinessObjects\Crystal Reports for .NET Framework 4.0\Crystal Reports";
            }
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(strKey, RegistryKeyPermissionCheck.ReadSubTree, RegistryRights.ReadKey);
            if (regKey != null)
            {
                // 检查是否存在Path值
                if (regKey.GetValueNames().FirstOrDefault(x => x == "Path") != null)
                {
                    isInstall = true;
                }
                else
                { 
                    isInstall = false;
                }
            }
            else
            {
                isInstall = false;
            }
            return isInstall;
        }
        #region 静默安装运行时库
        /// <summary>
        /// cmd 命令开始执行程序
        /// </summary>
        /// <param name="cmdExe">需要执行的程序</param>
        /// <param name="cmdStr">参数</param>
        /// <returns></returns>
        public bool RunCmd(string cmdExe, string cmdStr)
        {
            bool result = false;
            try
            {
                using (Process myPro = new Process())
                {
                    ProcessStartInfo psi = new ProcessStartInfo();
                    psi.FileName = "cmd.exe";
                    psi.UseShellExecute = false;
                    psi.RedirectStandardInput = true;
                    psi.RedirectStandardOutput = true;
                    psi.RedirectStandardError = true;
                    psi.CreateNoWindow = true;
                    myPro.StartInfo = psi;
                    myPro.Start();
                    String strCmd = string.Format(@"""{0}"" {1} {2}", cmdExe, cmdStr, "&exit");

                    // Output is redirected but never read, so a program that writes a lot can fill
                    // the pipe and block WaitForExit.
                    myPro.StandardInput.WriteLine(strCmd);
                    myPro.StandardInput.AutoFlush = true;
                    myPro.WaitForExit();//关键，等待外部程序退出后才能往下执行
                    result = true;
                }
            }
            catch
            {
            }
           return result;
        }
        /// <summary>
        /// 循环监测是否安装成功
        /// </summary>
        /// <returns></returns>
        public bool LoopCheckIsInstall()
        {
            // Checks every half second for up to ten minutes; an install that fails or never
            // writes the Path value gives false.
            for (int i = 0; i < 1200; i++)
            {          
                if(  IsInstallCRRuntime())
                    {
                        return true;
                    }
                Thread.Sleep(500);
            }
            return false;
        }
        #endregion


    }
}
